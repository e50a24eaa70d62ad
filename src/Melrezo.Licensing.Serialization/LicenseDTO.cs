/*
 * Holds one licence of a licence file with value equality: instances are equal when Id,
 * Description, Group and Expiry all match, and the hash code mixes those same four fields.
 */
using System;

namespace Melrezo.Licensing.Serialization
{
	/// <summary>
	/// One licence of a licence file; Group is stored as its number.
	/// </summary>
	public class LicenseDTO
	{
		public string Id { get; set; }
		public string Description { get; set; }
		public LicenseGroup Group { get; set; }
		public DateTime? Expiry { get; set; }

		protected bool Equals(LicenseDTO other)
		{
			if (other == null)
			{
				return false;
			}
			if (ReferenceEquals(this, other))
			{
				return true;
			}

			return string.Equals(Id, other.Id) && string.Equals(Description, other.Description)
			       && Group == other.Group && Expiry == other.Expiry;
		}

		public override bool Equals(object obj)
		{
			if (obj == null) return false;
			if (ReferenceEquals(this, obj)) return true;
			// Because of this exact-type test, an instance of a derived class never equals a plain
			// LicenseDTO, even when all four values are the same.
			if (obj.GetType() != this.GetType()) return false;
			return Equals((LicenseDTO)obj);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				var hashCode = Id != null ? Id.GetHashCode() : 0;
				hashCode = (hashCode * 397) ^ (Description != null ? Description.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (int) this.Group;
				hashCode = (hashCode * 397) ^ this.Expiry.GetHashCode();
				return hashCode;
			}
		}

		/// <summary>
		/// With Description and Expiry null this gives, for example, "Id: A, Description: , Group:
		/// Software, Expiry: ", since string.Format writes null as empty text.
		/// </summary>
		public override string ToString()
		{
			return string.Format("{0}: {1}, {2}: {3}, {4}: {5}, {6}: {7}",
				nameof(this.Id), this.Id,
				nameof(this.Description), this.Description,
				nameof(this.Group), this.Group,
				nameof(this.Expiry), this.Expiry);
		}
	}
}
