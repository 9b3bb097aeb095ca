/*
 * Broadcasts a user and message to every connected SignalR client as UpdateMonitoringData.
 */
using Microsoft.AspNetCore.SignalR;

namespace ApiEndpoints.Hubs
{

    public class DataHub : Hub
    {

        public async Task SendMessage(string user, string message) =>
            await Clients.All.SendAsync("UpdateMonitoringData", user, message);
    }
}
