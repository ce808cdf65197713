/*
 * Feeds the Tools input helpers lines they must skip before one they accept.
 */
using Xunit;

namespace Divocina.Tests
{
    public class ToolsTests
    {
        [Fact]
        public void GetNumberSkipsEmptyNonNumericAndOutOfRangeLines()
        {
            var tools = new Tools();
            int number = 0;

            // The empty line, x, 4 above the range and 0 below it are each read and passed over; 2
            // is the first value in 1 to 3.
            Game.Play(() => number = tools.GetNumber(1, 3), "", "x", "4", "0", "2");

            Assert.Equal(2, number);
        }

        [Fact]
        public void GetYesNoTakesOnlyLowercaseAOrN()
        {
            var tools = new Tools();
            bool yes = false, no = true;

            // Only lowercase letters count: A and the empty line are skipped before a gives true,
            // and N is skipped before n gives false.
            Game.Play(() => { yes = tools.GetYesNo("?"); no = tools.GetYesNo("?"); }, "A", "", "a", "N", "n");

            Assert.True(yes);
            Assert.False(no);
        }
    }
}
