/*
 * File count and total size for one file state; each is null when absent.
 */
using System.Text.Json.Serialization;

namespace Common.Entities;

public class Stats
{
    public int Id { get; set; }

    [JsonPropertyName("count")]
    public long? Count { get; set; }

    [JsonPropertyName("size")]
    public long? Size { get; set; }
}
