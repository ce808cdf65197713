using Xunit;

namespace Divocina.Tests
{
    public class CraftingTests
    {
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

        [Fact]
        public void BearRifleRequirementNamesTheHenryRifle()
        {
            Core core = Game.NewCore();
            core.player.invertory[6] = 1;
            var crafting = new Crafting(core.player, core.tools);

            string output = Game.Play(() => crafting.DoCrafting(), "7", "", "10");

            Assert.Contains("Potrebny predmet: puska Henryovka", output);
            Assert.Contains("Chyba ti predmet puska Henryovka!", output);
        }
    }
}
