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
    }
}
