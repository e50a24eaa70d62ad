/*
 * Products parsed from licence ids; Database is zero and the parse fallback.
 */
namespace CESInstall.Model.Licensing
{
    public enum LicensedProduct
    {
        Database,
        Selector,
        Constructor,
        EcoAudit,
        Synthesizer,
        Exporters,
        UserRecords
    }
}
