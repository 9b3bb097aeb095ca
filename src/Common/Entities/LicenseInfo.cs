namespace Common.Entities;

public class LicenseInfo
{
}
