/*
 * Supplies a fixed list of 19 sample packages in three groups: 8 under "Basic Engineering and
 * Design", 5 introductory topics and 6 advanced ones. Each read of `Packages` rebuilds the whole
 * list through `CreatePackage`, so no state carries over between reads.
 */
using System.Collections.Generic;
using CESInstall.Model;

namespace CESInstallUI.EduPack.ViewModels
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1649:File name must match first type name", Justification = "uncertain why it was here")]
    internal class MockSelectPackagesViewModel
    {
        /// <summary>
        /// Wraps the package builder so that each entry names only its group and display name.
        /// Entries are selected by default.
        /// </summary>
        private MelrezoPackage CreatePackage(string groupName, string displayName, bool selected = true)
        {
            return new MelrezoPackage.Builder() { DisplayName = displayName, GroupName = groupName, Selected = selected }.Build();
        }

        public IEnumerable<MelrezoPackage> Packages
        {
            get
            {
                // In the basic group, only the first name of each level is selected ("Levels 1",
                // "Levels 2"). Its three alternate-language names are created unselected, which
                // leaves 6 of the 19 packages unselected. Some display names contain an embedded
                // line break.
                return new List<MelrezoPackage>()
                {
                    CreatePackage("Basic Engineering and Design", "Levels 1"),
                    CreatePackage("Basic Engineering and Design", "Niveaux 1", false),
                    CreatePackage("Basic Engineering and Design", "Niveles 1", false),
                    CreatePackage("Basic Engineering and Design", "Ebene 1", false),
                    CreatePackage("Basic Engineering and Design", "Levels 2"),
                    CreatePackage("Basic Engineering and Design", "Niveaux 2", false),
                    CreatePackage("Basic Engineering and Design", "Niveles 2", false),
                    CreatePackage("Basic Engineering and Design", "Ebene 2", false),

                    CreatePackage("Introductory special topics", "Material Science\nand Engineering"),
                    CreatePackage("Introductory special topics", "Architecture\nLevel 2"),
                    CreatePackage("Introductory special topics", "Bioengineering\nLevel 2"),
                    CreatePackage("Introductory special topics", "Sustainability\nLevel 2"),
                    CreatePackage("Introductory special topics", "Elements"),

                    CreatePackage("Advanced", "Standard\nLevel 3"),
                    CreatePackage("Advanced", "Aerospace\nLevel 3"),
                    CreatePackage("Advanced", "Bioengineering\nLevel 3"),
                    CreatePackage("Advanced", "Polymer\nLevel 3"),
                    CreatePackage("Advanced", "Eco Design\nLevel 3"),
                    CreatePackage("Advanced", "Sustainability\nLevel 3"),
                };
            }
        }
    }
}
