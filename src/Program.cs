/*
 * Starts the web host. It checks the database location before the builder exists, then registers
 * the database, SignalR and the services. It applies pending EF Core migrations and exposes the
 * SignalR hub at /dataHub.
 */
using ApiEndpoints.Data;
using ApiEndpoints.Extensions;
using ApiEndpoints.Helpers;
using ApiEndpoints.Hubs;
using ApiEndpoints.Services;
using ApiEndpoints.Services.Contracts;
using Microsoft.EntityFrameworkCore;

DbHelper.EnsureDbInCorrectLocation();

var builder = WebApplication.CreateBuilder(args);

builder.Services.ConfigureDatabase();
builder.Services.AddSignalR();
builder.Services.AddSingleton<IUserSettingsService, UserSettingsService>();
// As a singleton, one instance and its dictionaries are shared by every caller for the life of the
// process.
builder.Services.AddSingleton<ISharedDataService, SharedDataService>();
builder.Services.AddSingleton<IVolumeEstimationService, VolumeEstimationService>();
// EmailApiUrl must be configured; a missing value makes new Uri throw when a client is created.
builder.Services.AddHttpClient<IEmailService, EmailService>(client => client.BaseAddress = new Uri(builder.Configuration["EmailApiUrl"]!));

var app = builder.Build();

using (var scope = app.Services.CreateScope())
{
    // Pending migrations are applied before app.Run, so the schema is current before any
    // connection arrives.
    scope.ServiceProvider.GetRequiredService<DataContext>().Database.Migrate();
}

app.MapHub<DataHub>("/dataHub");

app.Run();
