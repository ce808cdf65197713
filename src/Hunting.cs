/*
 * Runs the hunting screen as a loop of steps. Each step costs one food and rolls a d100 to decide
 * which animal, if any, is in sight. The player keeps tracking, shoots or quits. A shot rolls 2d6
 * plus hunting skill plus a weapon bonus, pays out furs, meat and possible trophies, then calls
 * ActionHuntingInjury and ends the hunt. Every pass, including the last, then calls
 * ActionHuntingRandomEvent, and the loop also stops when food or health runs out. All effects land
 * directly on the shared Player fields, and every roll comes from the shared Tools instance.
 */
using System;

namespace Divocina
{
    /// <summary>
    /// Keeps the Player and Tools objects passed by the caller, so every change made here to food,
    /// health, items or experience is seen by the rest of the game.
    /// </summary>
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
        /// Gives a 25% chance (d100 of 1 to 25) of an event on each step and returns true only when
        /// one happens. A single d6 then picks the outcome in pairs: 1–2 a camp with supplies, 3–4
        /// a carcass, 5–6 a fall. The experience point below is granted only when an event fires.
        /// </summary>
        private bool ActionHuntingRandomEvent(bool debug)
        {
            bool result = false;
            if (tools.Dice100() <= 25)
            {
                result = true;
                player.exp++; // experience za cestu
                int eventRoll = tools.Dice6();
                if (eventRoll == 1 || eventRoll == 2)
                {
                    Console.WriteLine("Objav! Nasiel si opustene taborisko!");
                    Console.ForegroundColor = tools.ColorPositive;
                    Console.WriteLine("Ziskavas  nejake zasoby (+5 k zasobam)");
                    player.food += 5;
                    // Each extra find is its own d100 test with a strict less-than, so the chances
                    // are 19%, 14% and 9%, and all three can happen on the same step.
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

                if (eventRoll == 3 || eventRoll == 4)
                {
                    Console.WriteLine("Objav! Nasiel si nejaku mrcinu!");
                    // Yields 4 to 9 food, since Dice6 returns 1 to 6.
                    int foodFound = tools.Dice6() + 3;
                    Console.ForegroundColor = tools.ColorPositive;
                    Console.WriteLine("Ziskavas  nejake zasoby (+{0} k zasobam)", foodFound);
                    player.food += foodFound;
                    Console.ResetColor();
                    bool trophyFound = false;
                    // A trophy is only rolled for while its slot is still 0. The claw roll is
                    // skipped when the antlers were just won, so one carcass gives at most one
                    // trophy.
                    if (player.invertory[9] == 0)
                    {
                        int antlerRoll = tools.Dice100();
                        Console.WriteLine("Hod na parozie: {0} vs 30%", antlerRoll);
                        if (antlerRoll <= 30)
                        {
                            Console.ForegroundColor = tools.ColorPositive;
                            Console.WriteLine("Ziskavas jelenie parozie!");
                            Console.ResetColor();
                            player.invertory[9] = 1;
                            trophyFound = true;
                        }
                    }

                    if (!trophyFound && player.invertory[10] == 0)
                    {
                        int clawRoll = tools.Dice100();
                        Console.WriteLine("Hod na medvedie pazure: {0} vs 30%", clawRoll);
                        if (clawRoll <= 30)
                        {
                            Console.ForegroundColor = tools.ColorPositive;
                            Console.WriteLine("Ziskavas medvedie pazure!");
                            Console.ResetColor();
                            player.invertory[10] = 1;
                        }
                    }

                    // Wolves arrive on a d100 below 15 (14%). The player is hurt when a d6 beats
                    // playerLevel: at level 1, rolls of 2 to 6 hurt, five chances in six, and from
                    // level 6 on the wolves are always escaped.
                    if (tools.Dice100() < 15)
                    {
                        Console.WriteLine("Pozor... vidis prichadzat vlkov, to je ich korist!");
                        if (tools.Dice6() > player.playerLevel)
                        {
                            // Damage tiers come from one d100, and later checks override earlier
                            // ones: below 8 is critical, 8 to 19 big, 20 and up small. For
                            // example, a roll of 12 passes only the first test and deals
                            // injuryBig. Health is not clamped here; ActionHunting checks it after
                            // the event.
                            int injuryRoll = tools.Dice100();
                            int damage = Player.injurySmall;
                            if (injuryRoll < 20)
                            {
                                damage = Player.injuryBig;
                            }

                            if (injuryRoll < 8)
                            {
                                damage = Player.injuryCritical;
                            }

                            Console.ForegroundColor = tools.ColorNegative;
                            Console.WriteLine("Pri suboji s vlkmi si sa zranil! (-{0} bodov zdravia)",
                                damage);
                            player.health -= damage;
                            Console.ResetColor();
                        }
                        else
                        {
                            Console.WriteLine("Nastastie sa ti podarilo ujst.");
                        }
                    }
                }

                if (eventRoll == 5 || eventRoll == 6)
                {
                    Console.WriteLine("Teren je velmi neschodny, smykol si sa!");
                    int foodLost = tools.Dice6();
                    Console.ForegroundColor = tools.ColorNegative;
                    Console.WriteLine("Prisiel si o nejake zasoby (-{0} zasob)", foodLost);
                    Console.ResetColor();
                    player.food -= foodLost;
                    // Food is clamped at 0 after the loss, so a fall never leaves it negative, but
                    // food at 0 still ends the hunt in ActionHunting.
                    if (player.food < 0)
                    {
                        player.food = 0;
                    }

                    // Uses the same d6-versus-level test and damage tiers as the wolf attack. The
                    // debug flag only changes which message is printed, adding the d100 that
                    // picked the tier.
                    if (tools.Dice6() > player.playerLevel)
                    {
                        int injuryRoll = tools.Dice100();
                        int damage = Player.injurySmall;
                        if (injuryRoll < 20)
                        {
                            damage = Player.injuryBig;
                        }

                        if (injuryRoll < 8)
                        {
                            damage = Player.injuryCritical;
                        }

                        Console.ForegroundColor = tools.ColorNegative;
                        if (!debug)
                        {
                            Console.WriteLine("Pri pade si sa zranil! (-{0} bodov zdravia)",
                                damage);
                        }
                        else
                        {
                            Console.WriteLine("Bol si zraneny! (Dmg:{0}) (Kocka: {1})", damage,
                                injuryRoll);
                        }

                        Console.ResetColor();
                        player.health -= damage;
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
        /// Rolled once after every shot, hit or miss. The player is hurt when 2d6 plus playerLevel
        /// falls below the fixed animal level of 7. At level 1 only dice totals of 2 to 5 hurt, 10
        /// chances in 36, and from level 5 on the smallest sum, 2 + 5 = 7, makes injury impossible.
        /// Returns true when damage was applied.
        /// </summary>
        private bool ActionHuntingInjury(bool debug)
        {
            bool result = false;
            int dice = tools.Dice6() + tools.Dice6();
            int animalLevel = 7;
            if (debug)
            {
                Console.WriteLine("Hod na zranenie:");
            }

            if (debug)
            {
                Console.WriteLine("Kocka 2k6 ({0}) + Tvoj level ({1}) vs level: {2}", dice,
                    player.playerLevel, animalLevel);
            }

            if (dice + player.playerLevel < animalLevel)
            {
                result = true;
                // dice is reused for the Dice100 damage-tier roll, so the debug line shows that
                // roll and not the 2d6.
                dice = tools.Dice100();
                // Damage tiers match the random-event injuries: below 8 critical, 8 to 19 big,
                // otherwise small.
                int damage = Player.injurySmall;
                if (dice < 20)
                {
                    damage = Player.injuryBig;
                }

                if (dice < 8)
                {
                    damage = Player.injuryCritical;
                }

                if (debug)
                {
                    Console.WriteLine("Bol si zraneny! (Dmg:{0}) (Kokca: {1})", damage,
                        dice);
                }
                else
                {
                    Console.WriteLine("Bol si zraneny! (Dmg:{0})", damage);
                }

                player.health -= damage;
            }
            else
            {
                Console.WriteLine("Bez zranenia.");
            }

            return result;
        }

        /// <summary>
        /// Returns how the hunt ended: 0 when the player quit without shooting and still has food
        /// and health, 1 when food is 0 or less, 2 when an animal was caught, 3 when it escaped,
        /// and 4 when health is 0 or less. The end-of-step checks run in that order, so health wins
        /// over the other codes.
        /// </summary>
        public int ActionHunting()
        {
            // The debug switch passed to the event and injury methods. Nothing in this method sets
            // it to true.
            bool debug = false;
            int choice = 0;
            int dice = 0;
            int animalType = 0;
            // Target number for the shot roll: 10, or 11 while a small animal is seen. It is reset
            // on every step.
            int requiredHuntingLevel = 10;
            int result = 0;
            while (choice != 3)
            {
                // Every step, including the one on which the player quits or shoots, costs one
                // food before anything else; food is only checked at the end of the step.
                player.food--;
                dice = tools.Dice100();
                // Reset so that the animal and target number from the previous step never carry
                // over.
                animalType = 0;
                requiredHuntingLevel = 10;
                Console.Clear();
                Console.WriteLine("Si na love.\n");
                Console.ForegroundColor = tools.ColorItem;
                bool hasWeapon = false;
                // Slots 3 to 6 count as rifles and slots 0, 1, 2 and 20 as pistols. Only one
                // message is printed, and the rifle one takes precedence. hasWeapon only controls
                // the spacing line, not whether shooting is allowed.
                if (player.invertory[3] > 0 || player.invertory[4] > 0 || player.invertory[5] > 0 ||
                    player.invertory[6] > 0)
                {
                    Console.WriteLine("Mas k dispozicii pusku, ktoru mozes pouzit na lov!");
                    hasWeapon = true;
                }

                if (player.invertory[0] > 0 || player.invertory[1] > 0 || player.invertory[2] > 0 ||
                    player.invertory[20] > 0)
                {
                    if (!hasWeapon)
                    {
                        Console.WriteLine("Mas k dispozicii pistol, ktoru mozes pouzit na lov!");
                    }

                    hasWeapon = true;
                }

                Console.ResetColor();
                if (hasWeapon)
                {
                    tools.El();
                }

                if (debug)
                {
                    Console.WriteLine("Kocka: ({0})", dice);
                }

                // The three tests cascade and a later one overwrites an earlier one. A d100 below
                // 15 gives a large animal (14%), 15 to 34 medium (20%), 35 to 59 small (25%), and
                // 60 or more nothing (41%). For example, a roll of 20 sets 1, then 2, and stops
                // there.
                if (dice < 60)
                {
                    animalType = 1;
                }

                if (dice < 35)
                {
                    animalType = 2;
                }

                if (dice < 15)
                {
                    animalType = 3;
                }

                if (animalType > 0)
                {
                    if (animalType == 1)
                    {
                        Console.WriteLine("Vidis male zviera!");
                        requiredHuntingLevel = 11;
                    }

                    if (animalType == 2)
                    {
                        Console.WriteLine("Vidis priemerne velke zviera!");
                    }

                    if (animalType == 3)
                    {
                        Console.WriteLine("Vidis velke zviera!");
                    }
                }
                else
                {
                    Console.WriteLine("Na ziadne stopy si zatial nenarazil...");
                }

                Console.WriteLine("1. Ist stopovat dalej (Zasoby jedla: {0})", player.food);
                if (animalType > 0)
                {
                    Console.WriteLine("2. Ulovit zviera");
                }

                Console.WriteLine("3. Koniec");
                // Choosing 2 with no animal in sight skips the shot block below. The step still
                // ends with a random event, and the loop continues.
                choice = tools.GetNumber(1, 3);
                if (choice == 1)
                {
                    tools.El();
                }

                if (choice == 2 && animalType > 0)
                {
                    // The bonus comes from the last matching slot, not a sum: slots 0 to 3 give 1,
                    // slot 4 gives 2, slots 5 and 6 give 3, and slot 20 adds 1 on top. For
                    // example, owning slots 2 and 5 gives 3, or 4 with slot 20 as well. With no
                    // weapon the bonus is 0 and no shooting experience is gained, but the shot is
                    // still rolled.
                    int weaponBonus = 0;
                    if (player.invertory[0] > 0)
                    {
                        weaponBonus = 1;
                    }

                    if (player.invertory[1] > 0 || player.invertory[2] > 0)
                    {
                        weaponBonus = 1;
                    }

                    if (player.invertory[3] > 0)
                    {
                        weaponBonus = 1;
                    }

                    if (player.invertory[4] > 0)
                    {
                        weaponBonus = 2;
                    }

                    if (player.invertory[5] > 0)
                    {
                        weaponBonus = 3;
                    }

                    if (player.invertory[6] > 0)
                    {
                        weaponBonus = 3;
                    }

                    if (player.invertory[20] > 0) weaponBonus++;

                    if (weaponBonus > 0)
                    {
                        player.expShooting++;
                    }

                    // Hunting experience is gained on every attempt, hit or miss.
                    player.expHunting++;
                    dice = tools.Dice6() + tools.Dice6();
                    int meat = 0;
                    Console.WriteLine("Kocka 2k6 ({0}) + Lovenie ({1}) + Bonus za zbran ({2}) vs level: {3}",
                        dice, player.hunting,
                        weaponBonus, requiredHuntingLevel);
                    // Shot check: 2d6 + hunting + weapon bonus must reach requiredHuntingLevel. For
                    // example, hunting 1, bonus 3 and a roll of 6 give 10 >= 10, a hit on a medium
                    // or large animal.
                    if (dice + player.hunting + weaponBonus >= requiredHuntingLevel)
                    {
                        Console.WriteLine("\nUlovil si zviera!");
                        Console.ForegroundColor = tools.ColorPositive;
                        // Rewards by size: small gives 6 meat and a small fur with no trophy roll;
                        // medium gives 10 meat, a medium fur and 15% trophy rolls; large gives 14
                        // meat, a large fur and 30% trophy rolls. Trophy rolls follow the carcass
                        // event's order, with antlers first and claws only if the antlers were not
                        // just won.
                        if (animalType == 1)
                        {
                            player.fursSmall++;
                            meat = 6;
                            Console.WriteLine("Pribudla ti mala kozusina a {0} kusov masa!", meat);
                        }

                        if (animalType == 2)
                        {
                            player.fursMedium++;
                            meat = 10;
                            Console.WriteLine("Pribudla ti stredne velka kozusina a {0} kusov masa!",
                                meat);
                            bool antlerFound = false;
                            if (player.invertory[9] == 0)
                            {
                                int antlerRoll = tools.Dice100();
                                Console.WriteLine("Hod na parozie: {0} vs 15%", antlerRoll);
                                if (antlerRoll <= 15)
                                {
                                    Console.WriteLine("Ziskavas jelenie parozie!");
                                    player.invertory[9] = 1;
                                    antlerFound = true;
                                }
                            }

                            if (!antlerFound && player.invertory[10] == 0)
                            {
                                int clawRoll = tools.Dice100();
                                Console.WriteLine("Hod na medvedie pazure: {0} vs 15%", clawRoll);
                                if (clawRoll <= 15)
                                {
                                    Console.WriteLine("Ziskavas medvedie pazure!");
                                    player.invertory[10] = 1;
                                }
                            }
                        }

                        if (animalType == 3)
                        {
                            player.fursBig++;
                            meat = 14;
                            Console.WriteLine("Pribudla ti velka kozusina a {0} kusov masa!", meat);
                            bool antlerFound = false;
                            if (player.invertory[9] == 0)
                            {
                                int antlerRoll = tools.Dice100();
                                Console.WriteLine("Hod na parozie: {0} vs 30%", antlerRoll);
                                if (antlerRoll <= 30)
                                {
                                    Console.WriteLine("Ziskavas jelenie parozie!");
                                    player.invertory[9] = 1;
                                    antlerFound = true;
                                }
                            }

                            if (!antlerFound && player.invertory[10] == 0)
                            {
                                int clawRoll = tools.Dice100();
                                Console.WriteLine("Hod na medvedie pazure: {0} vs 30%", clawRoll);
                                if (clawRoll <= 30)
                                {
                                    Console.WriteLine("Ziskavas medvedie pazure!");
                                    player.invertory[10] = 1;
                                }
                            }
                        }

                        // Meat goes straight into food, on top of the one food this step already
                        // cost.
                        player.food += meat;
                        Console.ResetColor();
                        result = 2;
                    }
                    else
                    {
                        Console.WriteLine("\nZviera uslo...");
                        result = 3;
                    }

                    // Setting choice to 3 makes this the last pass. The injury roll, the random
                    // event and the end checks below still run before the loop exits.
                    choice = 3;
                    ActionHuntingInjury(debug);
                    tools.WaitForEnter();
                }

                // The random event runs on every pass whatever was chosen, so quitting also
                // triggers one last event.
                ActionHuntingRandomEvent(debug);
                tools.WaitForEnter();
                // Codes are set only after all of this step's food and health changes. Food at
                // exactly 0 ends the hunt as 1, overwriting a catch (2) or an escape (3), and
                // health at 0 or below then overwrites that with 4.
                if (player.food <= 0)
                {
                    result = 1;
                    choice = 3;
                }

                if (player.health <= 0)
                {
                    result = 4;
                    choice = 3;
                }
            }

            return result;
        }
    }
}
