using Xunit;

namespace Divocina.Tests
{
    public class SaveTests
    {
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
    }
}
