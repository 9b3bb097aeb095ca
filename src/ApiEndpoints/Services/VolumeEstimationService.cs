/*
 * Estimates how many hours each drive's free space will last and emails an error alert when that
 * is three days or less. The estimate comes from the drop in free space since the oldest sample of
 * the past 30 days. UpdateEstimationsAsync takes that baseline from an in-memory cache or the
 * database and records per machine whether any drive alerted. UpdateMachineStatus reads that
 * record, so it belongs after UpdateEstimationsAsync for the same sample.
 */
using ApiEndpoints.Data;
using ApiEndpoints.Models;
using ApiEndpoints.Services.Contracts;
using Common.Entities;
using Microsoft.EntityFrameworkCore;
using System.Collections.Concurrent;

namespace ApiEndpoints.Services
{
    public class VolumeEstimationService : IVolumeEstimationService
    {
        private readonly IServiceScopeFactory _scopeFactory;
        private readonly ILogger<VolumeEstimationService> _logger;
        private readonly ISharedDataService _sharedDataService;
        /// <summary>
        /// Keyed by machine name and drive letter, e.g. "PC1_C"; Item1 is the baseline sample and
        /// Item2 the latest sample passed in.
        /// </summary>
        private readonly ConcurrentDictionary<string, Tuple<MonitoringData, MonitoringData>> _cachedData;
        /// <summary>
        /// Latest status per machine name, reset to New at the start of each UpdateEstimationsAsync
        /// call and raised to Alert when a drive is near full.
        /// </summary>
        private readonly ConcurrentDictionary<string, MachineStatus> _machineStatuses;

        public VolumeEstimationService(
            IServiceScopeFactory scopeFactory,
            ILogger<VolumeEstimationService> logger, ISharedDataService sharedDataService)
        {
            _scopeFactory = scopeFactory;
            _logger = logger;
            _sharedDataService = sharedDataService;
            _cachedData = new ConcurrentDictionary<string, Tuple<MonitoringData, MonitoringData>>();
            _machineStatuses = new ConcurrentDictionary<string, MachineStatus>();
        }

        public async Task<MonitoringData> GetOldestData(string machineName, string driveLetter, CancellationToken cancellationToken)
        {
            using var scope = _scopeFactory.CreateScope();
            var dataContext = scope.ServiceProvider.GetRequiredService<DataContext>();
            var thirtyDaysAgo = DateTimeOffset.UtcNow.AddDays(-30);
            // Returns the earliest sample within 30 days that contains the drive, or null when
            // none exists; the projection carries Machine and Volumes so the estimate can read
            // them.
            return await dataContext.MonitoringDatas.AsNoTracking().Where(
                 m => m.Machine.Name == machineName && m.Volumes.Any(v => v.DriveLetter == driveLetter) && m.Timestamp >= thirtyDaysAgo)
                .OrderBy(m => m.Timestamp).Select(md => new MonitoringData() { Id = md.Id, Timestamp = md.Timestamp, Granularity = md.Granularity, Machine = md.Machine, Volumes = md.Volumes })
                .AsSplitQuery().FirstOrDefaultAsync(cancellationToken);
        }

        public double CalculateEstimatedTimeForVolume(MonitoringData oldestData, MonitoringData newData, string driveLetter)
        {
            var oldestVolume = oldestData.Volumes.FirstOrDefault(v => v.DriveLetter == driveLetter);
            var newVolume = newData.Volumes.FirstOrDefault(v => v.DriveLetter == driveLetter);

            if (oldestVolume == null || newVolume == null)
                return -1;

            // Free space consumed over the interval; if free space rose or stayed the same, -1 is
            // returned, meaning no estimate. E.g. 500 GB at the baseline and 400 GB now gives 100
            // GB used.
            var freeSpaceDifference = (long)oldestVolume.FreeSpace - (long)newVolume.FreeSpace;
            if (freeSpaceDifference <= 0)
                return -1;

            var hoursDifference = (newData.Timestamp - oldestData.Timestamp).TotalHours;
            // Usage per hour: 100 GB over 50 hours is 2 GB per hour, so the 400 GB left lasts 400
            // / 2 = 200 hours.
            var usageRate = freeSpaceDifference / hoursDifference;

            var currentFreeSpace = (long)newVolume.FreeSpace;
            var estimatedHoursRemaining = currentFreeSpace / usageRate;

            return estimatedHoursRemaining;
        }

        public async Task UpdateEstimationsAsync(MonitoringData data, CancellationToken cancellationToken)
        {
            // Reset first so an alert from an earlier sample does not persist when no drive alerts
            // now.
            _machineStatuses[data.Machine.Name] = MachineStatus.New;

            foreach (var volume in data.Volumes)
            {
                var cacheKey = $"{data.Machine.Name}_{volume.DriveLetter}";

                try
                {
                    _cachedData.TryGetValue(cacheKey, out var cachedValues);
                    MonitoringData oldestData;

                    // The cached baseline is reused unless it is missing or older than 30 days; in
                    // that case the database supplies the oldest sample still inside the window.
                    if (cachedValues is null || (DateTimeOffset.UtcNow - cachedValues.Item1.Timestamp).TotalDays > 30)
                    {
                        oldestData = await GetOldestData(data.Machine.Name, volume.DriveLetter, cancellationToken);
                    }
                    else
                    {
                        oldestData = cachedValues.Item1;
                    }

                    if (oldestData is not null)
                    {
                        // The cache keeps the baseline and replaces the newer sample with this
                        // one, so later calls measure from the same baseline until it ages out.
                        cachedValues = new Tuple<MonitoringData, MonitoringData>(oldestData, data);
                        _cachedData[cacheKey] = cachedValues;

                        var estimatedTimeFullCapacity = CalculateEstimatedTimeForVolume(cachedValues.Item1, cachedValues.Item2, volume.DriveLetter);
                        var estimatedDays = estimatedTimeFullCapacity / 24.0;

                        // -1 means no estimate; otherwise anything up to 72 hours (three days)
                        // raises the machine to Alert.
                        if (estimatedTimeFullCapacity != -1 && estimatedDays <= 3)
                        {
                            _machineStatuses[data.Machine.Name] = MachineStatus.Alert;
                            // The status is raised even when the email is held back; the shared
                            // service decides whether enough time has passed since the last alert
                            // for this key.
                            if (_sharedDataService.IsAlertSentWithinAllowedTimeOrNonexistent(cacheKey))
                            {
                                using var scope = _scopeFactory.CreateScope();
                                var emailService = scope.ServiceProvider.GetRequiredService<IEmailService>();

                                var alertInfo = new AlertInfo(data)
                                {
                                    AlertLevel = "error",
                                    MachineName = data.Machine.Name,
                                    Metric = $"Local Drive Space({volume.DriveLetter}:)",
                                    Username = _sharedDataService.GetOrAddEmptyStringAsValueInMachineUsernameDictionary(data.Machine.Name),
                                };

                                await emailService.SendEmail(alertInfo, cancellationToken);
                                // Stamped only after SendEmail returns, so a send that throws goes
                                // to the catch below and leaves the last-sent time unchanged.
                                _sharedDataService.UpdateLastEmailTimesDictionaryWithUtcNowTime(cacheKey);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are caught per drive, so one failing drive does not stop the
                    // remaining drives from being checked.
                    _logger.LogError(ex, "{Message}", ex.Message);
                }
            }

        }

        public void UpdateMachineStatus(MonitoringData data)
        {
            // Only raises the machine to Alert; any other recorded status leaves the entity's
            // status as it is.
            if (_machineStatuses.TryGetValue(data.Machine.Name, out var status) && status == MachineStatus.Alert)
                data.Machine.MachineStatus = MachineStatus.Alert;
        }

    }
}
