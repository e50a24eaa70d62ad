/*
 * Holds a licence key with its perpetual flag, expiry date and organisation, and maps the flag to
 * a RenewalType flags value. Callers can combine the Subscription and Perpetual bits of that value
 * or test for them.
 */
using System;

namespace CESInstall.Model
{
    [Flags]
    public enum RenewalType
    {
        Subscription = 1,
        Perpetual = 1 << 1,
        // Other names for the subscription licence.
        Enrolment = Subscription,
        Enrollment = Subscription,
        /// <summary>
        /// All is 3, which is both bits. Initial equals All, and Enrolment and Enrollment both
        /// equal Subscription, so these names cannot be told apart at run time.
        /// </summary>
        All = Subscription | Perpetual,
        // Before the user chooses, every edition counts.
        Initial = All
    }

    public struct License
    {
        public License(string key, bool isPerpetual, DateTime expiryDate, string organizationName)
        {
            Key = key;
            IsPerpetual = isPerpetual;
            ExpiryDate = expiryDate;
            OrganizationName = organizationName;
        }

        public string Key { get; }
        
        public RenewalType RenewalType
        {
            get
            {
                return IsPerpetual ? RenewalType.Perpetual : RenewalType.Subscription;
            }
        }

        public bool IsPerpetual { get; }

        public DateTime ExpiryDate { get; }

        public string OrganizationName { get; }

        /// <summary>
        /// A perpetual licence never expires, whatever its date. Otherwise ExpiryDate is compared,
        /// exactly as stored, with the current UTC time.
        /// </summary>
        public bool HasExpired => !IsPerpetual && ExpiryDate < DateTime.UtcNow;
    }
}
