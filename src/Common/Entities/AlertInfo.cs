namespace Common.Entities;

public class AlertInfo
{
    public AlertInfo(MonitoringData data)
    {
    }

    public string AlertLevel { get; set; } = string.Empty;

    public string MachineName { get; set; } = string.Empty;

    public string Metric { get; set; } = string.Empty;

    public string Username { get; set; } = string.Empty;
}
