/*
 * Tests how the volume estimation service flags machines whose drives are filling and how it
 * emails alerts through the recording handler. Each test stores past samples for its own machine,
 * runs a new sample through estimation and then the status update, and checks the machine status
 * and the /send-email posts. The tests cover one error email per hour for a filling drive, no
 * email for steady drives, and a resend after a failed send.
 */
using System.Net;
using System.Text.Json;
using ApiEndpoints.Data;
using ApiEndpoints.Models;
using ApiEndpoints.Services.Contracts;
using Common.Entities;
using Microsoft.Extensions.DependencyInjection;

namespace ApiEndpoints.Tests;

public class VolumeEstimationServiceTests : IClassFixture<EmailApiFactory>
{
    /// <summary>
    /// One GB here is 2^30 = 1,073,741,824 bytes.
    /// </summary>
    private const long GB = 1L << 30;

    private readonly EmailApiFactory _factory;
    private readonly IVolumeEstimationService _volumeEstimationService;
    /// <summary>
    /// A fresh machine name per instance keeps samples stored by other tests out of this machine's
    /// history.
    /// </summary>
    private readonly string _machineName = $"volume-test-{Guid.NewGuid()}";
    private readonly DateTimeOffset _now = DateTimeOffset.UtcNow;

    public VolumeEstimationServiceTests(EmailApiFactory factory)
    {
        _factory = factory;
        _volumeEstimationService = factory.Services.GetRequiredService<IVolumeEstimationService>();
        // The handler is shared through the fixture, so its recorded posts and send status are
        // reset before each test.
        factory.EmailApi.Posts.Clear();
        factory.EmailApi.SendEmailStatus = HttpStatusCode.OK;
    }

    private MonitoringData Data(DateTimeOffset timestamp, params (string DriveLetter, long FreeSpace)[] volumes) => new()
    {
        Timestamp = timestamp,
        Machine = new Machine { Name = _machineName, IpAddress = "10.0.0.7" },
        Volumes = volumes.Select(v => new Volume { DriveLetter = v.DriveLetter, FreeSpace = v.FreeSpace }).ToList(),
    };

    private async Task StoreAsync(params MonitoringData[] stored)
    {
        using var scope = _factory.Services.CreateScope();
        var dataContext = scope.ServiceProvider.GetRequiredService<DataContext>();
        dataContext.MonitoringDatas.AddRange(stored);
        await dataContext.SaveChangesAsync();
    }

    private async Task<MonitoringData> UpdateAsync(MonitoringData data)
    {
        await _volumeEstimationService.UpdateEstimationsAsync(data, CancellationToken.None);
        _volumeEstimationService.UpdateMachineStatus(data);
        return data;
    }

    [Fact]
    public async Task UpdateEstimations_SendsOneErrorEmailPerHourForADriveFullWithinThreeDays()
    {
        // From 100 GB 48 hours ago to 50 GB now, the drive loses about 25 GB a day, so the
        // remaining 50 GB lasts about two days; the test expects this to raise an error alert.
        await StoreAsync(
            Data(_now.AddDays(-31), ("C", 50 * GB)),
            Data(_now.AddHours(-48), ("C", 100 * GB)),
            Data(_now.AddHours(-24), ("C", 60 * GB)));
        var data = Data(_now, ("C", 50 * GB));
        data.Username = "alice";
        // Registering alice as the username for this machine is what the email's Username is
        // checked against below.
        _factory.Services.GetRequiredService<ISharedDataService>().UpdateMachineUsernameDictionary(data);

        Assert.Equal(MachineStatus.Alert, (await UpdateAsync(data)).Machine!.MachineStatus);

        var (path, body) = Assert.Single(_factory.EmailApi.Posts);
        Assert.Equal("/send-email", path);
        var email = JsonSerializer.Deserialize<EmailData>(body)!;
        Assert.Equal(_machineName, email.MachineName);
        Assert.Equal("10.0.0.7", email.IpAddress);
        Assert.Equal("alice", email.Username);
        Assert.Equal("Local Drive Space(C:)", email.Metric);
        Assert.Equal("error", email.AlertLevel);
        Assert.Equal(EmailApiFactory.SERIAL_KEY, email.SerialKey);
        Assert.Equal(new[] { "ops@example.com" }, email.Emails);

        // One minute later, even with less free space, no second email is sent within the hour.
        await UpdateAsync(Data(_now.AddMinutes(1), ("C", 40 * GB)));
        Assert.Single(_factory.EmailApi.Posts);
    }

    [Fact]
    public async Task UpdateEstimations_KeepsMachineAlertWhileAnyVolumeFillsAndNewWhenNone()
    {
        await StoreAsync(Data(_now.AddHours(-48), ("C", 100 * GB), ("D", 100 * GB)));

        Assert.Equal(MachineStatus.Alert, (await UpdateAsync(Data(_now, ("C", 50 * GB), ("D", 100 * GB)))).Machine!.MachineStatus);
        // Once C stops losing space the status returns to New, and only C ever caused an email.
        Assert.Equal(MachineStatus.New, (await UpdateAsync(Data(_now, ("C", 100 * GB), ("D", 100 * GB)))).Machine!.MachineStatus);

        var (_, body) = Assert.Single(_factory.EmailApi.Posts);
        Assert.Equal("Local Drive Space(C:)", JsonSerializer.Deserialize<EmailData>(body)!.Metric);
    }

    [Fact]
    public async Task UpdateEstimations_SendsAgainWhenTheEmailApiFailed()
    {
        await StoreAsync(Data(_now.AddHours(-48), ("C", 100 * GB)));
        _factory.EmailApi.SendEmailStatus = HttpStatusCode.InternalServerError;

        await UpdateAsync(Data(_now, ("C", 50 * GB)));
        _factory.EmailApi.SendEmailStatus = HttpStatusCode.OK;
        // After a 500 from the send endpoint, the next identical sample sends again instead of
        // waiting out the hour.
        await UpdateAsync(Data(_now, ("C", 50 * GB)));

        Assert.Equal(2, _factory.EmailApi.Posts.Count);
    }
}
