namespace CESInstall.Model.Licensing
{
    /// <summary>
    /// Enum order sets the grouping order used by ActiveLicenses.
    /// </summary>
    public enum LicenseGroup
    {
        MainEdition,
        Software,
        SoftwareAddOns,
        DataAddOns,
        Databases
    }
}
