/*
 * Turns a JSON response into LicenseDownloadInfo by parsing it twice: once for the LicenseFile
 * property, kept as compact JSON text, and once as a DownloadInfoDTOV3 whose packages are mapped
 * to download URIs.
 */
using System;
using System.Collections.Generic;
using AutoMapper;
using CESInstall.Model;
using CESInstall.Model.MyMelrezo;
using Melrezo.MyMelrezo.DTO.CES.Serialization;
using Melrezo.MyMelrezo.DTO.CES.Serialization.V3;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CESInstall.PersistenceModel.MyMelrezo
{
    public class DownloadDTOMapper
    {
        static DownloadDTOMapper()
        {
            Mapper.CreateMap<DownloadPackageDTO, PackageDownloadUri>()
                .ConstructUsing(dto => new PackageDownloadUri(dto.Key, new Uri(dto.DownloadUrl)));
        }

        private static string GetLicenseFile(string response)
        {
            var jObject = JObject.Parse(response);
            // The property name is matched case-insensitively; if it is absent, the null result
            // makes the next line throw, which MapResponse reports as invalid.
            var jLicenseValue = jObject.GetValue("LicenseFile", StringComparison.OrdinalIgnoreCase);
            return jLicenseValue.ToString(Formatting.None);
        }

        private static IList<PackageDownloadUri> GetDownloadUris(string response)
        {
            var downloadInfo = JsonConvert.DeserializeObject<DownloadInfoDTOV3>(response);
            return Mapper.Map<List<DownloadPackageDTO>, List<PackageDownloadUri>>(downloadInfo.DownloadPackages);
        }

        public static void MapResponse(string response, Action<LicenseDownloadInfo> onValid, Action<string> onInvalid)
        {
            LicenseDownloadInfo downloadData;
            try
            {
                downloadData = new LicenseDownloadInfo { LicenseFile = GetLicenseFile(response), DownloadUris = GetDownloadUris(response) };
            }
            catch (Exception e)
            {
                onInvalid("Failed to map, error: " + e.Message);
                return;
            }
            // Called outside the try, so exceptions from onValid propagate instead of reaching
            // onInvalid.
            onValid(downloadData);
        }
    }
}
