using Xunit;

namespace Divocina.Tests
{
    public class HuntingTests
    {
        [Fact]
        public void SeenAnimalShotGivesFurAndMeat()
        {
            // medium animal (20), shot 6+6 hits, no antler (100), no claws (100), no injury, no event
            Core core = Game.NewCore(20, 6, 6, 100, 100, 6, 6, 100);

            Game.Play(core.LocationCabin, "1", "2", "", "", "9");

            Player p = core.player;
            Assert.Equal((2, 18), (p.fursMedium, p.food));
            Assert.Equal((1, 1, 3), (p.expHunting, p.expShooting, p.exp));
        }

        [Fact]
        public void DeathByWoundsEndsTheGame()
        {
            // small animal (50), shot 1+1 misses, injury 1+1, damage roll 50, no event
            Core core = Game.NewCore(50, 1, 1, 1, 1, 50, 100);
            core.player.health = 2;

            string output = Game.Play(core.LocationCabin, "1", "2", "", "", "");

            Assert.Contains("Zviera uslo...", output);
            Assert.Contains("Skonal si v dosledku utrzenych zraneni!", output);
        }

        [Fact]
        public void WeaponBonusComesFromTheLastRifleSlotAndTheBow()
        {
            // small animal (50) needs 11: 3+3 + hunting 1 + bonus 4 hits
            Core core = Game.NewCore(50, 3, 3, 6, 6, 100);
            core.player.invertory[6] = 1;
            core.player.invertory[20] = 1;
            var hunting = new Hunting(core.player, core.tools);

            string output = Game.Play(() => Assert.Equal(2, hunting.ActionHunting()), "2", "", "");

            Assert.Contains("Bonus za zbran (4) vs level: 11", output);
            Assert.Equal((1, 14), (core.player.fursSmall, core.player.food));
        }

        [Fact]
        public void ShotTargetIsBackToTenForAMediumAnimalAfterASmallOne()
        {
            // small animal (50), no event (100), medium animal (20) needs 10: 4+4 + hunting 1 +
            // Colt 1; no antler (100), no claws (100), no injury, no event
            Core core = Game.NewCore(50, 100, 20, 4, 4, 100, 100, 6, 6, 100);
            var hunting = new Hunting(core.player, core.tools);

            string output = Game.Play(() => Assert.Equal(2, hunting.ActionHunting()), "1", "", "2", "", "");

            Assert.Contains("Bonus za zbran (1) vs level: 10", output);
        }

        [Theory]
        [InlineData(7, 6)]
        [InlineData(19, 10)]
        [InlineData(20, 13)]
        public void InjuryAfterAShotHasThreeTiers(int damageRoll, int health)
        {
            // medium animal (20), shot 1+1 misses, injury 1+1
            Core core = Game.NewCore(20, 1, 1, 1, 1, damageRoll, 100);
            var hunting = new Hunting(core.player, core.tools);

            Game.Play(() => Assert.Equal(3, hunting.ActionHunting()), "2", "", "");

            Assert.Equal(health, core.player.health);
        }

        [Theory]
        // camp with a Colt, a Henry and a Winchester
        [InlineData(new[] { 100, 1, 1, 19, 14, 9 }, 13, 15, "2,1,1,0,0")]
        // carrion with antlers, no wolves
        [InlineData(new[] { 100, 1, 3, 6, 30, 15 }, 17, 15, "1,0,0,1,0")]
        // carrion with claws, wolves that hurt
        [InlineData(new[] { 100, 1, 4, 1, 31, 30, 14, 2, 7 }, 12, 6, "1,0,0,0,1")]
        // carrion, wolves escaped
        [InlineData(new[] { 100, 1, 3, 1, 31, 31, 14, 1 }, 12, 15, "1,0,0,0,0")]
        // slip that hurts
        [InlineData(new[] { 100, 1, 5, 6, 2, 19 }, 2, 10, "1,0,0,0,0")]
        public void RandomEventsWhileTracking(int[] dice, int food, int health, string slots)
        {
            Core core = Game.NewCore(dice);
            var hunting = new Hunting(core.player, core.tools);

            Game.Play(() => hunting.ActionHunting(), "3", "");

            Player p = core.player;
            Assert.Equal((food, health, 1), (p.food, p.health, p.exp));
            Assert.Equal(slots, string.Join(",", new[] { 2, 5, 6, 9, 10 }.Select(i => p.invertory[i])));
        }
    }
}
