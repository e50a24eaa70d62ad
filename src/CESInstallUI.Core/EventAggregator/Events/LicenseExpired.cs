/*
 * Event payload carrying the date a license expired, for publishing to subscribers.
 */
using System;
namespace CESInstallUI.Core.EventAggregator.Events
{
    public class LicenseExpired
    {
        public DateTime ExpiryDate { get; }

        public LicenseExpired(DateTime expiryDate)
        {
            ExpiryDate = expiryDate;
        }
    }
}
