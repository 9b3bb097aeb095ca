/*
 * Declares a two-way mapping between original and new machine names, replaced from map lists,
 * loaded asynchronously and pruned by key.
 */
using Common.Entities;

namespace ApiEndpoints.Services.Contracts
{
    public interface IMachineNameCache
    {
        string GetNewMachineName(string originalName);
        string GetOriginalMachineName(string newMachineName);
        void UpdateMachineNames(List<MachineNameMap> machineNameMaps);
        Task LoadAsync(CancellationToken cancellationToken);
        void RemoveEntityFromMachineNameCache(string key);
    }
}
