/*
 * Returns the localized text stored under a resource key.
 */
namespace SyneLix.IBDDiskApp.Contracts.Native
{
    public interface ILocalizeResources
    {
        string GetResource(string key);
    }
}
