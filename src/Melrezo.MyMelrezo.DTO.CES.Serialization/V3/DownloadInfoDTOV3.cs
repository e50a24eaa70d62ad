/*
 * Bundles a license file object from the licensing serialization namespace with the download
 * packages.
 */
using System.Collections.Generic;
using Melrezo.Licensing.Serialization;

namespace Melrezo.MyMelrezo.DTO.CES.Serialization.V3
{
    public class DownloadInfoDTOV3
    {
        public LicenseFileDTO LicenseFile { get; set; }
        public List<DownloadPackageDTO> DownloadPackages { get; set; }
    }
}
