namespace Melrezo.Licensing.Serialization
{
	/// <summary>
	/// NOTE: Explicitly changed to int since the C++ bindings have problems with Int64 enums
	/// </summary>
	public enum LicenseGroup
    {
        /// <summary>
        /// Values are implicit from 0 in declaration order, so reordering changes stored numbers.
        /// </summary>
        MainEdition,
        Software,
		SoftwareAddOns,
        DataAddOns,
        Databases
    }
}
