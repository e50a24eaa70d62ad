/*
 * Holds the signed license payload: the holder's identity fields, a sector serialized by name
 * through Json.NET, and a list of licenses. Value equality compares every scalar field plus the
 * licenses sorted by Id, so reordering licenses with distinct Ids does not change the result. The
 * hash code leaves the list out, which keeps equal objects hashing alike. ToString renders one
 * header line and then one indented line per license.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Melrezo.Licensing.Serialization
{
	public class LicensesDTO
	{
		public string Organization { get; set; }
		public string Username { get; set; }
		public string RegistrationId { get; set;}
		public string CustomerId { get; set; }
		public bool? DisconnectedEnvironment { get; set; }
		/// <summary>
		/// Written and read as the member name rather than its number.
		/// </summary>
		[JsonConverter(typeof(StringEnumConverter))]
		public Sector Sector { get; set; }
		public List<LicenseDTO> Licenses { get; set; }

		protected bool Equals(LicensesDTO other)
		{
			if (other == null)
			{
				return false;
			}
			if (ReferenceEquals(this, other))
			{
				return true;
			}

			// Sorting both lists by Id before SequenceEqual lets licenses appear in any order;
			// paired elements are then compared with LicenseDTO's default equality.
			return Licenses.OrderBy(l => l.Id).SequenceEqual(other.Licenses.OrderBy(l => l.Id)) && string.Equals(Organization, other.Organization) &&
			       string.Equals(Username, other.Username)
				   && string.Equals(RegistrationId, other.RegistrationId)
				   && string.Equals(CustomerId, other.CustomerId)
			       && DisconnectedEnvironment == other.DisconnectedEnvironment && Sector == other.Sector;
		}

		public override bool Equals(object obj)
		{
			if (obj == null) return false;
			if (ReferenceEquals(this, obj)) return true;
			// An exact type match keeps a subclass instance from equaling a base instance.
			if (obj.GetType() != this.GetType()) return false;
			return Equals((LicensesDTO)obj);
		}

		public override int GetHashCode()
		{
		    // Overflow from the repeated multiplications by 397 wraps around instead of throwing.
		    unchecked
		    {
                var hashCode = Organization != null ? Organization.GetHashCode() : 0;
                hashCode = (hashCode * 397) ^ (Username != null ? Username.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (RegistrationId != null ? RegistrationId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (CustomerId != null ? CustomerId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ this.DisconnectedEnvironment.GetHashCode();
			    hashCode = (hashCode * 397) ^ (int) this.Sector;
                return hashCode;
			}
		}

		public override string ToString()
		{
			StringBuilder stringbuilder = new StringBuilder();

			stringbuilder.AppendLine(string.Format("{0}: {1}, {2}: {3}, {4}: {5}, {6}: {7}, {8}: {9}", 
				nameof(this.Organization), this.Organization,
				nameof(this.CustomerId), this.CustomerId,
				nameof(this.Username), this.Username, 
				nameof(this.RegistrationId), this.RegistrationId,
				nameof(this.Sector), this.Sector));
			stringbuilder.AppendLine("**Licenses**");
			// Each license is rendered with its own ToString, indented by two spaces.
			foreach (var license in this.Licenses)
			{
				stringbuilder.AppendLine(string.Format("  {0}", license));
			}

			return stringbuilder.ToString();

		}
	}
}
