/*
 * Declares storage for one license username, set and read back.
 */
namespace ApiEndpoints.Services.Contracts;

public interface ILicenseCache
{
    public void UpdateLicenseUsername(string username);
    public string GetLicenseUsername();
}
