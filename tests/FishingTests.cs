using Xunit;

namespace Divocina.Tests
{
    public class FishingTests
    {
        [Fact]
        public void CaughtFishGivesMeat()
        {
            // small fish (50) needs 9: 4+4 + fishing 1; no injury, no event
            Core core = Game.NewCore(50, 4, 4, 6, 6, 100);

            Game.Play(core.LocationCabin, "2", "2", "", "", "9");

            Player p = core.player;
            Assert.Equal((11, 1, 1, 2), (p.food, p.expFishing, p.expEvade, p.exp));
        }

        [Fact]
        public void QuitEndsTheTripAndReturnsToTheCabin()
        {
            // no fish (100), no event (100)
            Core core = Game.NewCore(100, 100);

            string output = Game.Play(core.LocationCabin, "2", "3", "", "9");

            Assert.Equal(8, core.player.food);
            Assert.Equal(2, output.Split("Nachadzas sa vo svojom zrube.").Length - 1);
        }

        [Fact]
        public void NetLowersTheRollAndHelpsThePull()
        {
            // 30 - 15 = 15: a medium fish, which needs 10: 4+4 + fishing 1 + net 1
            Core core = Game.NewCore(30, 4, 4, 6, 6, 100);
            core.player.invertory[11] = 1;
            var fishing = new Fishing(core.player, core.tools);

            string output = Game.Play(() => Assert.Equal(5, fishing.ActionFishing()), "2", "", "");

            Assert.Contains("Vidis priemerne velku rybu!", output);
            Assert.Equal(14, core.player.food);
        }

        [Fact]
        public void MissedPullCanInjure()
        {
            // small fish (50), pull 1+1 misses, injury 1+1
            Core core = Game.NewCore(50, 1, 1, 1, 1, 100);
            var fishing = new Fishing(core.player, core.tools);

            Game.Play(() => Assert.Equal(3, fishing.ActionFishing()), "2", "", "");

            Assert.Equal(13, core.player.health);
        }

        [Fact]
        public void BoatFindGivesTheBreechLoaderInItsSlot()
        {
            // no fish; event (1), boat find (1), boat not usable (99), no net (99), zadovka (1),
            // no Winchester (99)
            Core core = Game.NewCore(100, 1, 1, 99, 99, 1, 99);

            string output = Game.Play(core.LocationCabin, "2", "3", "", "4", "", "", "", "9");

            Assert.Equal(1, core.player.invertory[3]);
            Assert.Equal(0, core.player.invertory[4]);
            Assert.Contains("Puska zadovka (1)", output);
        }

        [Theory]
        // boat find: a usable boat and a net
        [InlineData(0, new[] { 100, 1, 1, 49, 54, 99, 99 }, 11, 1, 1)]
        // the bear attacks and sinks the boat
        [InlineData(1, new[] { 100, 1, 3, 39, 39 }, 4, 0, 0)]
        // the bear stays across the river
        [InlineData(1, new[] { 100, 1, 4, 40 }, 8, 1, 0)]
        // rocks: the boat is hit and kept
        [InlineData(1, new[] { 100, 1, 5, 39, 70 }, 5, 1, 0)]
        // rocks: the boat is hit and sinks
        [InlineData(1, new[] { 100, 1, 6, 39, 69 }, 5, 0, 0)]
        // rocks avoided
        [InlineData(1, new[] { 100, 1, 5, 40 }, 8, 1, 0)]
        public void RandomEventsAtTheRiver(int boat, int[] dice, int food, int boatAfter, int net)
        {
            Core core = Game.NewCore(dice);
            core.player.invertory[13] = boat;
            var fishing = new Fishing(core.player, core.tools);

            Game.Play(() => fishing.ActionFishing(), "3", "");

            Player p = core.player;
            Assert.Equal((food, boatAfter, net, 1), (p.food, p.invertory[13], p.invertory[11], p.exp));
        }
    }
}
