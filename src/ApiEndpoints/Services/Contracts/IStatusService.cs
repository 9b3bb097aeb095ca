/*
 * Declares asynchronous assignment of a machine status from monitoring data and thresholds.
 */
using Common.Entities;

namespace ApiEndpoints.Services.Contracts;

public interface IStatusService
{
    Task SetMachineStatus(MonitoringData monitoringData, MachineThresholds machineThresholds, CancellationToken cancellationToken);
}
