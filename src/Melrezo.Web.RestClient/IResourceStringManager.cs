/*
 * Looks up a resource string by key, replacing tokens given as search and replacement pairs.
 */
namespace Melrezo.Web.RestClient
{
    public interface IResourceStringManager
    {
        string GetString(string key, params string[] tokens);
    }
}
