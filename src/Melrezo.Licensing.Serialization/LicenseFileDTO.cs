namespace Melrezo.Licensing.Serialization
{
	/// <summary>
	/// A license file.
	/// </summary>
	public class LicenseFileDTO
	{
		/// <summary>
		/// The contents of the license file that have been signed
		/// </summary>
		public LicensesDTO Content { get; set; }

		/// <summary>
		/// Signature of the content of the license file
		/// </summary>
		public byte[] Signature { get; set; }
	}
}
