using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Hosting;

namespace ApiEndpoints.Tests;

// The program's DbHelper makes the host process's folder the working directory at every start;
// the factory finds the program's content root from the test folder, so each start begins there.
public class ApiEndpointsFactory : WebApplicationFactory<Program>
{
    protected override IHostBuilder? CreateHostBuilder()
    {
        Directory.SetCurrentDirectory(AppContext.BaseDirectory);
        return base.CreateHostBuilder();
    }
}
