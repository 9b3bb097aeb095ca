/*
 * Checks that starting the host moves a database file from a legacy build folder into the test
 * output folder and replaces the file already there. Both files are first seeded with different
 * marker text, so the assertions can tell which copy survived.
 */
using Microsoft.AspNetCore.Mvc.Testing;

namespace ApiEndpoints.Tests;

public class DbHelperTests
{
    [Fact]
    public void Start_MovesLegacyDatabaseIntoWorkingDirectoryReplacingTheOneThere()
    {
        var rootDirectory = Directory.GetParent(AppContext.BaseDirectory)!.Parent!.Parent!.Parent!.Parent!.FullName;
        var legacyDirectory = Path.Combine(rootDirectory, "MonitoringDashboard");
        var legacyFile = Path.Combine(legacyDirectory, "bin", "Debug", "net7.0", "monitoring-dashboard.db");
        var workingFile = Path.Combine(AppContext.BaseDirectory, "monitoring-dashboard.db");
        Directory.CreateDirectory(Path.GetDirectoryName(legacyFile)!);
        File.WriteAllText(legacyFile, "legacy");
        File.WriteAllText(workingFile, "stale");

        try
        {
            using var factory = new WebApplicationFactory<Program>();
            // Reading Services builds and starts the host, which runs the startup code under test.
            _ = factory.Services;

            Assert.False(File.Exists(legacyFile));
            Assert.Equal("legacy", File.ReadAllText(workingFile));
        }
        finally
        {
            // Cleanup runs even when an assertion fails, so the next run starts without leftover
            // files.
            File.Delete(workingFile);
            Directory.Delete(legacyDirectory, true);
        }
    }
}
