/*
 * Capacity, free space, and read and write byte counts for one drive letter. Every figure is
 * nullable, so an absent JSON field stays null instead of becoming zero.
 */
using System.Text.Json.Serialization;

namespace Common.Entities;

public class Volume
{
    public int Id { get; set; }

    [JsonPropertyName("drive-letter")]
    public string DriveLetter { get; set; } = string.Empty;

    [JsonPropertyName("capacity-bytes")]
    public long? Capacity { get; set; }

    [JsonPropertyName("free-space-bytes")]
    public long? FreeSpace { get; set; }

    [JsonPropertyName("disk-read-bytes")]
    public long? DiskRead { get; set; }

    [JsonPropertyName("disk-write-bytes")]
    public long? DiskWrite { get; set; }
}
