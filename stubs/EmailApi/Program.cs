// Stand-in for the vendor's email API, which can't be had here (our own code, not the vendor's).
// It keeps the email entries of each serial in memory, and sends an email by appending it
// as one JSON line to the outbox file (setting Outbox, default outbox.jsonl in this folder) and logging it.
using System.Collections.Concurrent;
using System.Text.Json.Nodes;

var builder = WebApplication.CreateBuilder(args);
var app = builder.Build();

var outboxPath = Path.Combine(app.Environment.ContentRootPath, app.Configuration["Outbox"] ?? "outbox.jsonl");
var emailEntriesBySerial = new ConcurrentDictionary<string, JsonObject>();
var outboxLock = new SemaphoreSlim(1, 1);

app.MapGet("/email-entries", (string serial) =>
    emailEntriesBySerial.TryGetValue(serial, out var emailEntries)
        ? emailEntries
        : new JsonObject { ["serial"] = serial, ["emails"] = new JsonArray() });

app.MapPost("/email-entries", (JsonObject emailEntries) =>
{
    emailEntriesBySerial[(string)emailEntries["serial"]!] = emailEntries;
    return Results.Ok();
});

app.MapPost("/send-email", async (JsonObject email, ILogger<Program> logger, CancellationToken cancellationToken) =>
{
    var line = email.ToJsonString();
    await outboxLock.WaitAsync(cancellationToken);
    try
    {
        await File.AppendAllTextAsync(outboxPath, line + Environment.NewLine, cancellationToken);
    }
    finally
    {
        outboxLock.Release();
    }
    logger.LogInformation("Sent email: {Email}", line);
    return Results.Ok();
});

app.Run();
