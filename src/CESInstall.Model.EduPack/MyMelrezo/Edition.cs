/*
 * Immutable record of an edition: a required name, a perpetual-schedule flag, an aggregation flag
 * defaulting to false, and the license ids of its packages.
 */
using System;
using System.Collections.Generic;

namespace CESInstall.Model.EduPack.MyMelrezo
{
    public class Edition
    {
        public Edition(string name, bool isSchedulePerpetual, List<EditionPackage> packages, bool isAggregation = false)
        {
            // An empty name is rejected too, and both cases throw ArgumentNullException.
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException(nameof(name));
            }

            Name = name;
            IsSchedulePerpetual = isSchedulePerpetual;
            // The caller's list is stored as given, so later changes to that list show through
            // Packages.
            Packages = packages;
            IsAggregation = isAggregation;
        }

        public string Name { get; }

        public bool IsSchedulePerpetual { get; }

        public bool IsAggregation { get; }

        public List<EditionPackage> Packages { get; }
    }
}
