/*
 * Declares the monitoring data contract: storing samples, querying them by time range, granularity
 * and machine, renaming and deleting machines, managing alert email recipients and sending alerts.
 * Most members are asynchronous and take a cancellation token, while each synchronous one takes a
 * single MonitoringData instance.
 */
using Common.Entities;

namespace ApiEndpoints.Services.Contracts;

public interface IMonitoringDataService
{
    /// <summary>
    /// The result is nullable, so callers must handle a null record.
    /// </summary>
    Task<MonitoringData?> AddMonitoringDataAsync(MonitoringData data, CancellationToken cancellationToken);
    Task<List<MonitoringData>> GetMonitoringDataForPeriodAsync(DateTimeOffset start, DateTimeOffset end, Granularity granularity, string machineName, CancellationToken cancellationToken);
    /// <summary>
    /// The element type is a nullable string, so entries in the returned list may be null.
    /// </summary>
    Task<List<string?>> GetDistinctMachineNamesAsync(CancellationToken cancellationToken);
    Task UpdateMachineNames(List<MachineNameMap> machineNameMaps, CancellationToken cancellationToken);
    void SetNewMachineNameIfExists(MonitoringData monitoringData);
    Task<List<MonitoringData>> GetLastTwoHoursData(CancellationToken cancellationToken);
    Task SaveEmailsAsync(List<Email> emailModels, CancellationToken cancellationToken);
    Task<List<Email>> GetEmailsAsync(CancellationToken cancellationToken);
    /// <summary>
    /// The bool result reports the deletion's outcome to the caller.
    /// </summary>
    Task<bool> DeleteEmailAsync(string email, CancellationToken cancellationToken);
    Task SendEmailAsync(AlertInfo alertInfo, CancellationToken cancellationToken);
    MonitoringData CloneMonitoringDataSubset(MonitoringData original);
    void UpdateMachineUsernameDictionary(MonitoringData data);
    public void CacheClonedDataAndCheckWriteUploadStatus(MonitoringData monitoringData, MachineThresholds machineThresholds, CancellationToken cancellationToken);
    Task UpdateNullTotalMemoryValues(long totalMemoryMB, string machineName, CancellationToken cancellationToken);
    Task DeleteServerDataAsync(string serverName, CancellationToken cancellationToken);
}
