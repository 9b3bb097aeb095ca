/*
 * Declares UserSettings as an empty public class; the settings tests save and read new instances
 * of it.
 */
namespace Common.Entities;

public class UserSettings
{
}
