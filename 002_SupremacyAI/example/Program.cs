/*
 * Builds a small colony, registers its designs in a tech database and makes that database current
 * through GameContext, then prints a ColonyStructuresSnapshot after each successive change. Each
 * change returns a new snapshot. That snapshot is reassigned so the next step builds on it, and
 * the last result is printed without being kept.
 */
using System;
using Supremacy.AI;
using Supremacy.Buildings;
using Supremacy.Economy;
using Supremacy.Game;
using Supremacy.Tech;
using Supremacy.Universe;
using Supremacy.Utility;

namespace Supremacy.AI.Example
{
    static class Program
    {
        static void Main()
        {
            var techDatabase = new TechDatabase();
            // The shipyard's building is added inactive. The reactor's design is always online, so
            // the snapshot tests expect it to show as active even though it is added inactive.
            var shipyard = new BuildingDesign(1, false);
            var reactor = new BuildingDesign(2, true);
            techDatabase.BuildingDesigns.Add(shipyard);
            techDatabase.BuildingDesigns.Add(reactor);
            GameContext.Current = new GameContext(techDatabase);

            var colony = new Colony();
            colony.Buildings.Add(new Building(shipyard, false));
            colony.Buildings.Add(new Building(reactor, false));
            foreach (ProductionCategory category in EnumHelper.GetValues<ProductionCategory>())
            {
                // Category values 0 to 3 give facility designs 10 to 13 with counts 3 to 6. These
                // IDs stay clear of 20, since a duplicate ID in the collection throws.
                var design = new ProductionFacilityDesign(10 + (int) category, category);
                techDatabase.ProductionFacilityDesigns.Add(design);
                colony.SetFacilities(design, 3 + (int) category);
            }
            var advancedLabs = new ProductionFacilityDesign(20, ProductionCategory.Research);
            techDatabase.ProductionFacilityDesigns.Add(advancedLabs);

            var snapshot = new ColonyStructuresSnapshot(colony);
            Print("Colony", snapshot);
            // Per the snapshot tests, adding appends an inactive shipyard and deactivating the
            // always-online reactor changes nothing. Removing drops every shipyard, which leaves
            // only building 2.
            Print("AddBuilding(1)", snapshot = snapshot.AddBuilding(shipyard));
            Print("ActivateBuilding(1)", snapshot = snapshot.ActivateBuilding(shipyard));
            Print("DeactivateBuilding(2)", snapshot = snapshot.DeactivateBuilding(reactor));
            Print("RemoveBuilding(1)", snapshot = snapshot.RemoveBuilding(shipyard));
            Print("SetFacilityDesign(20)", snapshot.SetFacilityDesign(advancedLabs));
        }

        static void Print(string title, ColonyStructuresSnapshot snapshot)
        {
            Console.WriteLine(title);
            foreach (BuildingSnapshot building in snapshot.Buildings)
                Console.WriteLine("  building {0}, active: {1}", building.Design.DesignID, building.IsActive);
            foreach (ProductionCategory category in EnumHelper.GetValues<ProductionCategory>())
            {
                Console.WriteLine("  {0}: facility design {1}, count {2}", category,
                                  snapshot.GetFacilityDesign(category).DesignID,
                                  snapshot.GetTotalFacilities(category));
            }
        }
    }
}
