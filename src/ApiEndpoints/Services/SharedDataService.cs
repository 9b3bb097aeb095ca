/*
 * Keeps thread-safe, in-memory state: the last username reported for each machine name, and when
 * an email was last sent for each alert key. Nothing is persisted, so the state is lost on
 * restart.
 */
using ApiEndpoints.Services.Contracts;
using Common.Entities;
using System.Collections.Concurrent;

namespace ApiEndpoints.Services
{
    public class SharedDataService : ISharedDataService
    {
        private const int ALLOWED_EMAIL_INTERVAL_HOURS = 1;

        private readonly ConcurrentDictionary<string, string> _machineUsernames = new();
        private readonly ConcurrentDictionary<string, DateTime> _lastEmailTimes = new();

        public void UpdateMachineUsernameDictionary(MonitoringData data)
        {
            // Machine must be non-null, or this throws. A null username is stored as empty.
            _machineUsernames[data.Machine!.Name] = data.Username ?? string.Empty;
        }

        public string GetOrAddEmptyStringAsValueInMachineUsernameDictionary(string machineName)
        {
            return _machineUsernames.GetOrAdd(machineName, string.Empty);
        }

        public void UpdateLastEmailTimesDictionaryWithUtcNowTime(string alertKey)
        {
            _lastEmailTimes[alertKey] = DateTime.UtcNow;
        }

        public bool IsAlertSentWithinAllowedTimeOrNonexistent(string alertKey)
        {
            // True if the key was never recorded or more than one hour has passed. For example,
            // after a send at 10:00, a check at 10:59 is false and one at 11:01 is true.
            return !_lastEmailTimes.TryGetValue(alertKey, out var lastEmailTime)
                || (DateTime.UtcNow - lastEmailTime).TotalHours > ALLOWED_EMAIL_INTERVAL_HOURS;
        }
    }
}
