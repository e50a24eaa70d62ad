/*
 * Carries download packages alongside a licence held as a string, in a value type.
 */
using System.Collections.Generic;
using Melrezo.MyMelrezo.DTO.CES.Serialization;

namespace Melrezo.MyMelrezo.DTO.CES.Serialization.V1
{
    public struct DownloadInfoDTOV1
    {
        public List<DownloadPackageDTO> DownloadPackages { get; set; }
        public string XmlLicence { get; set; }
    }
}
