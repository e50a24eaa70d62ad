/*
 * One licence entry. Its product is parsed from its id, and its expiry, if it has one, is kept as
 * a date with the time dropped.
 */
using System;

namespace CESInstall.Model.Licensing
{
    public class License : ILicense
    {
        private DateTime? expiry;

        public License(string id, string description, LicenseGroup group, DateTime? expiry)
        {
            Id = id;
            // Enum.Parse is case-sensitive here and also accepts numeric strings. An id it rejects
            // leaves Product at Database, the value TryParse sets on failure.
            if (TryParse(id, out var product))
            {
                Product = product;
            }
            Description = description;
            Group = group;
            // Dropping the time of day makes IsActive count the whole expiry day.
            this.expiry = expiry?.Date;
        }

        private static bool TryParse (string id, out LicensedProduct product)
        {
            try
            {
                product = (LicensedProduct)Enum.Parse(typeof(LicensedProduct), id);
                return true;
            }
            catch (Exception)
            {
                product = LicensedProduct.Database;
                return false;
            }
        }

        public string Id { get; }

        public LicensedProduct Product { get; }

        public string Description { get; }

        public LicenseGroup Group { get; }

        public bool Expires => expiry != null;

        /// <summary>
        /// Gives default(DateTime) when there is no expiry, so check Expires first.
        /// </summary>
        public DateTime Expiry => expiry ?? default;

        public bool IsActive()
        {
            if (Expires)
            {
                // The check includes the expiry day: a licence expiring on day D stays active
                // until the UTC date passes D.
                return Expiry >= DateTime.UtcNow.Date;
            }

            return true;
        }
    }
}
