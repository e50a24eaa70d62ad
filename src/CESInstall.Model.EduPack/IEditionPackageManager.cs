/*
 * Extends the package manager contract with editions: callers set editions, read them by renewal
 * type, and select one, which is announced through EditionSelected.
 */
using System.Collections.Generic;
using CESInstall.Model.EduPack.MyMelrezo;

namespace CESInstall.Model.EduPack
{
    public interface IEditionPackageManager : IPackageManager
    {
        LicensedEdition SelectedEdition { get; set; }

        event System.EventHandler EditionSelected;

        IList<LicensedEdition> LicensedEditions(RenewalType renewalType = RenewalType.All);

        void SetEditions(List<Edition> editions);

        bool IsMixedPerpetualAndEnrolment { get; }
    }
}
