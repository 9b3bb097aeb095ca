/*
 * Groups count and size statistics for a source's files by state. Each state is optional and is
 * mapped as an owned part of its source, so it is saved only with that source.
 */
using System.Text.Json.Serialization;

namespace Common.Entities;

public class FilesStats
{
    public int Id { get; set; }

    [JsonPropertyName("archived")]
    public Stats? Archived { get; set; }

    [JsonPropertyName("failed")]
    public Stats? Failed { get; set; }

    [JsonPropertyName("ignored")]
    public Stats? Ignored { get; set; }

    [JsonPropertyName("modified")]
    public Stats? Modified { get; set; }

    [JsonPropertyName("pending")]
    public Stats? Pending { get; set; }

    [JsonPropertyName("reclaimed")]
    public Stats? Reclaimed { get; set; }

    [JsonPropertyName("replicated")]
    public Stats? Replicated { get; set; }

    [JsonPropertyName("unprocessed")]
    public Stats? Unprocessed { get; set; }
}
