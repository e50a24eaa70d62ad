/*
 * Immutable event message that carries an ILicenseProvider to subscribers, set once in the
 * constructor.
 */
using System.Runtime.CompilerServices;
using CESInstall.Model.Licensing;

namespace CESInstallUI.Core.Events
{
    public class LicenseProviderChanged
    {
        public ILicenseProvider LicenseProvider {get; }

        public LicenseProviderChanged(ILicenseProvider licenseProvider)
        {
            LicenseProvider = licenseProvider;
        }
    }
}
