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

var app = builder.Build();

using (var scope = app.Services.CreateScope())
{
    scope.ServiceProvider.GetRequiredService<DataContext>().Database.Migrate();
}

app.MapHub<DataHub>("/dataHub");

app.Run();
