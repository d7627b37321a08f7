/*
 * xUnit tests for BuildingSnapshot and ColonyStructuresSnapshot over a fixture colony. They check
 * that each change yields a new snapshot linked to its base while earlier snapshots stay
 * unchanged, and that always-online designs stay active. They also check that building equality
 * looks only at the design and that null arguments are refused.
 */
using System;
using System.Linq;
using Supremacy.AI;
using Supremacy.Buildings;
using Supremacy.Economy;
using Supremacy.Game;
using Supremacy.Tech;
using Supremacy.Universe;
using Xunit;

namespace Supremacy.AI.Tests
{
    public class SnapshotTests
    {
        readonly BuildingDesign _shipyard = new BuildingDesign(1, false);
        readonly BuildingDesign _reactor = new BuildingDesign(2, true);
        readonly ProductionFacilityDesign _labs = new ProductionFacilityDesign(20, ProductionCategory.Research);
        readonly Colony _colony = new Colony();

        /// <summary>
        /// xUnit builds a fresh instance for each test, so every test gets its own colony, and the
        /// static GameContext.Current is replaced each time.
        /// </summary>
        public SnapshotTests()
        {
            var techDatabase = new TechDatabase();
            techDatabase.BuildingDesigns.Add(_shipyard);
            techDatabase.BuildingDesigns.Add(_reactor);
            techDatabase.ProductionFacilityDesigns.Add(_labs);
            GameContext.Current = new GameContext(techDatabase);

            // The reactor is added inactive but its design is always online, so snapshots show it
            // as 2+.
            _colony.Buildings.Add(new Building(_shipyard, true));
            _colony.Buildings.Add(new Building(_reactor, false));
            foreach (ProductionCategory category in Enum.GetValues(typeof(ProductionCategory)))
            {
                var design = new ProductionFacilityDesign(10 + (int) category, category);
                techDatabase.ProductionFacilityDesigns.Add(design);
                // Category values 0 to 3 give designs 10 to 13 with counts 3 to 6. Energy is 2,
                // hence design 12 and count 5 in the checks that follow.
                _colony.SetFacilities(design, 3 + (int) category);
            }
        }

        static string Describe(ColonyStructuresSnapshot snapshot)
        {
            // Lists the buildings in order as the design ID plus + for active or - for inactive,
            // for example 1+ 2+.
            return string.Join(" ", snapshot.Buildings.Select(o => o.Design.DesignID + (o.IsActive ? "+" : "-")));
        }

        [Fact]
        public void BuildingSnapshotKeepsDesignAndState()
        {
            var snapshot = new BuildingSnapshot(new Building(_shipyard, true));

            Assert.Same(_shipyard, snapshot.Design);
            Assert.True(snapshot.IsActive);
        }

        [Fact]
        public void ColonySnapshotKeepsBuildingsAndFacilities()
        {
            var snapshot = new ColonyStructuresSnapshot(_colony);

            Assert.Equal("1+ 2+", Describe(snapshot));
            Assert.Equal(12, snapshot.GetFacilityDesign(ProductionCategory.Energy).DesignID);
            Assert.Equal(5, snapshot.GetTotalFacilities(ProductionCategory.Energy));
            // A snapshot taken straight from a colony has no base snapshot.
            Assert.Null(snapshot.BaseSnapshot);
        }

        [Fact]
        public void ChangesGiveNewSnapshotsOverAnUnchangedBase()
        {
            var colony = new ColonyStructuresSnapshot(_colony);
            var added = colony.AddBuilding(_shipyard);
            var deactivated = added.DeactivateBuilding(_shipyard);
            // The first building is the shipyard deactivated in the previous step. It is passed as
            // a BuildingSnapshot rather than as a design.
            var activated = deactivated.ActivateBuilding(deactivated.Buildings.First());
            var removed = activated.RemoveBuilding(_shipyard);
            var labs = removed.SetFacilityDesign(_labs);
            // Branches from added, so the chain built from added must be unaffected.
            var bothActive = added.ActivateBuilding(_shipyard);

            Assert.Equal("1+ 2+", Describe(colony));
            Assert.Equal("1+ 2+ 1-", Describe(added));
            Assert.Equal("1- 2+ 1-", Describe(deactivated));
            Assert.Equal("1+ 2+ 1-", Describe(activated));
            Assert.Equal("1+ 2+ 1+", Describe(bothActive));
            // Each call deactivates only the first active shipyard: 1+ 2+ 1+ becomes 1- 2+ 1+,
            // then 1- 2+ 1-.
            Assert.Equal("1- 2+ 1-", Describe(bothActive.DeactivateBuilding(_shipyard).DeactivateBuilding(_shipyard)));
            // Removing by design drops every shipyard, not just one.
            Assert.Equal("2+", Describe(removed));
            Assert.Equal("2+", Describe(labs));
            Assert.Same(activated, removed.BaseSnapshot);
            Assert.Same(removed, labs.BaseSnapshot);
            Assert.Equal(20, labs.GetFacilityDesign(ProductionCategory.Research).DesignID);
            Assert.Equal(13, removed.GetFacilityDesign(ProductionCategory.Research).DesignID);
            // Research is 3, so the count of 6 stays when only the design changes.
            Assert.Equal(6, labs.GetTotalFacilities(ProductionCategory.Research));
        }

        [Fact]
        public void AlwaysOnlineDesignsStayActive()
        {
            // Deactivating the reactor leaves it active, and the reactor added afterwards is
            // active too.
            var snapshot = new ColonyStructuresSnapshot(_colony).DeactivateBuilding(_reactor).AddBuilding(_reactor);

            Assert.Equal("1+ 2+ 2+", Describe(snapshot));
            Assert.True(new BuildingSnapshot(_reactor, false).IsActive);
        }

        [Fact]
        public void EqualityUsesTheDesignOnly()
        {
            var active = new BuildingSnapshot(_shipyard, true);

            // IsActive is ignored, so two snapshots of one design compare equal and hash alike.
            Assert.Equal(active, new BuildingSnapshot(_shipyard, false));
            Assert.Equal(active.GetHashCode(), new BuildingSnapshot(_shipyard, false).GetHashCode());
            Assert.NotEqual(active, new BuildingSnapshot(_reactor, true));
            Assert.False(active.Equals((object) null));
        }

        [Fact]
        public void NullArgumentsAreRefused()
        {
            var snapshot = new ColonyStructuresSnapshot(_colony);

            Assert.Throws<ArgumentNullException>(() => new BuildingSnapshot((BuildingDesign) null, true));
            Assert.Throws<ArgumentNullException>(() => new BuildingSnapshot((Building) null));
            Assert.Throws<ArgumentNullException>(() => new ColonyStructuresSnapshot(null));
            Assert.Throws<ArgumentNullException>(() => snapshot.ActivateBuilding((BuildingSnapshot) null));
            Assert.Throws<ArgumentNullException>(() => snapshot.DeactivateBuilding((BuildingSnapshot) null));
            Assert.Throws<ArgumentNullException>(() => snapshot.SetFacilityDesign(null));
        }
    }
}
