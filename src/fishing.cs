/*
 * Runs a fishing trip at the river as a loop in which every round costs one food. Each round, a
 * percentile roll lowered by a net and a boat decides whether a fish bites and how big it is, and
 * the player chooses to wait, pull or leave. A pull ends the trip with a 2d6 skill check for food,
 * followed by an injury check. Every round, including the last, also runs
 * ActionFishingRandomEvent. The result is 0 for leaving without a pull, 5 for a catch or 3 for a
 * lost fish, unless running out of food (1) or health at 0 or below (4) overrides it at the end of
 * a round.
 */
using System;

namespace Divocina
{
    /// <summary>
    /// Rybarcenie pri Medvedej rieke.
    /// </summary>
    public class Fishing
    {
        Player player;
        Tools tools;
        
        public Fishing(Player player, Tools tools)
        {
            this.player = player;
            this.tools = tools;
        }

        /// <summary>
        /// Nahodna udalost pocas rybarcenia
        /// </summary>
        /// <returns></returns>
        private bool ActionFishingRandomEvent()
        {
            bool retVal = false;
            // A roll up to 25 triggers an event and gives 1 experience. A Dice6 roll then picks
            // one of three events, two faces for each. The return value only tells whether an
            // event happened.
            if (tools.Dice100() <= 25)
            {
                int eventRoll = tools.Dice6();
                retVal = true;
                player.exp++;

                if (eventRoll == 1 || eventRoll == 2)
                {
                    Console.WriteLine("Zvlastne - na rieke vidis opusteny cln!");
                    Console.ForegroundColor = tools.ColorPositive;
                    // The boat, slot 13, which ActionFishing counts as a bonus, is given only when
                    // the player has none and a roll comes under 50. The food and the other finds
                    // are rolled either way.
                    if (player.invertory[13] == 0 && tools.Dice100() < 50)
                    {
                        Console.WriteLine("Cln je v dobrom stave! Odteraz ti je k dispozicii!");
                        player.invertory[13] = 1;

                    }
                    Console.WriteLine("Ziskavas  nejake zasoby (+3 zasoby)");
                    player.food += 3;
                    if (tools.Dice100() < 55)
                    {
                        Console.WriteLine("...a rybarsku siet!");
                        // Slot 11 is the net that ActionFishing uses for its bonus; further nets
                        // add to the count.
                        player.invertory[11]++;
                    }
                    if (tools.Dice100() < 20)
                    {
                        Console.WriteLine("...a pusku zadovku!");
                        player.invertory[3]++;
                    }
                    if (tools.Dice100() < 10)
                    {
                        Console.WriteLine("...a pusku Winchestrovku!");
                        player.invertory[6]++;
                    }
                    Console.ResetColor();
                }
                if (eventRoll == 3 || eventRoll == 4)
                {
                    Console.WriteLine("Zvlastne - na druhej strane rieky vidis medveda!");
                    // A bear attack costs 4 food, and a second roll under 40 sets the boat slot to
                    // 0. Food can go negative here; ActionFishing checks it after the event.
                    if (tools.Dice100() < 40)
                    {
                        Console.WriteLine("Medved zautocil! (Kocky < 40%)");
                        Console.ForegroundColor = tools.ColorNegative;
                        Console.WriteLine("Stracas cast zasob! (-4 zasoby)");
                        player.food -= 4;
                        if (tools.Dice100() < 40)
                        {
                            Console.WriteLine("Cln bol pri utoku poskodeny a potopil sa!");
                            player.invertory[13] = 0;
                        }
                        Console.ResetColor();
                    }
                }
                if (eventRoll == 5 || eventRoll == 6)
                {
                    Console.WriteLine("Ale nie! Rozburena rieka ta zenie na skaly!");
                    // The boat is lost on a roll under 70, but only after the crash roll under 40
                    // has already happened.
                    if (tools.Dice100() < 40)
                    {
                                Console.ForegroundColor = tools.ColorNegative;
                        Console.WriteLine("Cln narazil na skaly! (Kocky < 40%)");
                        Console.WriteLine("Stracas cast zasob! (-3 zasoby)");
                        player.food -= 3;
                        if (tools.Dice100() < 70)
                        {
                            Console.WriteLine("Cln bol znacne poskodeny a potopil sa!");
                            player.invertory[13] = 0;
                        }
                        Console.ResetColor();
                    }
                    else
                    {
                        Console.WriteLine("Nastastie si to zvladol!");

                    }
                }
            }
            else
            {
                Console.WriteLine("Pocas rybacky sa nic zvlastne nestalo.");
            }

            return retVal;
        }


        /// <summary>
        /// Uskoci hracovi utok na jeho zivot.
        /// </summary>
        /// <param name="debug"></param>
        /// <returns></returns>
        private bool ActionFishingInjury(bool debug)
        {
            bool retVal = false;

            // Example: with playerLevel 0 against animalLevel 6, a two-dice total of 5 or less
            // injures the player, and each level point lowers that threshold by one. Both paths
            // return false.
            int dice = tools.Dice6() + tools.Dice6();
            int animalLevel = 6;

            if (debug)
                Console.WriteLine("Hod na zranenie:");
            
            if (debug)
                Console.WriteLine("Kocka 2k6 ({0}) + Tvoj level ({1}) vs level: {2}",
                    dice, player.playerLevel, animalLevel);

            
            if ( dice + player.playerLevel < animalLevel)
            {
                int damage = Player.injurySmall;
                 Console.ForegroundColor = tools.ColorNegative;
                if(debug)
                    Console.WriteLine("Pocas rybacky si sa poranil! (-{0} bodov zdravia) (Kocka: {1})",damage,dice);
                else
                    Console.WriteLine("Pocas rybacky si sa poranil! (-{0} bodov zdravia)",damage);
                
                player.health -= damage;
                Console.ResetColor();
                return retVal;
            }

            Console.WriteLine("Rybarcenie prebehlo hladko.");
            return retVal;
        }

        /// <summary>
        /// Vrati koncovy stav, moze sa generovat dalej v zavislosti na tento stav
        /// </summary>
        /// <returns></returns>
        public int ActionFishing()
        {
            // debug is fixed to false here, so the dice details in this method and in
            // ActionFishingInjury stay hidden.
            bool debug = false;

            int tripState = 0;
            int choice = 0;
            int dice = 0;
            int fishtype = 0; //1..mala, 2..stredna,3 ..velka
            // Only small and big fish lower the needed level to 9; it is reset on every round, so a
            // medium fish needs 10.
            int requiredfishingLevel = 10;
            int returnValue = 0;

            Console.Clear();
            while (tripState != 3 && choice != 3)
            {
                // Food is taken at the start of every round, including the first, before anything
                // is rolled.
                player.food--;
                dice = tools.Dice100();
                fishtype = 0;
                requiredfishingLevel = 10;
                Console.Clear();
                Console.WriteLine("Nachadzas sa pri Medvedej rieke.\n");

                Console.ForegroundColor = tools.ColorItem;
                bool BonusMessageShow = false;
                if (player.invertory[11] > 0)
                {
                    Console.WriteLine("Mas k dispozicii rybarsku siet!");
                    // Lower rolls mean bigger fish, so the net (-15) and the boat (-10) both help
                    // and stack, and the roll can go below zero.
                    dice -= 15;
                    BonusMessageShow = true;
                }
                if (player.invertory[13] > 0)
                {
                    Console.WriteLine("Mas k dispozicii cln!");
                    dice -= 10;
                    BonusMessageShow = true;
                }
                if (BonusMessageShow == true)
                    tools.El();
                Console.ResetColor();

                // Each later test narrows the one before: below 15 is a big fish, 15 to 34 a
                // medium fish, 35 to 59 a small fish, and 60 or more means no bite. Example: a raw
                // 40 with both net and boat becomes 15, a medium fish.
                if (dice < 60)
                    fishtype = 1;
                if (dice < 35)
                    fishtype = 2;
                if (dice < 15)
                    fishtype = 3;

                if (debug)
                    Console.WriteLine("Kocka: ({0})", dice);
                
                if (fishtype != 0)
                {//zachytena ryba
                    if (fishtype == 1)
                    {
                        Console.WriteLine("Vidis malu rybu!");
                        requiredfishingLevel = 9;
                    }

                    if (fishtype == 2)
                    {
                        Console.WriteLine("Vidis priemerne velku rybu!");
                    }
                    
                    if (fishtype == 3)
                    {
                        Console.WriteLine("Vidis velku rybu!");
                        requiredfishingLevel = 9;
                    }
                }
                else
                {
                    Console.WriteLine("Plavak sa zatial nehybe...");
                }
               
                Console.WriteLine("");
                Console.WriteLine("1. Cakat dalej (Zasoby jedla: {0})", player.food);
                if (fishtype!=0)
                    Console.WriteLine("2. Vytiahnut ulovok!");
                Console.WriteLine("3. Koniec");

                choice = tools.GetNumber(1, 3);

                // Choosing 2 when no fish is on the line acts the same as waiting.
                if (choice == 2 && fishtype!=0)
                {
                    player.expEvade++;
                    player.expFishing++;
                    dice = tools.Dice6() + tools.Dice6();

                    int bonusFish = 0;
                    int netBonus = 0;
                    Console.WriteLine("Kocka 2k6 ({0}) + Rybarcenie ({1}) vs level: {2}",
                        dice,player.fishing,requiredfishingLevel);
                    
                    if (player.invertory[11] > 0)
                    {
                        Console.WriteLine("Pouzivas siet na ryby! (+1 na lov)");
                        netBonus = 1;
                    }

                    // Example: a medium fish needs 10, so a 2d6 total of 7 with fishing 2 and a
                    // net reaches 10 and succeeds. Small and big fish need only 9.
                    if (dice + player.fishing + netBonus >= requiredfishingLevel)
                    {
                        Console.WriteLine("\nUlovil si rybu!");
                        if (fishtype == 1)
                            bonusFish = 3;
                        if (fishtype == 2)
                            bonusFish = 6;
                        if (fishtype == 3)
                            bonusFish = 9;
                        
                        player.food += bonusFish;
                        Console.ForegroundColor = tools.ColorPositive;
                        Console.WriteLine("Pribudlo ti {0} kusov masa!", bonusFish);
                        Console.ResetColor();
                        // 5 marks a catch and 3 an escaped fish; the food and health checks at the
                        // end of the round can still replace either value.
                        returnValue = 5;
                    }
                    else
                    {
                        Console.WriteLine("\nRyba ti usla...");
                        returnValue = 3 ;
                    }



                    ActionFishingInjury(debug);
                    tools.WaitForEnter();
                    // The trip ends after any pull, but the random event below still runs first.
                    tripState = 3; //bez rozdielu, v kazdom pripade odchadzame
                }

                ActionFishingRandomEvent();
                tools.WaitForEnter();

                // Health is checked last, so 4 replaces 1 when food and health both run out in the
                // same round.
                if (player.food <= 0)
                {
                    returnValue = 1;
                    tripState = 3;
                }

                if (player.health <=0)
                {
                    returnValue = 4;
                    tripState=3;
                }
            }
            return returnValue;
        }

    }
}
