/*
 * Mutable holder for a licence file string and its package download URIs.
 */
using System.Collections.Generic;

namespace CESInstall.Model.MyMelrezo
{
    public class LicenseDownloadInfo
    {
        public string LicenseFile;
        public IList<PackageDownloadUri> DownloadUris;
    }
}
