/*
 * Declares asynchronous, cancellable loading and saving of a UserSettings object.
 */
using Common.Entities;

namespace ApiEndpoints.Services.Contracts;

public interface IUserSettingsService
{
    Task<UserSettings> GetSettings(CancellationToken cancellationToken);
    Task SaveSettings(UserSettings userSettings, CancellationToken cancellationToken);
}
