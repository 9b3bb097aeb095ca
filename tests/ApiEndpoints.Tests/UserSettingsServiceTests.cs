/*
 * Tests how the user settings service treats its JSON file under the common application data
 * folder. A missing or empty file is rewritten as {}, and a file holding null makes GetSettings
 * throw until SaveSettings replaces it. Concurrent saves and reads must leave a whole file. Each
 * test instance snapshots the file when constructed and restores or deletes it in Dispose.
 */
using ApiEndpoints.Services.Contracts;
using Common.Entities;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;

namespace ApiEndpoints.Tests;

public class UserSettingsServiceTests : IClassFixture<WebApplicationFactory<Program>>, IDisposable
{
    private static readonly string _settingsFilePath = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
        "Contoso Monitoring", "contoso-dashboard", "userSettings.json");

    /// <summary>
    /// xUnit creates a new instance for each test, so this snapshot is taken before every test;
    /// null means no file existed.
    /// </summary>
    private readonly byte[]? _originalSettings = File.Exists(_settingsFilePath) ? File.ReadAllBytes(_settingsFilePath) : null;
    private readonly IUserSettingsService _userSettingsService;

    public UserSettingsServiceTests(WebApplicationFactory<Program> factory)
    {
        _userSettingsService = factory.Services.GetRequiredService<IUserSettingsService>();
    }

    public void Dispose()
    {
        if (_originalSettings is not null)
        {
            File.WriteAllBytes(_settingsFilePath, _originalSettings);
        }
        else if (File.Exists(_settingsFilePath))
        {
            File.Delete(_settingsFilePath);
        }
    }

    private static void WriteSettingsFile(string contents)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(_settingsFilePath)!);
        File.WriteAllText(_settingsFilePath, contents);
    }

    [Fact]
    public async Task GetSettings_CreatesMissingSettingsFile()
    {
        if (File.Exists(_settingsFilePath))
        {
            File.Delete(_settingsFilePath);
        }

        Assert.NotNull(await _userSettingsService.GetSettings(CancellationToken.None));
        Assert.Equal("{}", File.ReadAllText(_settingsFilePath));
    }

    [Fact]
    public async Task SaveSettings_WritesWhatGetSettingsReadsFromTheFile()
    {
        WriteSettingsFile("null");
        await Assert.ThrowsAsync<InvalidOperationException>(() => _userSettingsService.GetSettings(CancellationToken.None));

        await _userSettingsService.SaveSettings(new UserSettings(), CancellationToken.None);

        Assert.Equal("{}", File.ReadAllText(_settingsFilePath));
        Assert.NotNull(await _userSettingsService.GetSettings(CancellationToken.None));
    }

    [Fact]
    public async Task GetSettings_RewritesEmptyFileWithEmptySettings()
    {
        WriteSettingsFile(string.Empty);

        Assert.NotNull(await _userSettingsService.GetSettings(CancellationToken.None));
        Assert.Equal("{}", File.ReadAllText(_settingsFilePath));
    }

    [Fact]
    public async Task GetSettings_ReadsWhileSettingsAreSavedConcurrently()
    {
        // Seeds a valid file first so the earliest reads have something to parse.
        await _userSettingsService.SaveSettings(new UserSettings(), CancellationToken.None);

        // Runs 2000 tasks at once: 1000 saves on even indices and 1000 reads on odd ones. The test
        // passes only if no call throws, for example from reading a half-written file, and the
        // file ends as {}.
        await Task.WhenAll(Enumerable.Range(0, 2000).Select(i => Task.Run(() => i % 2 == 0
            ? _userSettingsService.SaveSettings(new UserSettings(), CancellationToken.None)
            : _userSettingsService.GetSettings(CancellationToken.None))));

        Assert.Equal("{}", File.ReadAllText(_settingsFilePath));
    }
}
