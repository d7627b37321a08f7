/*
 * A colony holds a mutable building list and, for each production category, one facility design
 * and a facility count. The designs and counts are stored in parallel arrays indexed by the
 * category's integer value.
 */
using System.Collections.Generic;
using Supremacy.Buildings;
using Supremacy.Economy;
using Supremacy.Utility;

namespace Supremacy.Universe
{
    public class Colony
    {
        readonly List<Building> _buildings = new List<Building>();
        /// <summary>
        /// Sized by the number of categories. A category that was never set reads as a null design
        /// and a count of zero.
        /// </summary>
        readonly ProductionFacilityDesign[] _facilityTypes =
            new ProductionFacilityDesign[EnumHelper.GetValues<ProductionCategory>().Length];
        readonly int[] _totalFacilities = new int[EnumHelper.GetValues<ProductionCategory>().Length];

        public IList<Building> Buildings { get { return _buildings; } }

        public ProductionFacilityDesign GetFacilityType(ProductionCategory category)
        {
            return _facilityTypes[(int) category];
        }

        public int GetTotalFacilities(ProductionCategory category)
        {
            return _totalFacilities[(int) category];
        }

        /// <summary>
        /// Sets the facility design of the design's category and how many of them the colony has.
        /// </summary>
        public void SetFacilities(ProductionFacilityDesign design, int total)
        {
            // A null design throws on reading its category. Calling again for the same category
            // overwrites both the design and the count.
            _facilityTypes[(int) design.Category] = design;
            _totalFacilities[(int) design.Category] = total;
        }
    }
}
