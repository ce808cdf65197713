using Xunit;

namespace Divocina.Tests
{
    public class FishingTests
    {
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
    }
}
