/*
 * Holds the details of one alert under hyphenated JSON names. EmailService copies its fields into
 * the email request.
 */
using System.Text.Json.Serialization;

namespace Common.Entities;

public class AlertInfo
{
    /// <summary>
    /// Only the IP address comes from the monitoring data; it falls back to empty when the machine
    /// or address is missing. Every other field starts empty and must be set by the caller.
    /// </summary>
    public AlertInfo(MonitoringData data)
    {
        IpAddress = data.Machine?.IpAddress ?? string.Empty;
    }

    [JsonPropertyName("alert-level")]
    public string AlertLevel { get; set; } = string.Empty;

    [JsonPropertyName("machine-name")]
    public string MachineName { get; set; } = string.Empty;

    [JsonPropertyName("ip-address")]
    public string IpAddress { get; set; }

    [JsonPropertyName("metric")]
    public string Metric { get; set; } = string.Empty;

    [JsonPropertyName("username")]
    public string Username { get; set; } = string.Empty;

    [JsonPropertyName("current-value")]
    public string CurrentValue { get; set; } = string.Empty;

    [JsonPropertyName("warning-threshold")]
    public string WarningThreshold { get; set; } = string.Empty;

    [JsonPropertyName("error-threshold")]
    public string ErrorThreshold { get; set; } = string.Empty;

    [JsonPropertyName("metric-subject-name")]
    public string MetricSubjectName { get; set; } = string.Empty;
}
