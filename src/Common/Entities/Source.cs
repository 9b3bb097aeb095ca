/*
 * One source path with its file statistics, target destinations, average transfer rates and
 * pending notification count. The JSON names avg-download-bytes and avg-upload-bytes bind to
 * properties named per second.
 */
using System.Text.Json.Serialization;

namespace Common.Entities;

public class Source
{
    public int Id { get; set; }

    [JsonPropertyName("path")]
    public string Path { get; set; } = string.Empty;

    [JsonPropertyName("files-stats")]
    public FilesStats? FilesStats { get; set; }

    [JsonPropertyName("target-infos")]
    public List<TargetInfo> TargetInfos { get; set; } = new();

    [JsonPropertyName("avg-download-bytes")]
    public long? AvgDownloadBytesPerSec { get; set; }

    [JsonPropertyName("avg-upload-bytes")]
    public long? AvgUploadBytesPerSec { get; set; }

    [JsonPropertyName("pending-notifications")]
    public long? PendingNotifications { get; set; }
}
