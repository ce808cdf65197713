/*
 * Exercises Crafting through the cabin menu and directly on a Crafting built from a fresh core's
 * player and tools. It covers the fur count and payment, the quality roll bands, and work spread
 * over several visits. The scripted dice fix the quality roll, so each test lists exactly the
 * rolls its path makes. SubstractFurs, TestQuality and DoCrafting run inside Game.Play because
 * they print and may wait for a line.
 */
using Xunit;

namespace Divocina.Tests
{
    public class CraftingTests
    {
        [Fact]
        public void WorkshopMakesAnItemOverTwoVisits()
        {
            // quality roll 50
            Core core = Game.NewCore(50);
            Player p = core.player;
            // Slot 8 holds the material the recipe asks for. 20 food covers the work at one food
            // per point: 20 minus 5 minus 7 leaves 8.
            p.invertory[8] = 1;
            p.food = 20;

            // Menu 7 opens the workshop; the work prompt accepts only 1 to 12, so the first visit
            // puts in 5 and the second adds the remaining 7.
            string output = Game.Play(core.LocationCabin, "7",
                "2", "", "a", "", "0", "5", "",     // trapper clothing: cloth and 8 furs, not 0 but 5 work
                "2", "7", "",                       // the other 7 work
                "10", "9");

            Assert.Contains("Potrebny predmet: rolka latky", output);
            Assert.Contains("Vsetky podmienky su splnene!", output);
            Assert.Contains("minies? (1-12)", output);
            Assert.Contains("Na vyrobe tohto predmetu si uz pracoval.", output);
            Assert.Equal((0, 1, 0), (p.invertory[8], p.fursMedium, p.fursBig));
            // craftingTimes is indexed from 0, so menu item 2 keeps its progress in index 1; the
            // finished item lands in slot 16.
            Assert.Equal((1, 99, 2, 8), (p.invertory[16], p.craftingTimes[1], p.playerLevel, p.food));
        }

        [Fact]
        public void BearRifleRequirementNamesTheHenryRifle()
        {
            Core core = Game.NewCore();
            // Slot 6 is not the item the recipe needs, so the workshop names the Henry rifle as
            // missing.
            core.player.invertory[6] = 1;
            var crafting = new Crafting(core.player, core.tools);

            // 7 shows the recipe, the empty line passes the refusal and 10 leaves the workshop.
            string output = Game.Play(() => crafting.DoCrafting(), "7", "", "10");

            Assert.Contains("Potrebny predmet: puska Henryovka", output);
            Assert.Contains("Chyba ti predmet puska Henryovka!", output);
        }

        [Fact]
        public void FursCountInSmallUnits()
        {
            Core core = Game.NewCore();
            core.player.fursSmall = 1;
            var crafting = new Crafting(core.player, core.tools);

            // 1 + 4 + 8
            Assert.True(crafting.CheckFursCount(13));
            Assert.False(crafting.CheckFursCount(14));
        }

        [Fact]
        public void SmallAndMediumFursPayWithoutGoingBelowZero()
        {
            Core core = Game.NewCore();
            core.player.fursSmall = 1;
            core.player.fursMedium = 3;
            var crafting = new Crafting(core.player, core.tools);

            // the boots need 6
            Game.Play(() => crafting.SubstractFurs(6), "");

            Assert.Equal((1, 1, 1), (core.player.fursSmall, core.player.fursMedium, core.player.fursBig));
        }

        /// <summary>
        /// Each row gives the furs held, the amount in small units (1, 4 and 8 per small, medium
        /// and big fur) and the furs expected to be left afterwards.
        /// </summary>
        [Theory]
        // small furs alone
        [InlineData(3, 0, 0, 3, 0, 0, 0)]
        // small and medium furs
        [InlineData(2, 3, 0, 6, 0, 2, 0)]
        // small furs standing in for missing medium furs
        [InlineData(5, 1, 0, 8, 1, 0, 0)]
        // below 8 a big fur is used whole
        [InlineData(1, 1, 1, 6, 1, 1, 0)]
        // a big fur and the remainder in small furs
        [InlineData(2, 0, 1, 10, 0, 0, 0)]
        // big furs alone: one more big fur in place of a missing medium one
        [InlineData(0, 0, 2, 10, 0, 0, 0)]
        public void SubstractFursBranches(int small, int medium, int big, int amount, int smallAfter, int mediumAfter, int bigAfter)
        {
            Core core = Game.NewCore();
            Player p = core.player;
            (p.fursSmall, p.fursMedium, p.fursBig) = (small, medium, big);
            var crafting = new Crafting(p, core.tools);

            // The single empty line answers the pause that SubstractFurs waits for.
            Game.Play(() => crafting.SubstractFurs(amount), "");

            Assert.Equal((smallAfter, mediumAfter, bigAfter), (p.fursSmall, p.fursMedium, p.fursBig));
        }

        /// <summary>
        /// With crafting 1, rolls up to 10 make a special item worth 10 exp and rolls above 80
        /// fail; above 90 a failure also costs 2 health (15 to 13). Crafting rises to 2 in every
        /// band.
        /// </summary>
        [Theory]
        // crafting 1: special up to 10, fail above 80, fail with injury above 90
        [InlineData(10, true, 10, 15)]
        [InlineData(80, true, 0, 15)]
        [InlineData(90, false, 0, 15)]
        [InlineData(91, false, 0, 13)]
        public void QualityBands(int roll, bool made, int exp, int health)
        {
            Core core = Game.NewCore(roll);
            var crafting = new Crafting(core.player, core.tools);

            // No input lines are given, so no band may wait for a line.
            Game.Play(() => Assert.Equal(made, crafting.TestQuality(0)));

            Player p = core.player;
            Assert.Equal((exp, health, 2), (p.exp, p.health, p.crafting));
        }

        [Fact]
        public void FailedItemLosesOnePointOfWork()
        {
            // the totem's last point of work, quality roll 85 fails
            Core core = Game.NewCore(85);
            // After the failed roll the counter is still 5, so the point of work costs food (9 to
            // 8) but adds no progress and slot 17 stays empty.
            core.player.craftingTimes[2] = 5;
            var crafting = new Crafting(core.player, core.tools);

            // 3 picks the totem, 1 is the work put in, the empty line passes the result and 10
            // leaves.
            Game.Play(() => crafting.DoCrafting(), "3", "1", "", "10");

            Assert.Equal((5, 0, 8), (core.player.craftingTimes[2], core.player.invertory[17], core.player.food));
        }
    }
}
