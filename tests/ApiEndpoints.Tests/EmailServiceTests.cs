/*
 * Checks that the email service moves the address rows of the database table to the email-entries
 * endpoint exactly once. It runs against the host whose HttpClients go through the recording
 * handler.
 */
using System.Text.Json;
using ApiEndpoints.Data;
using ApiEndpoints.Models;
using ApiEndpoints.Services.Contracts;
using Common.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace ApiEndpoints.Tests;

/// <summary>
/// The fixture shares one host and one recording handler across all tests in this class.
/// </summary>
public class EmailServiceTests : IClassFixture<EmailApiFactory>
{
    private readonly EmailApiFactory _factory;

    public EmailServiceTests(EmailApiFactory factory)
    {
        _factory = factory;
    }

    [Fact]
    public async Task MigrateDbEmailsToExternalApi_MovesTheTableAddressesToTheApi()
    {
        using var scope = _factory.Services.CreateScope();
        var dataContext = scope.ServiceProvider.GetRequiredService<DataContext>();
        var emailService = scope.ServiceProvider.GetRequiredService<IEmailService>();
        // The serial matches the one the factory puts in the licence settings.
        var licenseInfo = new LicenseInfo { Username = "tester", SerialKey = EmailApiFactory.SERIAL_KEY };
        dataContext.Emails.AddRange(new Email { EmailAddress = "ops@example.com" }, new Email { EmailAddress = "admin@example.com" });
        await dataContext.SaveChangesAsync();

        Assert.True(await emailService.MigrateDbEmailsToExternalApi(licenseInfo, CancellationToken.None));

        var (path, body) = Assert.Single(_factory.EmailApi.Posts);
        Assert.Equal("/email-entries", path);
        var emailEntries = JsonSerializer.Deserialize<EmailEntries>(body)!;
        Assert.Equal(EmailApiFactory.SERIAL_KEY, emailEntries.Serial);
        // The posted body keeps both addresses in the order they were added, and the table is left
        // empty afterwards.
        Assert.Equal(new[] { "ops@example.com", "admin@example.com" }, emailEntries.Emails);
        Assert.Empty(await dataContext.Emails.ToListAsync());

        // With the table now empty, a second run returns false and posts nothing more.
        Assert.False(await emailService.MigrateDbEmailsToExternalApi(licenseInfo, CancellationToken.None));
        Assert.Single(_factory.EmailApi.Posts);
    }
}
