/*
 * Stores one UserSettings object as JSON in a file under the machine-wide application data folder.
 * GetSettings writes default settings when the file is missing or empty and otherwise deserializes
 * it, while SaveSettings overwrites the file. Both hold the same static semaphore around file
 * access, so reads and writes from every instance run one at a time.
 */
using ApiEndpoints.Services.Contracts;
using Common.Entities;
using System.Text.Json;

namespace ApiEndpoints.Services
{
    public class UserSettingsService : IUserSettingsService
    {
        /// <summary>
        /// Static, so it is shared by all instances; a count of one lets only one read or write
        /// touch the file at a time.
        /// </summary>
        private static readonly SemaphoreSlim _saveSettingsLock = new(1, 1);

        private readonly string _settingsFolderPath = GetSettingsFolderPath();

        private readonly string _settingsFilePath = GetSettingsFilePath();

        public UserSettingsService()
        {
        }

        public async Task<UserSettings> GetSettings(CancellationToken cancellationToken)
        {
            if (!File.Exists(_settingsFilePath))
            {
                // Runs before this method takes the lock, because SaveSettings acquires the same
                // non-reentrant semaphore itself.
                await SaveSettings(new(), cancellationToken);
            }

            await _saveSettingsLock.WaitAsync(cancellationToken);
            try
            {
                using var settingsFileStream = new FileStream(_settingsFilePath, FileMode.Open);

                // A zero-length file holds no JSON, so default settings are written into it
                // through the open stream and returned.
                if (settingsFileStream.Length == 0)
                {
                    var emptyUserSettings = new UserSettings();
                    await SerializeUserSettings(emptyUserSettings, settingsFileStream, cancellationToken);
                    return emptyUserSettings;
                }

                // A file whose JSON is the literal null deserializes to null and raises the
                // exception below.
                return await JsonSerializer.DeserializeAsync<UserSettings>(settingsFileStream, cancellationToken: cancellationToken)
                    ?? throw new InvalidOperationException("Can't deserialize user settings");
            } finally
            {
                _saveSettingsLock.Release();
            }
        }

        public async Task SaveSettings(UserSettings userSettings, CancellationToken cancellationToken)
        {
            await _saveSettingsLock.WaitAsync(cancellationToken);
            try
            {
                if (!Directory.Exists(_settingsFolderPath))
                {
                    Directory.CreateDirectory(_settingsFolderPath);
                }

                // FileMode.Create truncates an existing file, so shorter JSON leaves no old
                // trailing bytes.
                using var settingsFileStream = new FileStream(_settingsFilePath, FileMode.Create);
                await SerializeUserSettings(userSettings, settingsFileStream, cancellationToken);
            } finally
            {
                _saveSettingsLock.Release();
            }
        }

        private static async Task SerializeUserSettings(UserSettings userSettings, FileStream settingsFileStream, CancellationToken cancellationToken)
        {
            await JsonSerializer.SerializeAsync(settingsFileStream, userSettings, cancellationToken: cancellationToken);
        }

        private static string GetSettingsFolderPath()
        {
            // Common application data is shared by all users of the machine.
            var commonAppDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            return Path.Combine(commonAppDataFolder, "Contoso Monitoring", "contoso-dashboard");
        }

        private static string GetSettingsFilePath()
        {
            var settingsFolderPath = GetSettingsFolderPath();
            return Path.Combine(settingsFolderPath, "userSettings.json");
        }
    }
}
