/*
 * Keeps building designs and production-facility designs in two keyed collections that index each
 * design by its design ID, so designs are added and looked up by integer ID.
 */
using System;
using System.Collections.ObjectModel;
using Supremacy.Buildings;
using Supremacy.Economy;

namespace Supremacy.Tech
{
    /// <summary>
    /// Designs indexed by their design ID.
    /// </summary>
    public sealed class DesignCollection<TDesign> : KeyedCollection<int, TDesign>
    {
        readonly Func<TDesign, int> _getDesignId;

        public DesignCollection(Func<TDesign, int> getDesignId)
        {
            _getDesignId = getDesignId;
        }

        protected override int GetKeyForItem(TDesign item)
        {
            // KeyedCollection calls this on every add, so adding a design whose ID is already
            // present throws ArgumentException. A null delegate would throw NullReferenceException
            // here.
            return _getDesignId(item);
        }
    }

    public class TechDatabase
    {
        readonly DesignCollection<BuildingDesign> _buildingDesigns =
            new DesignCollection<BuildingDesign>(o => o.DesignID);
        readonly DesignCollection<ProductionFacilityDesign> _productionFacilityDesigns =
            new DesignCollection<ProductionFacilityDesign>(o => o.DesignID);

        public DesignCollection<BuildingDesign> BuildingDesigns
        {
            get { return _buildingDesigns; }
        }

        public DesignCollection<ProductionFacilityDesign> ProductionFacilityDesigns
        {
            get { return _productionFacilityDesigns; }
        }
    }
}
