/*
 * Handles the trip from the cabin to the town. ActionTraveling offers walking, a boat when slot 13
 * is owned, or going back, and deducts the food the trip costs. Only walking calls
 * CheckRandomEvents, which may hurt the player, change food, grant experience or start a duel.
 * After the trip, the shared Player's food and health decide the returned code.
 */
using System;

namespace Divocina
{
    public class Traveling
    {
        private Player player;
        private Tools tools;

        public Traveling(Player player, Tools tools)
        {
            this.player = player;
            this.tools = tools;
        }

        /// <summary>
        /// Always grants one experience point and returns 0. A d100 of 42 or less triggers an
        /// event, and a d6 then picks it in pairs: 1–2 a group of people, hostile or friendly at
        /// 50/50; 3–4 Indians, friendly or hostile at 50/50; 5–6 a duel handled by Duel. Slot 16
        /// spares the player the hostile group and slot 15 the hostile Indians; without them, food
        /// is reduced with no lower bound.
        /// </summary>
        public int CheckRandomEvents()
        {
            int result = 0;
            player.exp++; // experience za cestu
            if (tools.Dice100() <= 42)
            {
                int eventRoll = tools.Dice6();
                if (eventRoll == 1 || eventRoll == 2)
                {
                    Console.WriteLine(
                        "Cesta je dlha a plna necakanych objavov. A natrafil si na akusi zvlastnu skupinu ludi!");
                    if (tools.Dice100() <= 50)
                    {
                        Console.WriteLine("A je to problemova banda!");
                        if (!player.CheckItem(16))
                        {
                            Console.ForegroundColor = tools.ColorNegative;
                            Console.WriteLine("Pri konfrontacii si utrzil male zranenie! (-{0} bodov zdravia)", Player.injurySmall);
                            player.health -= Player.injurySmall;
                            Console.WriteLine("Pri konfrontacii si prisiel o cast zasob! (-5 zasob)");
                            player.food -= 5;
                            Console.ResetColor();
                        }
                        else
                        {
                            Console.ForegroundColor = tools.ColorPositive;
                            Console.WriteLine("Trapery maju respekt pred tvojim zalesackych vzhladom a nechavaju ta odist!");
                            Console.ResetColor();
                        }
                    }
                    else
                    {
                        Console.WriteLine("A je to priatelska skupinka ludi!");
                        Console.ForegroundColor = tools.ColorPositive;
                        Console.WriteLine("Pohostili ta a vypravili ta na cestu aj s dalsimi zasobami (+5 zasob)!");
                        player.food += 5;
                        // Healing of 5 is capped at healthMax, so at 13 of 15 the player ends at
                        // 15.
                        if (player.health < player.healthMax)
                        {
                            Console.WriteLine("Vsimli si, ze nie si vo forme a pomohli ti s osetrenim zraneni!");
                            player.health += 5;
                            if (player.health > player.healthMax)
                                player.health = player.healthMax;
                        }

                        Console.ResetColor();
                    }
                }

                if (eventRoll == 3 || eventRoll == 4)
                {
                    if (tools.Dice100() <= 50)
                    {
                        Console.WriteLine("Stretol si priatelsku skupinku indianov!");
                        Console.ForegroundColor = tools.ColorPositive;
                        Console.WriteLine("Pohostili ta a vypravili ta na cestu aj s dalsimi zasobami (+5 zasob)!");
                        player.food += 5;
                        // ak ma hrac kozusinove odevy, indiani sa mu husia na prilepsenie
                        if (player.CheckItem(15))
                        {
                            Console.WriteLine("Indiani ocenili tvoj skvely indiansky odev!");
                            player.exp += 10;
                        }
                        Console.ResetColor();
                    }
                    else
                    {
                        Console.WriteLine("Stretol si nepriatelsku skupinku indianov!");
                        if (!player.CheckItem(15))
                        {
                            Console.ForegroundColor = tools.ColorNegative;
                            Console.WriteLine("Pri prepade si prisiel o zasoby (-4 zasoby)!");
                            player.food -= 4;
                            Console.WriteLine("Tiez si utrzil mensie zranenie!");
                            player.health -= Player.injurySmall;
                            Console.ResetColor();
                        }
                        else
                        {
                            Console.ForegroundColor = tools.ColorPositive;
                            Console.WriteLine(
                                "Indiani maju respekt k tvojmu indianskemu odevu a nechavaju ta odist!");
                            Console.ResetColor();
                        }
                    }
                }

                if (eventRoll == 5 || eventRoll == 6)
                {
                    Duel duel = new Duel(tools, player);
                    duel.StartDuel();
                }
            }
            else
            {
                Console.WriteLine("Pocas cesty sa nic zvlastne nestalo.");
            }

            tools.WaitForEnter();
            return result;
        }

        /// <summary>
        /// Returns 0 when the player goes back or lacks food for the chosen route, 2 on arrival, 1
        /// when food is 0 or less afterwards, and 4 when health is 0 or less. Health is checked
        /// last, so it wins.
        /// </summary>
        public int ActionTraveling()
        {
            int action = 0;
            int result = 0;
            bool boat = false;
            if (player.invertory[13] > 0) boat = true;

            if (action != 3)
            {
                Console.Clear();
                Console.WriteLine("Planujes cestu do mestecka.\n");
                Console.ForegroundColor = tools.ColorItem;
                if (player.invertory[13] > 0)
                    Console.WriteLine("Mozes pouzit lod na cestovanie.\n");
                Console.ResetColor();

                // Walking costs 6 food, or 4 when slot 19 is owned.
                int pesoSteps = 6;
                if (player.CheckItem(19)) pesoSteps = 4; // za buvol
                Console.WriteLine("Akym sposobom chces cestovat:");
                Console.WriteLine("1. Peso ({0} ks zasob)", pesoSteps);
                if (boat) Console.WriteLine("2. Clnom (3 ks zasob, tiez bezpecnejsie)");
                Console.WriteLine("3. Vratit sa k zrubu");
                int action2 = tools.GetNumber(1, 3);

                if (action2 == 1)
                {
                   // The walk requires at least its cost in food, and a cost of 6 against 6 food
                   // leaves 0, which is reported as starvation. Random events can push food below
                   // 0, which counts as starvation too.
                   if (player.food >= pesoSteps)
                   {
                       player.food -= pesoSteps;
                       CheckRandomEvents();
                       result = 2;
                   }
                   else
                   {
                       Console.WriteLine("Nemas dostatok zasob na cestu az do mesta!");
                   }
                }

                // Choosing 2 without a boat matches neither branch and ends like going back. The
                // boat needs at least 3 food, costs 3 and skips random events, so leaving with
                // exactly 3 ends at 0 and is reported as starvation.
                if ((action2 == 2) & boat)
                {
                    if (player.food > 2)
                    {
                        player.food -= 3;
                        result = 2;
                    }
                    else
                    {
                        Console.WriteLine("Nemas dostatok zasob na cestu az do mesta!");
                    }
                }

                // These checks run even when no trip was made, so a player who already has no food
                // gets 1 after choosing to go back, and an arrival with food at 0 is not reported.
                if (player.food <= 0) result = 1;
                if (player.health <= 0) result = 4;
                if (result == 2)
                {
                    Console.WriteLine("Uspesne si dorazil do mestecka.");
                }

                tools.WaitForEnter();
            }

            return result;
        }
    }
}
