using Xunit;

namespace Divocina.Tests
{
    public class ShopTests
    {
        [Fact]
        public void SellBuyAndGoHome()
        {
            // by boat, so the only roll is the trip home (100)
            Core core = Game.NewCore(100);
            Player p = core.player;
            p.invertory[13] = 1;
            (p.fursSmall, p.fursMedium, p.fursBig) = (2, 1, 1);

            string output = Game.Play(core.LocationCabin, "3", "2", "",
                "1", "a", "",                       // furs: 20 + 30 + 80
                "2", "3", "", "",                   // the Colt SAA for 70, then nothing left
                "3", "6", "", "6", "", "8", "",     // a Henry for 170, then too little money
                "4", "3", "",                       // 3 packages of meat for 30
                "5", "", "9");

            Assert.Contains("Spolu za: 130$", output);
            Assert.Contains("Nemas dostatok penazi!", output);
            Assert.Equal((100, 36), (p.money, p.food));
            Assert.Equal((0, 0, 0), (p.fursSmall, p.fursMedium, p.fursBig));
            Assert.Equal((0, 1), (p.invertory[2], p.invertory[5]));
        }
    }
}
