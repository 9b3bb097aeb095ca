using System.Net;
using System.Text;

namespace ApiEndpoints.Tests;

// Answers the vendor's email API in the tests and records what the service sends to it.
public class RecordingEmailApiHandler : HttpMessageHandler
{
    public List<(string Path, string Body)> Posts { get; } = new();

    public HttpStatusCode SendEmailStatus { get; set; } = HttpStatusCode.OK;

    protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
    {
        if (request.Method == HttpMethod.Get)
        {
            // Takes the text after the first '='. For example, ?serial=TEST-SERIAL gives
            // TEST-SERIAL, which is echoed back as the serial.
            var serial = request.RequestUri!.Query.Split('=')[1];
            var entries = $$"""{"username":"tester","serial":"{{serial}}","emails":["ops@example.com"]}""";
            return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(entries, Encoding.UTF8, "application/json") };
        }

        var path = request.RequestUri!.AbsolutePath;
        Posts.Add((path, await request.Content!.ReadAsStringAsync(cancellationToken)));
        // Only /send-email uses the configurable status, so a test can make sending fail while the
        // other posts still succeed.
        return new HttpResponseMessage(path == "/send-email" ? SendEmailStatus : HttpStatusCode.OK);
    }
}
