/*
 * Saves from the cabin and loads the file either into a fresh Player or through Program.Main, then
 * checks the loaded values and the printed messages. Files are named differently in each test
 * because every test in the run shares the same Documents folder.
 */
using Xunit;

namespace Divocina.Tests
{
    public class SaveTests
    {
        /// <summary>
        /// Builds the path to a save of the given name so a test can read or write the file
        /// directly.
        /// </summary>
        private static string SavePath(string name) =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), name);

        [Fact]
        public void ShootingExpSurvivesSaveAndLoad()
        {
            Core core = Game.NewCore();
            core.player.expShooting = 4;
            Game.Play(core.LocationCabin, "8", "shooting.sav", "", "9");

            var loaded = new Player();
            loaded.PreparePlayer();
            Game.Play(() => Assert.True(loaded.LoadGame()), "shooting.sav");

            Assert.Equal(4, loaded.expShooting);
        }

        [Fact]
        public void SavedGameLoadsBackIntoTheSamePlayerAndReachesTheCabin()
        {
            Core core = Game.NewCore();
            core.player.food = 23;
            core.player.money = 77;
            core.player.expHunting = 5;
            core.player.invertory[13] = 1;
            core.player.craftingTimes[3] = 4;
            Game.Play(core.LocationCabin, "8", "load.sav", "", "9");

            // the loaded game is saved again from the cabin
            string output = Game.PlayMain("2", "load.sav", "", "8", "again.sav", "", "9", "4");

            Assert.Contains("Ulozena pozicia bola nahrata.", output);
            // A second save of the loaded player matching the first file text for text shows the
            // load restored every saved field.
            Assert.Equal(File.ReadAllText(SavePath("load.sav")), File.ReadAllText(SavePath("again.sav")));
        }

        [Fact]
        public void SaveWithoutItsEndLineLoadsWhatItHolds()
        {
            // The file stops after the food line, yet the load is expected to succeed and keep the
            // value it read.
            File.WriteAllText(SavePath("cut.sav"), "Hunter simulator - save game\nversion: 1\nfood: 23\n");
            var loaded = new Player();
            loaded.PreparePlayer();

            Game.Play(() => Assert.True(loaded.LoadGame()), "cut.sav");

            Assert.Equal(23, loaded.food);
        }

        [Fact]
        public void MissingSaveReturnsToTheMenu()
        {
            // The missing name sends the game back to the main menu, so the menu text appears
            // twice before 4 quits.
            string output = Game.PlayMain("2", "missing.sav", "", "4");

            Assert.Contains("Chyba: Subor 'missing.sav' neexistuje!", output);
            Assert.Contains("Chyba! Ulozena pozicia nebola nahrata.", output);
            Assert.Equal(2, output.Split("1. Start novej hry").Length - 1);
        }
    }
}
