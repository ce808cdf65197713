/*
 * Stages one random ambush. The constructor picks one of eight gunmen, and StartDuel describes
 * that gunman and lets him fire once at the player. If the player owns a colt, the player then
 * fires back once. Each shot is a Dice6 roll plus the shooter's skill, compared with the target's
 * evade plus 6, and only a strictly higher total hits. The player can lose health and gains evade,
 * shooting and general experience, but StartDuel returns 0 on every path and does not check health
 * itself.
 */
using System;
using System.Collections.Generic;

namespace Divocina
{
    /// <summary>
    /// Plain data for one opponent: shooting is added to the attack roll and evade to the defence;
    /// health is set but not read in the duel shown.
    /// </summary>
    public class Gunman
    {
        public string name;
        public int shooting;
        public int evade;
        public int health;

        public Gunman() { }
    }

    /// <summary>
    /// Pri duele vystupuje proti hracovi napadnik, ktoreho treba vybit.
    /// </summary>
    public class Duel
    {
        Player player;
        Tools tools;
        /// <summary>
        /// Index into gunmans, fixed for the lifetime of the object. DescribeOponent has text for
        /// 0..7, and the list holds eight entries.
        /// </summary>
        int oponent;
        List<Gunman> gunmans = new List<Gunman>();
        
        public Duel(Tools tools,Player player)
        {
            this.tools = tools;
            this.player = player;
            // DiceX(8) - 1 turns the die result into a zero-based index. The list order below must
            // stay aligned with the texts in DescribeOponent.
            oponent = tools.DiceX(8)-1;
            gunmans.Add(new Gunman { name = "Divoky Bill", shooting = 4, evade = 3, health = 16 });
            gunmans.Add(new Gunman { name = "Jednooky Donovan", shooting = 3, evade = 0, health = 12 });
            gunmans.Add(new Gunman { name = "Tulavy Skrecok", shooting = 2, evade = 1, health = 10 });
            gunmans.Add(new Gunman { name = "Maly Jim", shooting = 1, evade = 2, health = 10 });
            gunmans.Add(new Gunman { name = "Zlatozuby Ben", shooting = 2, evade = 0, health = 11 });
            gunmans.Add(new Gunman { name = "Mrstna Zana", shooting = 2, evade = 4, health = 12 });
            gunmans.Add(new Gunman { name = "Kopac Jessie", shooting = 3, evade = 0, health = 14 });
            gunmans.Add(new Gunman { name = "Sialena Mary", shooting = 1, evade = 1, health = 11 });
        }

        public string GetGunmanName(int who)
        {
            // Throws for an index outside the list.
            return gunmans[who].name;
        }

        /// <summary>
        /// Popise protivnika.
        /// </summary>
        private void DescribeOponent()
        {
            // Only the branch equal to oponent prints; an index outside 0..7 prints no
            // description.
            if (oponent==0)
            {
                Console.WriteLine("Je to nejaky vysoky chlap s pomalou, sebavedomou chodzou.");
                Console.WriteLine("Vidis v nom zakernost a volu cosi si dokazat.");
                Console.WriteLine("Zjavne cosi take nerobi prvy krat!");
            }
            if (oponent==1)
            {
                Console.WriteLine("Priblizuje sa chlapik odety cely v ciernom,s paskou cez jedno oko.");
                Console.WriteLine("Prichadza ako nejaky posol s jasnou spravou:");
                Console.WriteLine("\"Chlapce, niekomu asi prekazas a ja som tu, aby som v tejto veci pomohol!\"");
            }
            if (oponent == 2)
            {
                Console.WriteLine("Prichadza nejaky mexikanec v sirokom klobuku, vo farebnom ponci.");
                Console.WriteLine("Zrejme ide o nahodne stretnutie, ale zda sa, ze chce pre istotu");
                Console.WriteLine("tasit kolty! Mas pocit, ze je to lupic na uteku!");
            }
            if (oponent == 3)
            {
                Console.WriteLine("Je to este len chlapec, trocha nesvoj, ale v ociach mu citas");
                Console.WriteLine("nejaku certovsku dohodu.");
                Console.WriteLine("\"Som najlepsi! Vsetkym vam ukazem!\"");
            }
            if (oponent == 4)
            {
                Console.WriteLine("Kráča k tebe nejaký obeznejsi chlap, ktoremu sa z pusy lesknu");
                Console.WriteLine("zlte zuby.");
                Console.WriteLine("\"Vitaj priatelu, co takto dat mi vsetko co mas? Mozno prezijes...\"");
            }
            if (oponent == 5)
            {
                Console.WriteLine("Medzi stromami sa zjavilo odhodlane dievca, ktore sa ");
                Console.WriteLine("samo v divocine rozhodne nestrati.");
                Console.WriteLine("\"Oci mas len pre tu Mary zo salonu! A co ja!? Idem si po teba!\"");
            }
            if (oponent == 6)
            {
                Console.WriteLine("\"Hej, chlapce, toto je moje uzemie! Tu tazim zlato ja, ");
                Console.WriteLine("pre nas dvoch tu nie je dost miesta!\"");
            }
            if (oponent == 7)
            {
                Console.WriteLine("Na ceste stretavas krasnu zenu v cervenych satoch, ale ");
                Console.WriteLine("s koltom v ruke!");
                Console.WriteLine("\"Vobec si ma nevsimas! A ja stale len cakam...\"");
                Console.WriteLine("Ked ta nemozem mat ja, tak nikto!\"");
            }
        }

       
        public int StartDuel()
        {
            Console.WriteLine("Bol si zaskoceny nejakym cudzincom...\n");

            DescribeOponent();
            Console.Write("\nPo chvily rozoznavas, ze to je... ");
            Console.ForegroundColor = tools.ColorCharacter;
            Console.WriteLine(GetGunmanName(oponent));
            Console.ResetColor();
            tools.WaitForEnter();
            Console.Clear();

            //utok
            int atx = gunmans [oponent].shooting + tools.Dice6();
            // Example: Divoky Bill has shooting 4, so a roll of 3 gives 7 against 6 for a player
            // with evade 0, and the shot hits. An equal total misses.
            int dfx = player.evade + 6;

            Console.WriteLine("{0} tasil kolt a striela...\n", GetGunmanName(oponent));
            Console.WriteLine("Utok: {0}, proti tvojej obrane: {1}", atx, dfx);


            if (atx > dfx)
            {
                Console.WriteLine("Zasah! Utrzil si velke zranenie!");
                player.health -= Player.injuryBig;
                // Being hit still adds 1 evade experience, while a miss adds 2.
                player.expEvade++;
            }
            else 
            {
                Console.WriteLine("Vedla!");
                player.expEvade+=2;
            }
            
            int strongestColtIndex = 0;
            // StrongestColt tells whether the player has a colt and returns an index through the
            // out parameter. That index is added straight to the attack, so a higher index gives a
            // stronger shot.
            if (player.StrongestColt(out strongestColtIndex) == true)
            {
                //potom mozem strielat
                atx = player.shooting + tools.Dice6() + strongestColtIndex;
                // The player's shot is compared with the gunman's evade + 6.
                dfx = gunmans[oponent].evade + 6;
                
                Console.WriteLine("\nTasil si kolt aj ty a strielas...");
                Console.WriteLine("Tvoj utok: {0}, proti obrane: {1}", atx, dfx);


                if (atx > dfx)
                {
                    Console.WriteLine("Zasah! {0} uteka prec!", GetGunmanName(oponent));
                    // Shooting experience is 2 for a hit and 1 for a miss; a hit does not change
                    // the gunman's health.
                    player.expShooting+=2;
                }
                else 
                {
                    Console.WriteLine("Vedla!");
                    player.expShooting++;
                }

            }
            else
            {
                Console.WriteLine("Nemas ziaden kolt, s ktorym by si mohol strielat!");
            }


            // Every duel grants 2 general experience, whatever the outcome of either shot.
            player.exp += 2;

            return 0;
        }

    }
}
