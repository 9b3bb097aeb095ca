using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;

namespace ApiEndpoints.Tests;

// The program with a licence in its settings and the vendor's email API answered by a recording handler.
public class EmailApiFactory : WebApplicationFactory<Program>
{
    /// <summary>
    /// The email tests compare the serial in the payloads they record against this value.
    /// </summary>
    public const string SERIAL_KEY = "TEST-SERIAL";

    public RecordingEmailApiHandler EmailApi { get; } = new();

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        builder.UseSetting("License:Username", "tester");
        builder.UseSetting("License:SerialKey", SERIAL_KEY);
        // Every HttpClient the program builds sends through EmailApi, so no request leaves the
        // test process.
        builder.ConfigureServices(services =>
            services.ConfigureHttpClientDefaults(client => client.ConfigurePrimaryHttpMessageHandler(() => EmailApi)));
    }
}
