/*
 * Username and serial key bound from the "License" configuration section. The serial key selects
 * which recipient list the email API returns.
 */
using System.Text.Json.Serialization;

namespace Common.Entities;

public class LicenseInfo
{
    [JsonPropertyName("username")]
    public string Username { get; set; } = string.Empty;

    [JsonPropertyName("serial-key")]
    public string SerialKey { get; set; } = string.Empty;
}
