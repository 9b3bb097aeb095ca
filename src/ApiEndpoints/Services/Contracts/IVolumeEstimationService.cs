/*
 * Declares updating estimates asynchronously and machine status synchronously, both from a
 * MonitoringData sample.
 */
using Common.Entities;

namespace ApiEndpoints.Services.Contracts;

public interface IVolumeEstimationService
{
    Task UpdateEstimationsAsync(MonitoringData data, CancellationToken cancellationToken);
    void UpdateMachineStatus(MonitoringData data);
}
