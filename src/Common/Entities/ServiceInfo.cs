/*
 * The name, status text and optional start time of one service, stored as an owned child of a
 * monitoring record.
 */
using System.Text.Json.Serialization;

namespace Common.Entities;

public class ServiceInfo
{
    public int Id { get; set; }

    [JsonPropertyName("service-name")]
    public string ServiceName { get; set; } = string.Empty;

    [JsonPropertyName("status")]
    public string Status { get; set; } = string.Empty;

    [JsonPropertyName("start-time")]
    public DateTimeOffset? StartTime { get; set; }
}
