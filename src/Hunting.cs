using System;

namespace Divocina
{
    public class Hunting
    {
        private Player player;
        private Tools tools;


        public Hunting(Player player, Tools tools)
        {
            this.player = player;
            this.tools = tools;
        }

        /// <summary>
        /// Rolls one random event per tracking step. A 1-25 on Dice100 (25%) triggers an event and
        /// gives 1 exp; otherwise nothing changes. Returns true only when an event fired.
        /// </summary>
        private bool ActionHuntingRandomEvent(bool debug)
        {
            bool result = false;
            if (tools.Dice100() <= 25)
            {
                result = true;
                player.exp++; // experience za cestu
                // A d6 splits events evenly in thirds: 1-2 camp find, 3-4 carrion, 5-6 slip.
                int num = tools.Dice6();
                if (num == 1 || num == 2)
                {
                    Console.WriteLine("Objav! Nasiel si opustene taborisko!");
                    Console.ForegroundColor = tools.ColorPositive;
                    Console.WriteLine("Ziskavas  nejake zasoby (+5 k zasobam)");
                    player.food += 5;
                    // Each weapon roll is independent and uses strict "<", so the chances are 19%,
                    // 14% and 9% rather than 20/15/10. Several guns can drop from one camp.
                    if (tools.Dice100() < 20)
                    {
                        Console.WriteLine("...a pistol Colt SAA!");
                        player.invertory[2]++;
                    }

                    if (tools.Dice100() < 15)
                    {
                        Console.WriteLine("...a pusku Henryovku!");
                        player.invertory[5]++;
                    }

                    if (tools.Dice100() < 10)
                    {
                        Console.WriteLine("...a pusku Winchestrovku!");
                        player.invertory[6]++;
                    }

                    Console.ResetColor();
                }

                if (num == 3 || num == 4)
                {
                    Console.WriteLine("Objav! Nasiel si nejaku mrcinu!");
                    int num2 = tools.Dice6() + 3;
                    Console.ForegroundColor = tools.ColorPositive;
                    Console.WriteLine("Ziskavas  nejake zasoby (+{0} k zasobam)", num2.ToString());
                    player.food += num2;
                    Console.ResetColor();
                    bool flag = false;
                    // Trophy slots 9 and 10 are set to 1, not incremented, so each trophy is held
                    // at most once. A successful antler roll skips the claw roll, so one carrion
                    // find yields at most one trophy.
                    if (player.invertory[9] == 0)
                    {
                        int num3 = tools.Dice100();
                        Console.WriteLine("Hod na parozie: {0} vs 30%", num3.ToString());
                        if (num3 <= 30)
                        {
                            Console.ForegroundColor = tools.ColorPositive;
                            Console.WriteLine("Ziskavas jelenie parozie!");
                            Console.ResetColor();
                            player.invertory[9] = 1;
                            flag = true;
                        }
                    }

                    if (!flag && player.invertory[10] == 0)
                    {
                        int num4 = tools.Dice100();
                        Console.WriteLine("Hod na medvedie pazure: {0} vs 30%", num4.ToString());
                        if (num4 <= 30)
                        {
                            Console.ForegroundColor = tools.ColorPositive;
                            Console.WriteLine("Ziskavas medvedie pazure!");
                            Console.ResetColor();
                            player.invertory[10] = 1;
                        }
                    }

                    if (tools.Dice100() < 15)
                    {
                        Console.WriteLine("Pozor... vidis prichadzat vlkov, to je ich korist!");
                        // Escape succeeds when Dice6 is at most playerLevel. At level 6 or higher
                        // the player never gets hurt here.
                        if (tools.Dice6() > player.playerLevel)
                        {
                            // Damage tiers match Player.injurySmall, injuryBig and injuryCritical:
                            // 1-7 gives 9, 8-19 gives 5, 20-100 gives 2. The "< 8" check must come
                            // after "< 20" so that it overrides it.
                            int num5 = tools.Dice100();
                            int num6 = 2;
                            if (num5 < 20)
                            {
                                num6 = 5;
                            }

                            if (num5 < 8)
                            {
                                num6 = 9;
                            }

                            Console.ForegroundColor = tools.ColorNegative;
                            Console.WriteLine("Pri suboji s vlkmi si sa zranil! (-{0} bodov zdravia)",
                                num6.ToString());
                            // Health is not clamped here; ActionHunting detects health <= 0 after
                            // the event.
                            player.health -= num6;
                            Console.ResetColor();
                        }
                        else
                        {
                            Console.WriteLine("Nastastie sa ti podarilo ujst.");
                        }
                    }
                }

                if (num == 5 || num == 6)
                {
                    Console.WriteLine("Teren je velmi neschodny, smykol si sa!");
                    int num7 = tools.Dice6();
                    Console.ForegroundColor = tools.ColorNegative;
                    Console.WriteLine("Prisiel si o nejake zasoby (-{0} zasob)", num7.ToString());
                    Console.ResetColor();
                    player.food -= num7;
                    // Food is clamped at 0 because ActionHunting treats food <= 0 as starvation,
                    // and a negative value would otherwise persist into later checks.
                    if (player.food < 0)
                    {
                        player.food = 0;
                    }

                    if (tools.Dice6() > player.playerLevel)
                    {
                        int num8 = tools.Dice100();
                        int num9 = 2;
                        if (num8 < 20)
                        {
                            num9 = 5;
                        }

                        if (num8 < 8)
                        {
                            num9 = 9;
                        }

                        Console.ForegroundColor = tools.ColorNegative;
                        // Only the message differs in debug mode; the damage applied is the same.
                        if (!debug)
                        {
                            Console.WriteLine("Pri pade si sa zranil! (-{0} bodov zdravia)",
                                num9.ToString());
                        }
                        else
                        {
                            Console.WriteLine("Bol si zraneny! (Dmg:{0}) (Kocka: {1})", num9.ToString(),
                                num8.ToString());
                        }

                        Console.ResetColor();
                        player.health -= num9;
                    }
                    else
                    {
                        Console.WriteLine("Nastastie sa ti nic nestalo.");
                    }
                }
            }
            else
            {
                Console.WriteLine("Pocas stopovania sa nic zvlastne nestalo.");
            }

            return result;
        }

        /// <summary>
        /// Injury check after every shot attempt, hit or miss. A 2d6 roll plus playerLevel below 7
        /// means injury. For example, at level 1 a roll of 5 gives 6 &lt; 7, so the player is
        /// injured. Returns true when damage was applied.
        /// </summary>
        private bool ActionHuntingInjury(bool debug)
        {
            bool result = false;
            int num = tools.Dice6() + tools.Dice6();
            int num2 = 7;
            if (debug)
            {
                Console.WriteLine("Hod na zranenie:");
            }

            if (debug)
            {
                Console.WriteLine("Kocka 2k6 ({0}) + Tvoj level ({1}) vs level: {2}", num.ToString(),
                    player.playerLevel.ToString(), num2.ToString());
            }

            if (num + player.playerLevel < num2)
            {
                result = true;
                // num is reused for the Dice100 damage-tier roll, so the debug line shows that
                // roll and not the 2d6.
                num = tools.Dice100();
                int num3 = 2;
                if (num < 20)
                {
                    num3 = 5;
                }

                if (num < 8)
                {
                    num3 = 9;
                }

                if (debug)
                {
                    Console.WriteLine("Bol si zraneny! (Dmg:{0}) (Kokca: {1})", num3.ToString(),
                        num.ToString());
                }
                else
                {
                    Console.WriteLine("Bol si zraneny! (Dmg:{0})", num3.ToString());
                }

                player.health -= num3;
            }
            else
            {
                Console.WriteLine("Bez zranenia.");
            }

            return result;
        }

        /// <summary>
        /// Hunting loop; each pass costs one food. Return codes: 0 left with no hunt, 1 out of
        /// food, 2 animal caught, 3 animal escaped, 4 health at or below 0. A later condition
        /// overwrites result, so death (4) outranks starvation (1), which outranks a catch or miss.
        /// </summary>
        public int ActionHunting()
        {
            // flag is the debug switch passed to the event and injury methods. Nothing in this
            // method sets it to true.
            bool flag = false;
            int num = 0;
            int num2 = 0;
            int num3 = 0;
            // Target number for the shot roll: 10, or 11 while a small animal is seen. It is reset
            // on every step.
            int num4 = 10;
            int result = 0;
            while (num != 3)
            {
                // Food is spent before the menu, so an outing that starts at 1 food ends in
                // starvation after the first step.
                player.food--;
                num2 = tools.Dice100();
                num3 = 0;
                num4 = 10;
                Console.Clear();
                Console.WriteLine("Si na love.\n");
                Console.ForegroundColor = tools.ColorItem;
                bool flag2 = false;
                // Slots 3-6 count as rifles and 0-2 plus 20 as pistols; only the rifle message is
                // shown when both are present.
                if (player.invertory[3] > 0 || player.invertory[4] > 0 || player.invertory[5] > 0 ||
                    player.invertory[6] > 0)
                {
                    Console.WriteLine("Mas k dispozicii pusku, ktoru mozes pouzit na lov!");
                    flag2 = true;
                }

                if (player.invertory[0] > 0 || player.invertory[1] > 0 || player.invertory[2] > 0 ||
                    player.invertory[20] > 0)
                {
                    if (!flag2)
                    {
                        Console.WriteLine("Mas k dispozicii pistol, ktoru mozes pouzit na lov!");
                    }

                    flag2 = true;
                }

                Console.ResetColor();
                if (flag2)
                {
                    tools.El();
                }

                if (flag)
                {
                    Console.WriteLine("Kocka: ({0})", num2.ToString());
                }

                // Sighting from one Dice100 roll: 1-14 large (14%), 15-34 medium (20%), 35-59
                // small (25%), 60-100 nothing (41%). Later checks override earlier ones, so the
                // order must stay from widest to narrowest.
                if (num2 < 60)
                {
                    num3 = 1;
                }

                if (num2 < 35)
                {
                    num3 = 2;
                }

                if (num2 < 15)
                {
                    num3 = 3;
                }

                if (num3 > 0)
                {
                    if (num3 == 1)
                    {
                        Console.WriteLine("Vidis male zviera!");
                        num4 = 11;
                    }

                    if (num3 == 2)
                    {
                        Console.WriteLine("Vidis priemerne velke zviera!");
                    }

                    if (num3 == 3)
                    {
                        Console.WriteLine("Vidis velke zviera!");
                    }
                }
                else
                {
                    Console.WriteLine("Na ziadne stopy si zatial nenarazil...");
                }

                Console.WriteLine("1. Ist stopovat dalej (Zasoby jedla: {0})", player.food.ToString());
                if (num3 > 0)
                {
                    Console.WriteLine("2. Ulovit zviera");
                }

                Console.WriteLine("3. Koniec");
                num = tools.GetNumber(1, 3);
                if (num == 1)
                {
                    tools.El();
                }

                // Choosing 2 when no animal was seen does nothing, so the loop simply spends
                // another step.
                if (num == 2 && num3 > 0)
                {
                    // Weapon bonus is taken from the last matching slot, not the highest: rifles
                    // in slots 5 and 6 give 3, slot 4 gives 2, and slots 0-3 give 1. Slot 20 then
                    // adds 1 on top. For example, slot 6 plus slot 20 gives 4.
                    int num5 = 0;
                    if (player.invertory[0] > 0)
                    {
                        num5 = 1;
                    }

                    if (player.invertory[1] > 0 || player.invertory[2] > 0)
                    {
                        num5 = 1;
                    }

                    if (player.invertory[3] > 0)
                    {
                        num5 = 1;
                    }

                    if (player.invertory[4] > 0)
                    {
                        num5 = 2;
                    }

                    if (player.invertory[5] > 0)
                    {
                        num5 = 3;
                    }

                    if (player.invertory[6] > 0)
                    {
                        num5 = 3;
                    }

                    if (player.invertory[20] > 0) num5++;

                    if (num5 > 0)
                    {
                        player.expShooting++;
                    }

                    player.expHunting++;
                    num2 = tools.Dice6() + tools.Dice6();
                    int num6 = 0;
                    Console.WriteLine("Kocka 2k6 ({0}) + Lovenie ({1}) + Bonus za zbran ({2}) vs level: {3}",
                        num2.ToString(), player.hunting.ToString(),
                        num5.ToString(), num4.ToString());
                    // Shot check: 2d6 + hunting + weapon bonus must reach num4. For example,
                    // hunting 1, bonus 3 and a roll of 6 give 10 >= 10, a hit on a medium or large
                    // animal.
                    if (num2 + player.hunting + num5 >= num4)
                    {
                        Console.WriteLine("\nUlovil si zviera!");
                        Console.ForegroundColor = tools.ColorPositive;
                        if (num3 == 1)
                        {
                            player.fursSmall++;
                            num6 = 6;
                            Console.WriteLine("Pribudla ti mala kozusina a {0} kusov masa!", num6.ToString());
                        }

                        if (num3 == 2)
                        {
                            player.fursMedium++;
                            num6 = 10;
                            Console.WriteLine("Pribudla ti stredne velka kozusina a {0} kusov masa!",
                                num6.ToString());
                            bool flag3 = false;
                            // Medium animals give trophies at 15%, large ones at 30%, using the
                            // same antler-then-claws order as the carrion find.
                            if (player.invertory[9] == 0)
                            {
                                int num7 = tools.Dice100();
                                Console.WriteLine("Hod na parozie: {0} vs 15%", num7.ToString());
                                if (num7 <= 15)
                                {
                                    Console.WriteLine("Ziskavas jelenie parozie!");
                                    player.invertory[9] = 1;
                                    flag3 = true;
                                }
                            }

                            if (!flag3 && player.invertory[10] == 0)
                            {
                                int num8 = tools.Dice100();
                                Console.WriteLine("Hod na medvedie pazure: {0} vs 15%", num8.ToString());
                                if (num8 <= 15)
                                {
                                    Console.WriteLine("Ziskavas medvedie pazure!");
                                    player.invertory[10] = 1;
                                }
                            }
                        }

                        if (num3 == 3)
                        {
                            player.fursBig++;
                            num6 = 14;
                            Console.WriteLine("Pribudla ti velka kozusina a {0} kusov masa!", num6.ToString());
                            bool flag4 = false;
                            if (player.invertory[9] == 0)
                            {
                                int num9 = tools.Dice100();
                                Console.WriteLine("Hod na parozie: {0} vs 30%", num9.ToString());
                                if (num9 <= 30)
                                {
                                    Console.WriteLine("Ziskavas jelenie parozie!");
                                    player.invertory[9] = 1;
                                    flag4 = true;
                                }
                            }

                            if (!flag4 && player.invertory[10] == 0)
                            {
                                int num10 = tools.Dice100();
                                Console.WriteLine("Hod na medvedie pazure: {0} vs 30%", num10.ToString());
                                if (num10 <= 30)
                                {
                                    Console.WriteLine("Ziskavas medvedie pazure!");
                                    player.invertory[10] = 1;
                                }
                            }
                        }

                        player.food += num6;
                        Console.ResetColor();
                        result = 2;
                    }
                    else
                    {
                        Console.WriteLine("\nZviera uslo...");
                        result = 3;
                    }

                    // Any shot attempt ends the outing. The random event and the food and health
                    // checks below still run once afterwards.
                    num = 3;
                    ActionHuntingInjury(flag);
                    tools.WaitForEnter();
                }

                ActionHuntingRandomEvent(flag);
                tools.WaitForEnter();
                if (player.food <= 0)
                {
                    result = 1;
                    num = 3;
                }

                if (player.health <= 0)
                {
                    result = 4;
                    num = 3;
                }
            }

            return result;
        }
    }
}
