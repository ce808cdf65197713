/*
 * Drives the cabin menu with scripted console lines through Game.Play, starting each test from
 * Game.NewCore, and checks the player fields and printed text each choice leaves behind. Each test
 * sets only the fields it needs on the fresh player. Game.Play fails when a scripted line is left
 * unread, so the number of lines is itself checked. Tests that pass no dice also prove their path
 * never rolls, since ScriptedRandom fails on an empty queue.
 */
using Xunit;

namespace Divocina.Tests
{
    public class CabinTests
    {
        [Fact]
        public void SuppliesJournalAndSpecialItemsPages()
        {
            // Furs and inventory slot 19 are set so the supplies and special-items pages have
            // entries beyond a fresh player's defaults.
            Core core = Game.NewCore();
            core.player.fursSmall = 2;
            core.player.invertory[19] = 1;

            // The three empty lines answer the pauses between the pages, and 9 leaves the cabin
            // loop.
            string output = Game.Play(core.LocationCabin, "4", "", "", "", "9");

            Assert.Contains("Kozusiny male:          2", output);
            Assert.Contains("Pistol Colt SAA (1)", output);
            Assert.Contains("Meno:       Divocina", output);
            // A fresh player's shooting is 1 with a threshold of 10 exp, the threshold
            // TurnEndRaisesTheLevelAndASkillAtTenExp crosses.
            Assert.Contains("Strelba:    1 (exp:0/10) [si na smiech]", output);
            Assert.Contains("Mas zalesacke cizmy", output);
        }

        [Fact]
        public void RestHealsTwoForOneFood()
        {
            Core core = Game.NewCore();
            // Health starts below the maximum so the gain shows: 10 becomes 12 while food drops
            // from 9 to 8 and exp goes from 0 to 1.
            core.player.health = 10;

            // 5 chooses the rest, a answers its yes-or-no prompt with yes, and the empty line
            // passes the pause before 9.
            Game.Play(core.LocationCabin, "5", "a", "", "9");

            Assert.Equal((12, 8, 1), (core.player.health, core.player.food, core.player.exp));
        }

        [Fact]
        public void ShootingPracticeWithAGun()
        {
            Core core = Game.NewCore();

            // A fresh player carries a gun in slot 2, so practice runs without any roll, adding 2
            // shooting exp for one food (9 to 8).
            Game.Play(core.LocationCabin, "6", "", "9");

            Assert.Equal((2, 8), (core.player.expShooting, core.player.food));
        }

        [Fact]
        public void ShootingPracticeWithoutAGunCostsNothing()
        {
            Core core = Game.NewCore();
            // Emptying slot 2 takes away the gun, so the practice is refused and food stays at its
            // starting 9.
            core.player.invertory[2] = 0;

            string output = Game.Play(core.LocationCabin, "6", "", "9");

            Assert.Contains("Nemas zbran, s ktorou by sa dalo trenovat!", output);
            Assert.Equal((0, 9), (core.player.expShooting, core.player.food));
        }

        [Fact]
        public void TurnEndRaisesTheLevelAndASkillAtTenExp()
        {
            Core core = Game.NewCore();
            // Practice adds 2 to expShooting 8, reaching 10, which raises shooting from 1 to 2 and
            // resets the counter to 0; exp 35 is enough for level 2 and is reset the same way.
            core.player.exp = 35;
            core.player.expShooting = 8;

            // The empty lines answer the pauses raised by the practice and the end-of-turn
            // messages.
            string output = Game.Play(core.LocationCabin, "6", "", "", "", "9");

            Player p = core.player;
            Assert.Equal((2, 0, 2, 0), (p.playerLevel, p.exp, p.shooting, p.expShooting));
            Assert.Contains("Dosiahol si uroven 2!", output);
            Assert.Contains("Tvoja strelba: 1 -> 2", output);
        }

        [Fact]
        public void LevelSixWinsTheGame()
        {
            Core core = Game.NewCore();
            // Resting at level 5 with exp 61 crosses into level 6, which ends the game, so no 9 is
            // needed: the game reads four lines and stops.
            core.player.playerLevel = 5;
            core.player.exp = 61;

            string output = Game.Play(core.LocationCabin, "5", "n", "", "");

            Assert.Equal(6, core.player.playerLevel);
            Assert.Contains("Tvoja put v divocine sa uspesne konci!", output);
        }
    }
}
