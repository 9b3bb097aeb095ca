/*
 * Declares shared lookups: a machine-to-username map filled from monitoring data, and per-key
 * alert send times checked against an allowed window.
 */
using Common.Entities;

namespace ApiEndpoints.Services.Contracts;

public interface ISharedDataService
{
    void UpdateMachineUsernameDictionary(MonitoringData data);
    string GetOrAddEmptyStringAsValueInMachineUsernameDictionary(string machineName);
    void UpdateLastEmailTimesDictionaryWithUtcNowTime(string alertKey);
    bool IsAlertSentWithinAllowedTimeOrNonexistent(string alertKey);
}
