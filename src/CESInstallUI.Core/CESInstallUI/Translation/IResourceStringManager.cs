/*
 * Looks up a localized string by key and fills in any supplied tokens.
 */
namespace CESInstallUI.Translation
{
    public interface IResourceStringManager
    {
        string GetString(string key, params string[] tokens);
    }
}
