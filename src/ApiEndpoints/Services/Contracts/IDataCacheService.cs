/*
 * Declares a monitoring-record cache that is read whole, appended to, or loaded asynchronously.
 */
using Common.Entities;

namespace ApiEndpoints.Services.Contracts;

public interface IDataCacheService
{
    List<MonitoringData> GetCacheData();
    void AddDataToCache(MonitoringData data);
    Task LoadDataIntoCache(CancellationToken cancellationToken);
}
