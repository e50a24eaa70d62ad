using System.Globalization;

namespace Melrezo.Net35Support
{
    public static class CultureInfoExtension
    {
        /// <summary>
        /// Makes the culture the default of every thread created from now on; threads that
        /// already run keep their own.
        /// </summary>
        public static void SetDefaultCulture(CultureInfo culture)
        {
            CultureInfo.DefaultThreadCurrentCulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
        }
    }
}
