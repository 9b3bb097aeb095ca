/*
 * Holds the fields of one metric alert email. These cover the machine and user it concerns, the
 * recipient addresses, and the metric with its alert level, current value and warning and error
 * thresholds. The JsonPropertyName attributes give each property a lowercase hyphenated name when
 * System.Text.Json writes or reads it. Every value except the recipient list is a string, so
 * numbers arrive already formatted as text.
 */
using System.Text.Json.Serialization;

namespace ApiEndpoints.Models
{
    public class EmailData
    {
        /// <summary>
        /// Assigns each argument to the property of the same name, so callers must supply all
        /// eleven values in this order.
        /// </summary>
        public EmailData(string machineName, string ipAddress, string username, string serialKey, List<string> emails, string metric, string alertLevel, string currentValue, string warningThreshold, string errorThreshold, string metricSubjectName)
        {
            MachineName = machineName;
            IpAddress = ipAddress;
            Username = username;
            SerialKey = serialKey;
            Emails = emails;
            Metric = metric;
            AlertLevel = alertLevel;
            CurrentValue = currentValue;
            WarningThreshold = warningThreshold;
            ErrorThreshold = errorThreshold;
            MetricSubjectName = metricSubjectName;
        }

        [JsonPropertyName("machine-name")]
        public string MachineName { get; set; }

        [JsonPropertyName("ip-address")]
        public string IpAddress { get; set; }

        [JsonPropertyName("username")]
        public string Username { get; set; }

        [JsonPropertyName("serial-key")]
        public string SerialKey { get; set; }

        [JsonPropertyName("emails")]
        public List<string> Emails { get; set; }

        [JsonPropertyName("metric")]
        public string Metric { get; set; }

        [JsonPropertyName("alert-level")]
        public string AlertLevel { get; set; }

        [JsonPropertyName("current-value")]
        public string CurrentValue { get; set; }

        [JsonPropertyName("warning-threshold")]
        public string WarningThreshold { get; set; }

        [JsonPropertyName("error-threshold")]
        public string ErrorThreshold { get; set; }

        [JsonPropertyName("metric-subject-name")]
        public string MetricSubjectName { get; set; }
    }
}
