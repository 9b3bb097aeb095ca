/*
 * Maps the monitoring entities to database tables for Entity Framework Core. MonitoringData is the
 * root record. Its machine, networks, services, volumes and sources, plus each source's target
 * infos and file statistics, are configured as owned types, so they are saved and loaded only
 * through their parent. The timestamp is stored as Unix milliseconds, and granularity, timestamp
 * and machine name are indexed for lookups.
 */
using Common.Entities;
using Microsoft.EntityFrameworkCore;

namespace ApiEndpoints.Data;

public class DataContext : DbContext
{
    public DataContext(DbContextOptions<DataContext> options) : base(options)
    {
    }

    public DbSet<MonitoringData> MonitoringDatas { get; set; }

    public DbSet<MachineNameMap> MachineNameMaps { get; set; }

    public DbSet<Email> Emails { get; set; }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<MonitoringData>(monitoringData =>
        {
            // The value is stored as a long of Unix milliseconds, so the indexed column compares
            // numerically. The offset is not kept: FromUnixTimeMilliseconds returns UTC, so
            // 12:00+02:00 reads back as 10:00+00:00.
            monitoringData.Property(m => m.Timestamp)
                .HasConversion(timestamp => timestamp.ToUnixTimeMilliseconds(), milliseconds => DateTimeOffset.FromUnixTimeMilliseconds(milliseconds));
            monitoringData.HasIndex(m => m.Granularity);
            monitoringData.HasIndex(m => m.Timestamp);
            monitoringData.OwnsOne(m => m.Machine, machine => machine.HasIndex(m => m.Name));
            monitoringData.OwnsMany(m => m.Network, network => network.HasKey(n => n.Id));
            monitoringData.OwnsMany(m => m.Services, service => service.HasKey(s => s.Id));
            monitoringData.OwnsMany(m => m.Volumes, volume => volume.HasKey(v => v.Id));
            monitoringData.OwnsMany(m => m.Sources, source =>
            {
                source.HasKey(s => s.Id);
                source.OwnsMany(s => s.TargetInfos, targetInfo => targetInfo.HasKey(t => t.Id));
                source.OwnsOne(s => s.FilesStats, filesStats =>
                {
                    filesStats.OwnsOne(f => f.Archived);
                    filesStats.OwnsOne(f => f.Failed);
                    filesStats.OwnsOne(f => f.Ignored);
                    filesStats.OwnsOne(f => f.Modified);
                    filesStats.OwnsOne(f => f.Pending);
                    filesStats.OwnsOne(f => f.Reclaimed);
                    filesStats.OwnsOne(f => f.Replicated);
                    filesStats.OwnsOne(f => f.Unprocessed);
                });
            });
        });
    }
}
