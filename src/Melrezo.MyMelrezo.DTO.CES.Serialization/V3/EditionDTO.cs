/*
 * Describes an edition by name, a perpetual-schedule flag and its package list.
 */
using System.Collections.Generic;

namespace Melrezo.MyMelrezo.DTO.CES.Serialization.V3
{
    public class EditionDTO
    {
        public string Name { get; set; }
        public bool IsSchedulePerpetual { get; set; }
        public List<EditionPackageDTO> Packages { get; set; }
    }
}
