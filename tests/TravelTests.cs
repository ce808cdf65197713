/*
 * Runs the trips to town and back, and the encounters on the way, either from the cabin menu or by
 * calling Traveling.CheckRandomEvents directly. The scripted dice decide whether an event happens,
 * which one it is and how it ends, and each test scripts exactly the rolls its path makes. Results
 * are read from food, health, exp and the printed text.
 */
using Xunit;

namespace Divocina.Tests
{
    public class TravelTests
    {
        [Fact]
        public void WalkToTownAndBack()
        {
            // no event there (100) or back (100)
            Core core = Game.NewCore(100, 100);

            // The walk there and back costs 6 food in all, 9 down to 3.
            string output = Game.Play(core.LocationCabin, "3", "1", "", "", "5", "", "9");

            Assert.Contains("Uspesne si dorazil do mestecka.", output);
            Assert.Contains("Si v dedine, u obchodnika", output);
            Assert.Equal((3, 7), (core.player.food, core.player.exp));
        }

        [Fact]
        public void BoatTripHasNoEvents()
        {
            // the only roll is the trip home (100)
            Core core = Game.NewCore(100);
            // Slot 13 holds the boat, which replaces the walk and its event roll; the trip costs 3
            // food, 9 down to 6.
            core.player.invertory[13] = 1;

            Game.Play(core.LocationCabin, "3", "2", "", "5", "", "9");

            Assert.Equal(6, core.player.food);
        }

        [Fact]
        public void NotEnoughFoodForTheWalk()
        {
            Core core = Game.NewCore();
            // With 5 food the walk is refused before any roll, so no dice are scripted and food
            // stays at 5.
            core.player.food = 5;

            string output = Game.Play(core.LocationCabin, "3", "1", "", "9");

            Assert.Contains("Nemas dostatok zasob na cestu az do mesta!", output);
            Assert.Equal(5, core.player.food);
        }

        [Fact]
        public void RobberyOnTheWalkBelowZeroFoodEndsTheGameByHunger()
        {
            // event (1), strangers (1), hostile (1)
            Core core = Game.NewCore(1, 1, 1);
            // 7 food minus the walk and the robbery ends at -4, and food below zero ends the game
            // before a 9 could be read.
            core.player.food = 7;

            string output = Game.Play(core.LocationCabin, "3", "1", "", "", "");

            Assert.Equal(-4, core.player.food);
            Assert.Contains("Vyhladovany si skonal uprostred hor!", output);
        }

        /// <summary>
        /// Each row gives the dice (event, kind of encounter, outcome roll), an inventory slot to
        /// fill or -1 for none, and the starting health. Friendly strangers raise health only to
        /// healthMax: 12 ends at 15.
        /// </summary>
        [Theory]
        // hostile strangers respect the trapper's clothing
        [InlineData(new[] { 1, 2, 50 }, 16, 15, 9, 15, 1)]
        // friendly strangers feed and heal up to healthMax
        [InlineData(new[] { 1, 1, 51 }, -1, 12, 14, 15, 1)]
        // friendly Indians admire the Indian clothing
        [InlineData(new[] { 1, 3, 50 }, 15, 15, 14, 15, 11)]
        // hostile Indians rob a player without it
        [InlineData(new[] { 1, 4, 51 }, -1, 15, 5, 13, 1)]
        // hostile Indians let a player in it go
        [InlineData(new[] { 1, 4, 51 }, 15, 15, 9, 15, 1)]
        public void EventsOnTheWay(int[] dice, int item, int health, int foodAfter, int healthAfter, int exp)
        {
            Core core = Game.NewCore(dice);
            // A row with -1 leaves the inventory as a fresh player has it.
            if (item > 0) core.player.invertory[item] = 1;
            core.player.health = health;
            var traveling = new Traveling(core.player, core.tools);

            Game.Play(() => traveling.CheckRandomEvents(), "");

            Player p = core.player;
            Assert.Equal((foodAfter, healthAfter, exp), (p.food, p.health, p.exp));
        }

        [Fact]
        public void PlayersDuelShotIsSetAgainstTheGunmansEvade()
        {
            // event (1), duel (5), Divoky Bill (1, evade 3), his shot misses (1), player's shot 6
            Core core = Game.NewCore(1, 5, 1, 1, 6);
            var traveling = new Traveling(core.player, core.tools);

            string output = Game.Play(() => traveling.CheckRandomEvents(), "", "");

            // shooting 1 + 6 + Colt SAA 2 = 9 against 3 + 6 = 9 misses
            Assert.Contains("Tvoj utok: 9, proti obrane: 9", output);
            // The missed shot still gives one point of shooting exp.
            Assert.Equal(1, core.player.expShooting);
        }

        [Fact]
        public void GunmanHitsAPlayerWithoutAColt()
        {
            // event (1), duel (6), Divoky Bill (1), his shot 4 + 6 beats 1 + 6
            Core core = Game.NewCore(1, 6, 1, 6);
            // Emptying slot 2 leaves no Colt, so the gunman's hit costs 5 health (15 to 10) and
            // gives one evade exp.
            core.player.invertory[2] = 0;
            var traveling = new Traveling(core.player, core.tools);

            string output = Game.Play(() => traveling.CheckRandomEvents(), "", "");

            Assert.Contains("Nemas ziaden kolt, s ktorym by si mohol strielat!", output);
            Player p = core.player;
            Assert.Equal((10, 1, 3), (p.health, p.expEvade, p.exp));
        }
    }
}
