/*
 * One snapshot from a machine as received in JSON: a timestamp, a granularity, the machine, and
 * lists of networks, services, sources and volumes. DataContext stores all of these as owned
 * children of this row.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace Common.Entities;

public class MonitoringData
{
    public int Id { get; set; }

    [JsonPropertyName("timestamp")]
    public DateTimeOffset Timestamp { get; set; }

    [JsonPropertyName("granularity")]
    public Granularity Granularity { get; set; }

    [JsonPropertyName("machine")]
    public Machine? Machine { get; set; }

    [JsonPropertyName("networks")]
    public List<Network> Network { get; set; } = new();

    [JsonPropertyName("services")]
    public List<ServiceInfo> Services { get; set; } = new();

    [JsonPropertyName("sources")]
    public List<Source> Sources { get; set; } = new();

    [JsonPropertyName("volumes")]
    public List<Volume> Volumes { get; set; } = new();

    /// <summary>
    /// Not stored in the database. It travels only in the JSON, so SharedDataService can record the
    /// username for each machine.
    /// </summary>
    [NotMapped]
    [JsonPropertyName("username")]
    public string? Username { get; set; }
}
