/*
 * Pairs a username and serial with a list of email addresses, under the JSON names username,
 * serial and emails.
 */
using System.Text.Json.Serialization;

namespace ApiEndpoints.Models;

public class EmailEntries
{
    [JsonPropertyName("username")]
    public string Username { get; set; }

    [JsonPropertyName("serial")]
    public string Serial { get; set; }

    [JsonPropertyName("emails")]
    public List<string> Emails { get; set; }
}
