/*
 * A global debug switch, and a ResourceManager that prefixes every string it looks up with an
 * asterisk so that resource-supplied text is visibly marked.
 */
using System.Reflection;
using System.Resources;
using System.Text;

namespace Melrezo.Web.RestClient
{
    public static class StringManager
    {
        /// <summary>
        /// Strings reads this only when it first builds its resource manager; a later change takes
        /// effect after DeleteResourceManager.
        /// </summary>
        public static bool DebugMode { get; set; }
    }

    public class DebugModeResourceManager : ResourceManager
    {
        public DebugModeResourceManager(string baseName, Assembly assembly)
            : base(baseName, assembly)
        {
        }

        public override string GetString(string name, System.Globalization.CultureInfo culture)
        {
            // For example, Hello becomes *Hello, and a missing key yields just *.
            return "*" + base.GetString(name, culture);
        }
    }
}
