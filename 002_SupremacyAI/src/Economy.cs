/*
 * Production categories and facility designs, where each design ties its integer ID to exactly one
 * category.
 */
namespace Supremacy.Economy
{
    /// <summary>
    /// A colony's production categories, valued from zero without gaps.
    /// </summary>
    public enum ProductionCategory
    {
        /// <summary>
        /// Colony sizes its per-category arrays by the member count and indexes them by value, so a
        /// member valued past the count would index beyond the arrays' end.
        /// </summary>
        Food,
        Industry,
        Energy,
        Research
    }

    public class ProductionFacilityDesign
    {
        readonly int _designId;
        readonly ProductionCategory _category;

        public ProductionFacilityDesign(int designId, ProductionCategory category)
        {
            _designId = designId;
            _category = category;
        }

        public int DesignID { get { return _designId; } }

        public ProductionCategory Category { get { return _category; } }
    }
}
