/*
 * Declares asynchronous email operations that take alert data, entry sets or license information,
 * each with a cancellation token.
 */
using ApiEndpoints.Models;
using Common.Entities;

namespace ApiEndpoints.Services.Contracts;

public interface IEmailService
{
    Task SendEmail(AlertInfo alertInfo, CancellationToken cancellationToken);
    Task SendEmailEntriesData(EmailEntries emailEntries, CancellationToken cancellationToken);
    Task<EmailEntries> GetEmailEntries(LicenseInfo licenseInfo, CancellationToken cancellationToken);
    /// <summary>
    /// The returned bool carries the migration's outcome back to the caller.
    /// </summary>
    Task<bool> MigrateDbEmailsToExternalApi(LicenseInfo licenseInfo, CancellationToken cancellationToken);
}
