/*
 * Reports whether a culture equals another culture or any of its ancestors, walking Parent links
 * up to the invariant culture.
 */
using System.Globalization;

namespace CESInstallUI.Core.Extensions
{
    public static class CultureInfoExtension
    {
        public static bool IsEqualOrParentsEqual(this CultureInfo source, CultureInfo culture)
        {
            if (culture.Equals(source))
            {
                return true;
            }

            // For example, with source de-AT and culture de, the first check fails, then Parent
            // yields de, which matches.
            while (!source.Equals(CultureInfo.InvariantCulture))
            {
                source = source.Parent;

                if (culture.Equals(source))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
