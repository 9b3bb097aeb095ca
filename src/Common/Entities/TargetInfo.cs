/*
 * One destination of a source, identified by DestId, with its type, container, bucket and access
 * tier as text. It is stored as an owned child of its source, keyed by Id.
 */
using System.Text.Json.Serialization;

namespace Common.Entities;

public class TargetInfo
{
    public int Id { get; set; }

    [JsonPropertyName("dest-id")]
    public int DestId { get; set; }

    [JsonPropertyName("type")]
    public string Type { get; set; } = string.Empty;

    [JsonPropertyName("container")]
    public string Container { get; set; } = string.Empty;

    [JsonPropertyName("bucket")]
    public string Bucket { get; set; } = string.Empty;

    [JsonPropertyName("access-tier")]
    public string AccessTier { get; set; } = string.Empty;
}
