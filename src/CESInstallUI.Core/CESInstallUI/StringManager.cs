/*
 * Offers a ResourceManager variant that puts an asterisk in front of every string it looks up, and
 * a process-wide DebugMode flag held by StringManager.
 */
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using CESInstallUI.Core.EventAggregator;

namespace CESInstallUI
{
    public class DebugModeResourceManager : ResourceManager
    {
        public DebugModeResourceManager(string baseName, Assembly assembly)
            : base(baseName, assembly)
        {
        }

        public override string GetString(string name, CultureInfo culture)
        {
            // A name with no resource gives null from the base call, which concatenates to just
            // "*".
            return "*" + base.GetString(name, culture);
        }
    }

    public static class StringManager
    {
        public static bool DebugMode { get; set; }
    }
}
