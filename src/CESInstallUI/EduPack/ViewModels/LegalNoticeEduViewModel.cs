/*
 * Gives EduPack its own legal-notice page type with no added behaviour.
 */
using CESInstallUI.Core.ViewModels;

namespace CESInstallUI.EduPack.ViewModels
{
    public class LegalNoticeEduViewModel : LegalNoticeViewModel
    {
    }
}
