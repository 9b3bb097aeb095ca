/*
 * An enumeration with no named members. MonitoringData stores it and DataContext indexes it.
 */
namespace Common.Entities;

public enum Granularity
{
}
