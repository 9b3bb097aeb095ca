/*
 * Starts the real host through WebApplicationFactory and checks what startup leaves behind. The
 * database file must exist under the common application data folder with every migration applied,
 * and a full MonitoringData graph must come back unchanged after a save and a reload. It also
 * connects a SignalR client to the hub and checks that SendMessage is broadcast back as
 * UpdateMonitoringData. The assembly attribute turns off parallel test runs, so tests that share
 * database and settings files never overlap.
 */
using System.Text.Json;
using ApiEndpoints.Data;
using Common.Entities;
using Microsoft.AspNetCore.Http.Connections;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ApiEndpoints.Tests;

public class StartTests : IClassFixture<WebApplicationFactory<Program>>
{
    private readonly WebApplicationFactory<Program> _factory;

    public StartTests(WebApplicationFactory<Program> factory)
    {
        _factory = factory;
    }

    [Fact]
    public async Task Start_MigratesTheDatabaseAndKeepsMonitoringDataWhole()
    {
        var databaseFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
            "Harbor Sentry", "harbor-dashboard", "monitoring-dashboard.db");
        // Round-tripping through Unix milliseconds drops sub-millisecond ticks, so a time such as
        // 12:00:00.1234567 becomes 12:00:00.123 with a zero offset. The JSON comparison below then
        // does not depend on finer precision surviving storage.
        var timestamp = DateTimeOffset.FromUnixTimeMilliseconds(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
        var data = new MonitoringData
        {
            Timestamp = timestamp,
            Machine = new Machine { Name = "start-test", IpAddress = "10.0.0.5", Cpu = 12.5f, AvailableMemoryMB = 2048, TotalMemoryMB = 8192, VideoMediasQueue = 3 },
            Volumes = { new Volume { DriveLetter = "C", Capacity = 500, FreeSpace = 200, DiskRead = 1, DiskWrite = 2 }, new Volume { DriveLetter = "D", Capacity = 900, FreeSpace = 800 } },
            Network = { new Network { Name = "eth0", BytesReceived = 10, BytesSent = 20 } },
            Services = { new ServiceInfo { ServiceName = "agent", Status = "Running", StartTime = timestamp } },
            Sources =
            {
                new Source
                {
                    Path = "/data",
                    AvgDownloadBytesPerSec = 5,
                    AvgUploadBytesPerSec = 6,
                    PendingNotifications = 7,
                    FilesStats = new FilesStats { Archived = new Stats { Count = 1, Size = 100 }, Unprocessed = new Stats { Count = 2, Size = 200 } },
                    TargetInfos = { new TargetInfo { DestId = 4, Type = "blob", Container = "backup", Bucket = "bucket", AccessTier = "cool" } },
                },
            },
        };

        using (var scope = _factory.Services.CreateScope())
        {
            var dataContext = scope.ServiceProvider.GetRequiredService<DataContext>();
            Assert.True(File.Exists(databaseFile));
            // Exactly six migrations are expected, so adding a migration means raising this count.
            Assert.Equal(6, (await dataContext.Database.GetAppliedMigrationsAsync()).Count());
            Assert.Empty(await dataContext.Database.GetPendingMigrationsAsync());
            dataContext.MonitoringDatas.Add(data);
            await dataContext.SaveChangesAsync();
        }

        // A new scope gives a fresh DataContext with an empty change tracker, so the row is read
        // back from the database.
        using (var scope = _factory.Services.CreateScope())
        {
            var dataContext = scope.ServiceProvider.GetRequiredService<DataContext>();
            var stored = await dataContext.MonitoringDatas.SingleAsync(m => m.Id == data.Id);
            // Comparing the JSON of both graphs checks every nested value; a collection that was
            // not loaded with the entity would make the two differ.
            Assert.Equal(JsonSerializer.Serialize(data), JsonSerializer.Serialize(stored));
            // The row is deleted so the shared database does not keep what this test wrote.
            dataContext.MonitoringDatas.Remove(stored);
            await dataContext.SaveChangesAsync();
        }
    }

    [Fact]
    public async Task DataHub_BroadcastsSendMessageAsUpdateMonitoringData()
    {
        var server = _factory.Server;
        await using var connection = new HubConnectionBuilder()
            .WithUrl(new Uri(server.BaseAddress, "dataHub"), options =>
            {
                // The in-memory test server has no real socket, so the client uses long polling
                // through the server's own handler.
                options.Transports = HttpTransportType.LongPolling;
                options.HttpMessageHandlerFactory = _ => server.CreateHandler();
            })
            .Build();
        var received = new TaskCompletionSource<(string User, string Message)>();
        connection.On<string, string>("UpdateMonitoringData", (user, message) => received.TrySetResult((user, message)));

        await connection.StartAsync();
        await connection.InvokeAsync("SendMessage", "alice", "hello");

        // TrySetResult keeps the first broadcast and ignores later ones; WaitAsync throws if
        // nothing arrives within ten seconds.
        Assert.Equal(("alice", "hello"), await received.Task.WaitAsync(TimeSpan.FromSeconds(10)));
    }
}
