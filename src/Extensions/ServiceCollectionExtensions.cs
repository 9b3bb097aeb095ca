/*
 * Registers the SQLite-backed DataContext, with its database file in the machine-wide common
 * application data folder, creating that folder first if it is missing.
 */
using Microsoft.EntityFrameworkCore;
using ApiEndpoints.Data;

namespace ApiEndpoints.Extensions
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection ConfigureDatabase(this IServiceCollection services)
        {
            var commonAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

            string harborSentryDir = Path.Combine(commonAppDataPath, "Harbor Sentry", "harbor-dashboard");
            
            // SQLite can create a missing database file but not its parent folders, so the folder
            // must exist first.
            if (!Directory.Exists(harborSentryDir))
            {
                Directory.CreateDirectory(harborSentryDir);
            }

            var databaseFile = Path.Combine(harborSentryDir, "monitoring-dashboard.db");

            var connectionString = "Data Source=" + databaseFile + ";";

            // Scoped lifetime gives each request its own context instance.
            services.AddDbContext<DataContext>(options =>
                options.UseSqlite(connectionString), ServiceLifetime.Scoped);

            return services;
        }
    }
}
