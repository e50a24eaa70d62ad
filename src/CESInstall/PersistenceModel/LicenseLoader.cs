/*
 * Builds a LicenseProvider from license JSON: the text is deserialized, each license entry is
 * mapped to a License through AutoMapper, and the main license is picked by id.
 */
using System;
using System.Collections.Generic;
using AutoMapper;
using CESInstall.Model.Licensing;
using Melrezo.Licensing.Serialization;
using Newtonsoft.Json;
using System.IO;
using System.Linq;
using System.Text;

namespace CESInstall.PersistenceModel
{
    public static class LicenseLoader
    {
        /// <summary>
        /// Converts between enum types by member name, so Parse throws if the target enum lacks
        /// that name.
        /// </summary>
        private static TEnum ConvertEnum<TEnum>(this Enum source)
        {
            return (TEnum)Enum.Parse(typeof(TEnum), source.ToString());
        }

        /// <summary>
        /// Registers the map once, before any member of this class runs; each License is built
        /// through its constructor.
        /// </summary>
        static LicenseLoader()
        {
            Mapper.CreateMap<LicenseDTO, License>()
                .ConstructUsing(dto => new License(dto.Id, dto.Description, dto.Group.ConvertEnum<CESInstall.Model.Licensing.LicenseGroup>(), dto.Expiry));
        }

        public static LicenseProvider LoadFromFile(string path, string mainLicenseId)
        {
            if (File.Exists(path))
            {
                return LoadFromText(File.ReadAllText(path, Encoding.UTF8), mainLicenseId);
            }
            // A missing file gives null rather than an exception.
            return null;
        }

        public static LicenseProvider LoadFromText(string text, string mainLicenseId)
        {
            var content = JsonConvert.DeserializeObject<LicenseFileDTO>(text).Content;
            var licenses = Mapper.Map<List<LicenseDTO>, List<License>>(content.Licenses).ToArray();
            // The id match is case-insensitive; no match leaves the main license null.
            var mainLicense = licenses.FirstOrDefault(l => string.Equals(l.Id, mainLicenseId, StringComparison.OrdinalIgnoreCase));
            var licenseProvider = new LicenseProvider(content.Organization, content.Username, content.Sector.ConvertEnum<LicenseSector>(), licenses, mainLicense);
            return licenseProvider;
        }
    }
}
