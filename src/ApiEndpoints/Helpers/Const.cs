/*
 * Holds folder and file names as compile-time string constants for shared use.
 */
namespace ApiEndpoints.Helpers;

public static class Const
{
    public const string TIGER_SURVEILLANCE_FOLDER_NAME = "Tiger Surveillance";
    public const string TIGER_DASHBOARD_FOLDER_NAME = "tiger-dashboard";
    public const string USER_SETTINGS_FILE_NAME = "userSettings.json";
}
