/*
 * Holds download packages and a licence string, as a reference type.
 */
using System.Collections.Generic;

namespace Melrezo.MyMelrezo.DTO.CES.Serialization.V2
{
    public class DownloadInfoDTOV2
    {
        public List<DownloadPackageDTO> DownloadPackages { get; set; }
        public string XmlLicence { get; set; }
    }
}
