/*
 * Received and sent byte counts for one named network; a count stays null when absent from the
 * JSON.
 */
using System.Text.Json.Serialization;

namespace Common.Entities;

public class Network
{
    public int Id { get; set; }

    [JsonPropertyName("network-name")]
    public string Name { get; set; } = string.Empty;

    [JsonPropertyName("bytes-received")]
    public long? BytesReceived { get; set; }

    [JsonPropertyName("bytes-sent")]
    public long? BytesSent { get; set; }
}
