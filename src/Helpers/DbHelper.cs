namespace ApiEndpoints.Helpers;

public class DbHelper
{
    public static void EnsureDbInCorrectLocation()
    {
        // Get the directory where the executable is located
        var exeDirectory = AppContext.BaseDirectory;

        // Make it the working directory
        Directory.SetCurrentDirectory(exeDirectory);

        // Get the base directory of the running application (where the executable is located)
        var baseDirectory = AppDomain.CurrentDomain.BaseDirectory;

        // Falls back to C:\ when there are fewer ancestors than the walk needs.
        var rootDirectory = Directory.GetParent(baseDirectory)?
            .Parent?.Parent?.Parent?.Parent?.FullName ?? "C:\\";

        // List of possible locations where the database file might be
        string debugDbLocationPath = Path.Combine(rootDirectory, "MonitoringDashboard", "bin", "Debug", "net7.0", "monitoring-dashboard.db");
        
        string releaseDbLocationPath = Path.Combine(rootDirectory, "MonitoringDashboard", "bin", "Release", "net7.0", "monitoring-dashboard.db");

        var locationPaths = new List<string> {
            @"C:\windows\system32\monitoring-dashboard.db",
            debugDbLocationPath,
            releaseDbLocationPath,
            @"C:\Program Files\Harbor Sentry\Harbor Monitoring Dashboard\monitoring-dashboard.db",
        };

        // Check each possible location; move the database still existing file to the working directory,
        // the move operation itself would create it on the new location, so there is no need to create anything
        foreach (string location in locationPaths)
        {
            // Skips a file that already sits at the target, which would otherwise be deleted and
            // then moved onto itself.
            if(Path.Exists(location) && Path.GetFullPath(location) != Path.GetFullPath("monitoring-dashboard.db"))
            {
                // The relative name resolves against the working directory set above, so that step
                // must come first. File.Move throws if the destination exists.
                if(File.Exists("monitoring-dashboard.db"))
                {
                    File.Delete("monitoring-dashboard.db");
                }
                
                File.Move(location, "monitoring-dashboard.db");

                // Only the first match in list order is moved.
                break;
            }
        }
    }
}
