/*
 * Checks the main menu through Program.Main, and a new game through Core.StartGame, where the
 * chosen origin sets the starting stats before the cabin is reached.
 */
using Xunit;

namespace Divocina.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainMenuShowsHelpAndQuits()
        {
            string output = Game.PlayMain("3", "", "4");

            Assert.Contains("1. Start novej hry", output);
            Assert.Contains("V tejto hre sa vzijete do role zalesaka!", output);
        }

        [Fact]
        public void NewGameOriginSetsTheStatsAndReachesTheCabin()
        {
            Core core = new Core();
            // Slot 14 is filled first to show that starting a game resets it to 0.
            core.player.invertory[14] = 1;

            // 3 picks the origin and 9 leaves the cabin.
            string output = Game.Play(core.StartGame, "3", "9");

            Player p = core.player;
            Assert.Equal((3, 2, 2, 150, 12, 12), (p.origin, p.evade, p.fishing, p.money, p.healthMax, p.health));
            Assert.Equal(0, p.invertory[14]);
            Assert.Contains("Nachadzas sa vo svojom zrube.", output);
        }
    }
}
