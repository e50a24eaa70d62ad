/*
 * Tests whether culture equals source or one of source's ancestors by walking parents up to the
 * invariant culture. An invariant argument always matches, and source en-US matches culture en.
 */
using System.Globalization;

namespace CESInstall.Extensions
{
    public static class CultureInfoExtension
    {
        public static bool IsEqualOrParentsEqual(this CultureInfo source, CultureInfo culture)
        {
            while (true)
            {
                if (culture.Equals(source))
                {
                    return true;
                }
                source = source.Parent;
                if (culture.Equals(source))
                {
                    return true;
                }
                if (source.Equals(CultureInfo.InvariantCulture))
                {
                    return false;
                }
            }
        }
    }
}
