/*
 * Declares a service that takes a log list with machine keywords and returns logs per machine
 * name.
 */
using Common.Entities;

namespace ApiEndpoints.Services.Contracts;

public interface ILogService
{
    public void CombineDifferentLogsAndGroupThemInDictionary(List<LogInfo> logs, MachineKeywords machineKeywords,
        CancellationToken cancellationToken);

    public List<LogInfo> GetLogsByMachineName(string machineName);
}
