/*
 * Sends alert emails and manages the recipient list through an external HTTP API reached with the
 * injected HttpClient. It also moves addresses still held in the local Emails table to that API.
 * SendEmail first fetches the recipient list for the configured serial key, then posts the alert
 * together with those recipients. The migration merges local addresses into the remote list, posts
 * the merged list, and only then deletes the local rows.
 */
using ApiEndpoints.Data;
using ApiEndpoints.Models;
using ApiEndpoints.Services.Contracts;
using Common.Entities;
using Microsoft.EntityFrameworkCore;

namespace ApiEndpoints.Services
{
    public class EmailService : IEmailService
    {
        private readonly HttpClient _httpClient;
        private readonly DataContext _dataContext;
        private readonly LicenseInfo _licenseInfo;

        public EmailService(HttpClient httpClient, DataContext dataContext, IConfiguration configuration)
        {
            _httpClient = httpClient;
            _dataContext = dataContext;
            // A missing "License" section yields a LicenseInfo with an empty username and serial
            // key instead of null.
            _licenseInfo = configuration.GetSection("License").Get<LicenseInfo>() ?? new LicenseInfo();
        }

        public async Task SendEmail(AlertInfo alertInfo, CancellationToken cancellationToken)
        {
            var emailEntries = await GetEmailEntries(_licenseInfo, cancellationToken);
            var emailData = new EmailData(alertInfo.MachineName, alertInfo.IpAddress, alertInfo.Username, _licenseInfo.SerialKey,
                emailEntries.Emails, alertInfo.Metric, alertInfo.AlertLevel, alertInfo.CurrentValue, alertInfo.WarningThreshold,
                alertInfo.ErrorThreshold, alertInfo.MetricSubjectName);

            using var response = await _httpClient.PostAsJsonAsync("send-email", emailData, cancellationToken);
            // A non-success status throws HttpRequestException, so a failed delivery reaches the
            // caller as an exception.
            response.EnsureSuccessStatusCode();
        }

        public async Task SendEmailEntriesData(EmailEntries emailEntries, CancellationToken cancellationToken)
        {
            using var response = await _httpClient.PostAsJsonAsync("email-entries", emailEntries, cancellationToken);
            response.EnsureSuccessStatusCode();
        }

        public async Task<EmailEntries> GetEmailEntries(LicenseInfo licenseInfo, CancellationToken cancellationToken)
        {
            // Escaping the serial key keeps characters such as & or spaces from breaking the query
            // string. A null JSON body throws instead of returning null.
            return await _httpClient.GetFromJsonAsync<EmailEntries>($"email-entries?serial={Uri.EscapeDataString(licenseInfo.SerialKey)}", cancellationToken)
                ?? throw new InvalidOperationException("Can't deserialize email entries");
        }

        public async Task<bool> MigrateDbEmailsToExternalApi(LicenseInfo licenseInfo, CancellationToken cancellationToken)
        {
            var emails = await _dataContext.Emails.ToListAsync(cancellationToken);
            if (emails.Count == 0)
            {
                return false;
            }

            var emailEntries = await GetEmailEntries(licenseInfo, cancellationToken);
            emailEntries.Username = licenseInfo.Username;
            emailEntries.Serial = licenseInfo.SerialKey;
            // Union drops duplicates, so remote [a, b] plus local [b, c] gives [a, b, c].
            emailEntries.Emails = emailEntries.Emails.Union(emails.Select(email => email.EmailAddress)).ToList();
            await SendEmailEntriesData(emailEntries, cancellationToken);

            // Local rows are removed only after the post succeeds. A failed post throws before
            // this line and leaves the rows for a later attempt.
            _dataContext.Emails.RemoveRange(emails);
            await _dataContext.SaveChangesAsync(cancellationToken);
            return true;
        }
    }
}
