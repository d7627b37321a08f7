/*
 * Records the buildings and production facilities of a colony as read-only values, so that changes
 * can be tried out without touching the colony. A root ColonyStructuresSnapshot is read from a
 * colony. Each add, remove, activate, deactivate or facility change builds a new snapshot that
 * points back to the one it came from through BaseSnapshot, and the older snapshot stays as it
 * was. Buildings and facilities are kept as design IDs, which are looked up in the current game
 * context's tech database whenever a design is read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Supremacy.Annotations;
using Supremacy.Buildings;
using Supremacy.Economy;
using Supremacy.Tech;
using Supremacy.Universe;
using Supremacy.Utility;

namespace Supremacy.AI
{
    /// <summary>
    /// Provides an immutable snapshot of the state of a <see cref="Building"/>
    /// at a specific point in time.
    /// </summary>
    [ImmutableObject(true)]
    public sealed class BuildingSnapshot : IEquatable<BuildingSnapshot>
    {
        /// <summary>
        /// Only this ID takes part in equality and hashing, so two snapshots of the same design are
        /// equal even when one is active and the other is not.
        /// </summary>
        readonly int _buildingDesignId;
        readonly bool _isActive;

        public BuildingSnapshot([NotNull] BuildingDesign design, bool isActive)
        {
            if (design == null)
                throw new ArgumentNullException("design");

            _buildingDesignId = design.DesignID;
            // An always-online design is stored as active whatever isActive says, so a deactivate
            // step cannot switch it off.
            _isActive = isActive || design.AlwaysOnline;
        }

        public BuildingSnapshot([NotNull] Building building)
        {
            if (building == null)
                throw new ArgumentNullException("building");

            _buildingDesignId = building.BuildingDesign.DesignID;
            _isActive = building.IsActive || building.BuildingDesign.AlwaysOnline;
        }

        public BuildingDesign Design
        {
            // Resolved through Game.GameContext.Current on each read, so the result depends on
            // which game context is current at that moment.
            get { return Game.GameContext.Current.TechDatabase.BuildingDesigns[_buildingDesignId]; }
        }

        public bool IsActive { get { return _isActive; } }

        public override bool Equals(object obj)
        {
            if (!(obj is BuildingSnapshot))
                return false;

            return Equals((BuildingSnapshot)obj);
        }

        public override int GetHashCode()
        {
            return _buildingDesignId;
        }

        #region IEquatable<BuildingSnapshot> Members

        public bool Equals(BuildingSnapshot other)
        {
            return other != null && other._buildingDesignId == _buildingDesignId;
        }

        #endregion
    }

    /// <summary>
    /// Provides an immutable snapshot of the state of a <see cref="ColonyStructures"/> instance
    /// at a specific point in time.
    /// </summary>
    [ImmutableObject(true)]
    public sealed class ColonyStructuresSnapshot
    {
        /// <summary>
        /// This is null for a snapshot read from a colony and set for every snapshot made by a
        /// change method, so following it leads back to the colony snapshot.
        /// </summary>
        readonly ColonyStructuresSnapshot _baseSnapshot;
        readonly BuildingSnapshot[] _buildings;
        readonly int[] _facilityDesignIds;
        /// <summary>
        /// This is shared by reference with derived snapshots, while the facility design IDs are
        /// cloned, so no change method alters a facility count.
        /// </summary>
        readonly byte[] _totalFacilities;

        public ColonyStructuresSnapshot([NotNull] Colony colony)
        {
            if (colony == null)
                throw new ArgumentNullException("colony");

            _baseSnapshot = null;
            _buildings = (from o in colony.Buildings
                          select new BuildingSnapshot(o)).ToArray();

            // Both arrays are sized to the number of ProductionCategory values and indexed by the
            // cast category value, so that value serves as a direct slot number.
            _facilityDesignIds = new int[EnumHelper.GetValues<ProductionCategory>().Length];
            _totalFacilities = new byte[_facilityDesignIds.Length];
            foreach (ProductionCategory facility in EnumHelper.GetValues<ProductionCategory>())
            {
                _facilityDesignIds[(int) facility] =
                    colony.GetFacilityType(facility).DesignID;

                // Each count is narrowed to a byte, so this array holds values from 0 to 255.
                _totalFacilities[(int) facility] =
                    (byte) colony.GetTotalFacilities(facility);
            }
        }

        private ColonyStructuresSnapshot([NotNull] ColonyStructuresSnapshot baseSnapshot,
            [CanBeNull] IEnumerable<BuildingSnapshot> buildings)
        {
            if (baseSnapshot == null)
                throw new ArgumentNullException("baseSnapshot");

            _baseSnapshot = baseSnapshot;
            // A null sequence gives a snapshot with no buildings. ToArray copies the buildings, so
            // later changes to the caller's list do not reach this snapshot.
            _buildings = (buildings ?? Enumerable.Empty<BuildingSnapshot>()).ToArray();
            _facilityDesignIds = (int[])baseSnapshot._facilityDesignIds.Clone();
            _totalFacilities = baseSnapshot._totalFacilities;
        }

        public ColonyStructuresSnapshot BaseSnapshot
        {
            get { return _baseSnapshot; }
        }

        public IEnumerable<BuildingSnapshot> Buildings
        {
            get { return _buildings; }
        }

        public ColonyStructuresSnapshot ActivateBuilding([NotNull] BuildingDesign buildingDesign)
        {
            List<BuildingSnapshot> buildings = _buildings.ToList();
            // Only the first inactive building with this design is replaced; if none matches, the
            // new snapshot holds the same buildings.
            int idx = buildings.FindIndex(o => o.Design == buildingDesign && !o.IsActive);
            if (idx >= 0)
                buildings[idx] = new BuildingSnapshot(buildingDesign, true);
            return new ColonyStructuresSnapshot(this, buildings);
        }

        /// <summary>
        /// This works by design, not by identity: it activates the first inactive building whose
        /// design matches, which may not be the instance passed in.
        /// </summary>
        public ColonyStructuresSnapshot ActivateBuilding([NotNull] BuildingSnapshot building)
        {
            if (building == null)
                throw new ArgumentNullException("building");
            return ActivateBuilding(building.Design);
        }

        public ColonyStructuresSnapshot AddBuilding([NotNull] BuildingDesign buildingDesign)
        {
            // Empty().DefaultIfEmpty(x) is a one-element sequence holding x, so the new building
            // is appended at the end. It starts active only when its design is always online.
            return new ColonyStructuresSnapshot(this,
                _buildings.Concat(
                Enumerable.Empty<BuildingSnapshot>()
                .DefaultIfEmpty(
                    new BuildingSnapshot(
                        buildingDesign,
                        buildingDesign.AlwaysOnline))));
        }

        public ColonyStructuresSnapshot DeactivateBuilding([NotNull] BuildingDesign buildingDesign)
        {
            List<BuildingSnapshot> buildings = _buildings.ToList();
            // Only the first active building with this design is replaced; if none matches, the
            // new snapshot holds the same buildings.
            int idx = buildings.FindIndex(o => o.Design == buildingDesign && o.IsActive);
            if (idx >= 0)
                buildings[idx] = new BuildingSnapshot(buildingDesign, false);
            return new ColonyStructuresSnapshot(this, buildings);
        }

        /// <summary>
        /// Like ActivateBuilding, this matches by design and deactivates the first active building
        /// of that design, not the given instance.
        /// </summary>
        public ColonyStructuresSnapshot DeactivateBuilding([NotNull] BuildingSnapshot building)
        {
            if (building == null)
                throw new ArgumentNullException("building");
            return DeactivateBuilding(building.Design);
        }

        public ProductionFacilityDesign GetFacilityDesign(ProductionCategory category)
        {
            // The stored ID of the category's facility design is resolved against the current tech
            // database on each call.
            return Game.GameContext.Current.TechDatabase.ProductionFacilityDesigns[_facilityDesignIds[(int) category]];
        }

        public int GetTotalFacilities(ProductionCategory category)
        {
            return _totalFacilities[(int) category];
        }

        public ColonyStructuresSnapshot RemoveBuilding([NotNull] BuildingDesign buildingDesign)
        {
            // Every building of the given design is dropped, not just one. For example, three
            // buildings of that design leave none.
            return new ColonyStructuresSnapshot
                        (this,
                         _buildings.Where(o => o.Design != buildingDesign).ToArray());
        }

        public ColonyStructuresSnapshot SetFacilityDesign([NotNull] ProductionFacilityDesign design)
        {
            if (design == null) throw new ArgumentNullException("design");

            // The derived snapshot starts with this snapshot's buildings and a clone of its
            // facility IDs, so only the category of the given design changes.
            var snapshot = new ColonyStructuresSnapshot(this, _buildings);
            // The clone made by the constructor lets this write leave the base snapshot's facility
            // designs unchanged; the derived snapshot keeps the base snapshot's buildings.
            snapshot._facilityDesignIds[(int)design.Category] = design.DesignID;

            return snapshot;
        }
    }
}
