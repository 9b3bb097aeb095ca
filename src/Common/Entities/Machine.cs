/*
 * Describes the reporting machine's name, address, status, CPU, memory and media queue figures. It
 * is owned by a monitoring record, whose mapping indexes Name. Name is also the key under which
 * SharedDataService keeps usernames.
 */
using System.Text.Json.Serialization;

namespace Common.Entities;

public class Machine
{
    public int Id { get; set; }

    [JsonPropertyName("name")]
    public string Name { get; set; } = string.Empty;

    [JsonPropertyName("ip-address")]
    public string? IpAddress { get; set; }

    [JsonPropertyName("machine-status")]
    public MachineStatus MachineStatus { get; set; }

    [JsonPropertyName("cpu")]
    public float? Cpu { get; set; }

    [JsonPropertyName("available-memoryMB")]
    public long? AvailableMemoryMB { get; set; }

    [JsonPropertyName("total-memoryMB")]
    public long? TotalMemoryMB { get; set; }

    [JsonPropertyName("video-medias-queue")]
    public long? VideoMediasQueue { get; set; }
}
