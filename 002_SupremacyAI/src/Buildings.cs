/*
 * Read-only building types: a design carries an integer ID and an always-online flag, and a
 * building pairs a design with its active state. No constructor checks for null.
 */
namespace Supremacy.Buildings
{
    public class BuildingDesign
    {
        readonly int _designId;
        readonly bool _alwaysOnline;

        public BuildingDesign(int designId, bool alwaysOnline)
        {
            _designId = designId;
            _alwaysOnline = alwaysOnline;
        }

        public int DesignID { get { return _designId; } }

        /// <summary>
        /// The snapshot tests expect a building of such a design to read as active even when it is
        /// built inactive.
        /// </summary>
        public bool AlwaysOnline { get { return _alwaysOnline; } }
    }

    public class Building
    {
        readonly BuildingDesign _buildingDesign;
        readonly bool _isActive;

        public Building(BuildingDesign buildingDesign, bool isActive)
        {
            _buildingDesign = buildingDesign;
            _isActive = isActive;
        }

        public BuildingDesign BuildingDesign { get { return _buildingDesign; } }

        public bool IsActive { get { return _isActive; } }
    }
}
