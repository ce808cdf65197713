using Xunit;

namespace Divocina.Tests
{
    public class TravelTests
    {
        [Fact]
        public void RobberyOnTheWalkBelowZeroFoodEndsTheGameByHunger()
        {
            // event (1), strangers (1), hostile (1)
            Core core = Game.NewCore(1, 1, 1);
            core.player.food = 7;

            string output = Game.Play(core.LocationCabin, "3", "1", "", "", "");

            Assert.Equal(-4, core.player.food);
            Assert.Contains("Vyhladovany si skonal uprostred hor!", output);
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
            Assert.Equal(1, core.player.expShooting);
        }
    }
}
