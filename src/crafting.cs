/*
 * Runs the cabin workshop, where the player makes nine one-of-a-kind items. Each item is an entry
 * in details, and its list index is the menu number minus one and the inventory slot minus 15.
 * DoCrafting loops over the menu. For an item not yet started it shows and checks the
 * requirements, takes the required items and furs, and then hands over to SubWorkOnItem; an item
 * already in progress goes straight to SubWorkOnItem. Work is paid in food over one or more
 * visits, with progress kept in player.craftingTimes. The last portion of work calls TestQuality,
 * which on success calls FinalizeItem to store the item and grant experience.
 */
using System;
using System.Collections.Generic;

namespace Divocina
{
    public class Crafting
    {
        Player player;
        Tools tools;
        /// <summary>
        /// Entries are read by index 0..8 everywhere. A required-item field of 99 means no item is
        /// needed, and an exp of 0 means the item raises playerLevel instead of adding experience.
        /// </summary>
        public List<ItemCraftingDetails> details = new List<ItemCraftingDetails>();
        public Crafting(Player player, Tools tools)
        {
            this.player = player;
            this.tools = tools;

            // Adding, removing or reordering entries changes which menu number and which inventory
            // slot each item uses, since DoCrafting and ShowItem hard-code the slots 15..23.
            details.Add(new ItemCraftingDetails("Indiansky odev", 12, 0, "Indiani reaguju priatelsky", 10, 8, 10));
            details.Add(new ItemCraftingDetails("Zalesacky odev", 12, 0, "", 8, 99, 8));
            details.Add(new ItemCraftingDetails("Totem", 6, 8, "", 99, 99, 0));
            details.Add(new ItemCraftingDetails("Zalesacky vak", 8, 10, "Vacsia prestiz", 99, 99, 8));
            details.Add(new ItemCraftingDetails("Zalesacke cizmy", 8, 10, "Mensie skody pri nehodach", 99, 99, 6));
            details.Add(new ItemCraftingDetails("Lovecky luk", 6, 10, "Mensi bonus pri love", 99, 99, 3));
            details.Add(new ItemCraftingDetails("Puska medvedobijka", 6, 1, "", 10, 5, 0));
            details.Add(new ItemCraftingDetails("Cierny kolt", 6, 5, "Bonus v duely", 2, 99, 0));
            details.Add(new ItemCraftingDetails("Zalesacka dyka", 6, 10, "", 9, 99, 1));
        }

        /// <summary>
        /// Kontrola kozi, ci nami uvazovany vyrobok mozeme vyrobit
        /// </summary>
        /// <param name="amount">pocet poziadavanych kozi</param>
        /// <returns></returns>
        public bool CheckFursCount(int amount)
        {
            // Furs are counted in small-fur units: a medium fur is worth 4 and a big one 8. For
            // example, 2 small, 1 medium and 1 big fur give 2 + 4 + 8 = 14 units, which covers a
            // requirement of 12. A requirement of 0 passes whenever no fur count is negative.
            bool retVal = false;

            //toto mame k dispozicii
            int fs = player.fursSmall + (player.fursMedium * 4) + (player.fursBig * 8);
            if (fs >= amount)
                retVal = true;

            return retVal;
        }

        /// <summary>
        /// Chooses which furs pay amount small-fur units and removes them. It tries small furs
        /// alone first, then small and medium furs, then big ones. It does not check that the whole
        /// amount is available, so DoCrafting calls it only after CheckItemRequirement has passed.
        /// Furs are never split, so some mixes pay more than amount.
        /// </summary>
        public void SubstractFurs(int amount)
        {
            bool found = false;

            int cBig = 0;
            int cMedium = 0;
            int cSmall = 0;

            // Example: amount 5 with 6 small furs takes 5 small furs.
            if (amount <= player.fursSmall)
            {//pouzivame len male
                cSmall = amount;
                found = true;
            }

            if (!found)
            {//pouzivame len stredne
                //toto mame k dispozicii
                int fm = player.fursSmall + (player.fursMedium * 4);
                if (amount <= fm)
                {
                    // Example: amount 6 with 1 small and 2 medium furs gives cMedium 1 and cSmall
                    // 2. The single small fur cannot cover 2, so the branch below uses 2 medium
                    // furs instead, paying 8 units for 6.
                    cMedium = amount / 4;
                    cSmall = amount % 4;
                    // When the small furs don't cover the remainder, one more medium fur is used
                    // whole instead.
                    if (player.fursSmall<cSmall)
                    {
                        cMedium++;
                        cSmall = 0;
                    }
                    else if (cMedium > player.fursMedium)
                    {
                        //nahradime chybajuce stredne malymi
                        int cDiff = cMedium - player.fursMedium;
                        // Example: amount 9 with 5 small furs and 1 medium fur gives cMedium 2 and
                        // cSmall 1. One medium fur is missing, so 4 more small furs replace it,
                        // giving 1 medium and 5 small, which is exactly 9 units.
                        cMedium = player.fursMedium;
                        cSmall += cDiff * 4;
                    }
                    found = true;
                }
            }

            if (!found)
            {//uz pouzivame velke
                // Reached only when small and medium furs together fall short. Example: amount 12
                // with no small furs, 1 medium and 1 big fur gives cBig 1 and a remainder of 4,
                // which the medium fur pays.
                cBig = amount / 8;
                int remainder = amount % 8;
                if (cBig == 0)
                {
                    // Below 8 units a single big fur is used whole and the remainder is dropped.
                    // For example, amount 6 with 1 small and 1 medium fur still costs one big fur.
                    cBig = 1;
                }
                else
                {
                    cMedium = remainder / 4;
                    cSmall = remainder % 4;
                    // When the small furs don't cover the remainder, one medium fur is used whole,
                    // or one more big fur when there is no medium fur.
                    if (cMedium == 0 && player.fursSmall<cSmall)
                    {
                        // Example: amount 10 with 1 small fur and no medium fur gives cBig 1 and
                        // cSmall 2. The small fur is not enough and there is no medium fur, so a
                        // second big fur is taken, paying 16 units.
                        if (player.fursMedium > 0)
                            cMedium = 1;
                        else
                            cBig++;
                        cSmall = 0;
                    }
                    else if (cMedium > player.fursMedium)
                    {
                        //nahradime chybajuce stredne malymi
                        int cDiff = cMedium - player.fursMedium;
                        cMedium = player.fursMedium;
                        cSmall += cDiff * 4;
                    }
                }
                found = true;
            }

            if (!found)
            {
                Console.WriteLine("Error");
            }

            Console.WriteLine("Na pracu bolo pouzitych {0} velkych kozi", cBig);
            Console.WriteLine("Na pracu bolo pouzitych {0} strednzch kozi", cMedium);
            Console.WriteLine("Na pracu bolo pouzitych {0} malych kozi", cSmall);

            // The counts are subtracted only after they are printed, and the pause lets the player
            // read them before the caller goes on.
            player.fursSmall -= cSmall;
            player.fursMedium -= cMedium;
            player.fursBig -= cBig;

            tools.WaitForEnter();
        }

        public string GetItemName(int itemIndex)
        {
            // Gives names only for inventory slots 2, 5, 8, 9 and 10; any other index returns an
            // empty string, so the message prints without a name.
            string itemName = "";
            if (itemIndex == 2)
                itemName = "kolt SAA";
            if (itemIndex == 5)
                itemName = "puska Henryovka";
            if (itemIndex == 9)
                itemName = "paroh jelena";
            if (itemIndex == 10)
                itemName = "pazur medveda";
            if (itemIndex == 8)
                itemName = "rolka latky";

            return itemName;
        }

        /// <summary>
        /// Zobrazi detaily o vytvarani zvlastneho predmetu
        /// </summary>
        /// <param name="itemNo"></param>
        private void ShowSpecialItemRequirement(int itemNo)
        {
            // Prints the costs and rewards of details[itemNo] without checking whether the player
            // has them. itemNo is the zero-based list index, so a value outside 0..8 throws. Food
            // is shown as the time cost because SubWorkOnItem spends one food for each unit of
            // progress.
            Console.Clear();
            Console.WriteLine("Vyroba zvlastnych predmetov vyzaduje urcite zdroje.\n");

            ItemCraftingDetails ic = details[itemNo];

            Console.WriteLine("Detaily vyroby predmetu {0}:", ic.name);
            Console.WriteLine("Potrebny cas: {0} (zasoby jedla potrebne na dokoncenie predmetu)", ic.food);
            if (ic.requiredFurAmount != 0)
                Console.WriteLine("Potrebne mnozstvo kozi: {0}", ic.requiredFurAmount);

            if (ic.requiredItemIndex1 != 99)
            {
                Console.Write("Potrebny predmet: ");
                Console.ForegroundColor = tools.ColorItem;
                Console.WriteLine(GetItemName(ic.requiredItemIndex1));
                Console.ResetColor();
            }
            if (ic.requiredItemIndex2 != 99)
            {
                Console.Write("Potrebny predmet: ");
                Console.ForegroundColor = tools.ColorItem;
                Console.WriteLine(GetItemName(ic.requiredItemIndex2));
                Console.ResetColor();
            }
            Console.WriteLine("\nVyhody:");
            // The same exp == 0 rule makes FinalizeItem raise playerLevel instead of adding
            // experience.
            if (ic.exp == 0) // mame stale zalesacsky level, skusenosti sa priratavaju k nemu
                Console.WriteLine("Skusenost: Ziskavas +1 level zalesactva");
            else
                Console.WriteLine("Skusenost: {0} (mnozstvo skusenosti ziskanej za vyrobu)", ic.exp);
            
            string sp = ic.specialEffects;
            if(sp=="")
            {
                sp = "Ziadne";
            }
            Console.WriteLine("Zvlastne vlastnosti: {0}", sp);
        }
       
        /// <summary>
        /// Kontrola ci je mozne vyrobit dany predmet
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        private bool CheckItemRequirement(int itemNo)
        {
            // Runs every check without stopping at the first failure, so all missing items and a
            // fur shortage are listed together in the negative colour. A food shortage clears the
            // result without printing a message. The full food cost is required up front, even
            // though SubWorkOnItem lets the work be spread over several visits.
            bool retVal = true;
            
            ItemCraftingDetails ic = details [itemNo];

            Console.ForegroundColor = tools.ColorNegative;
            
            //jedlo
            if (player.food < ic.food)
                retVal = false;
            
            //predmety
            if (ic.requiredItemIndex1 != 99)
            {
                // A required slot counts as present when it holds at least 1; DoCrafting later
                // takes exactly one from each required slot.
                if (player.invertory[ic.requiredItemIndex1] <1)
                {
                    Console.WriteLine("Chyba ti predmet {0}!", GetItemName(ic.requiredItemIndex1));
                    retVal = false;
                }
            }
            if (ic.requiredItemIndex2 != 99)
            {
                if (player.invertory[ic.requiredItemIndex2] <1)
                {
                    Console.WriteLine("Chyba ti predmet {0}!", GetItemName(ic.requiredItemIndex2));
                    retVal = false;
                }
            }
            
            //kozie
            if (!CheckFursCount(ic.requiredFurAmount))
            {
                Console.WriteLine("Nemas dostatok kozi!");
                retVal = false;
            }
            Console.ResetColor();

            if (retVal == true)
            {
                Console.ForegroundColor = tools.ColorPositive;
                Console.WriteLine("Vsetky podmienky su splnene!");
                Console.ResetColor();
            }
            return retVal;
        }

        public void FinalizeItem(int itemIndex)
        {
            // Sets the progress counter to 99 and writes 1 to inventory slot 15 + itemIndex.
            // ShowItem colours the menu line from that slot, and DoCrafting reads the same slot
            // through CheckItem(14 + d) to turn away a second copy.
            player.craftingTimes[itemIndex] = 99;
            //zapiseme do inventara
            player.invertory[15 + itemIndex] = 1;
            player.exp += details[itemIndex].exp;
            if (details[itemIndex].exp == 0)
                player.playerLevel++;
        }
       
        /// <summary>
        /// Zisti kvalitu vytvoreneho predmetu
        /// </summary>
        /// <param name="itemIndex">0..8</param>
        public bool TestQuality(int itemIndex)
        {
            // Uses one percentile roll against bands that all move up 5 for each crafting point.
            // With crafting 0, a roll up to 5 gives result 1 (a perfect item and +10 exp), 6 to 75
            // gives result 0, 76 to 85 gives result 2 (failure) and above 85 gives result 3
            // (failure plus injurySmall damage). Each later test overrides the earlier one, so as
            // crafting grows the two failure bands move toward the top of the range.
            int failureCritical = 5 + player.crafting * 5;
            int success = 75 + player.crafting * 5;
            int successCritical = 85 + player.crafting * 5;

            int roll = tools.Dice100();
            int result = 0; //0.. OK, 1..special, 2..fail, 3.. fail with injury
            if (roll <= failureCritical)
                result = 1;
            if (roll > success)
                result = 2;
            if (roll > successCritical)
                result = 3;

            Console.WriteLine("Hod na uspech: {0} vs {1} (podhadzujeme)", roll, success);
            // Crafting skill rises after every test, whatever the outcome, so the next attempt
            // uses higher thresholds.
            player.crafting++;

            // Only results 2 and 3 clear itemMade. SubWorkOnItem uses it to choose between
            // FinalizeItem and setting progress back by one.
            bool itemMade = true;
            if (result == 0)
            {
                Console.ForegroundColor = tools.ColorPositive;
                Console.WriteLine("Podarilo sa ti vyrobit predmet '{0}'!", details[itemIndex].name);
                Console.ResetColor();
            }

            if (result == 1)
            {
                Console.ForegroundColor = tools.ColorPositive;
                Console.WriteLine("Perfektna praca! Podarilo sa ti vyrobit predmet '{0}', v naozaj skvelom prevedeni!", details[itemIndex].name);
                Console.WriteLine("Ziskavas cenne skusenosti!");
                Console.ResetColor();
                player.exp += 10;
            }

            if (result ==2)
            {
                Console.ForegroundColor = tools.ColorNegative;
                Console.WriteLine("Zial, predmet '{0}' sa ti nepodarilo vyrobit!", details[itemIndex].name);
                Console.WriteLine("Ziskavas vsak cenne skusenosti! Musis skusat dalej!");
                Console.ResetColor();
                itemMade = false;
            }

            if (result == 3)
            {
                Console.ForegroundColor = tools.ColorNegative;
                Console.WriteLine("Zial, predmet '{0}' sa ti nepodarilo vyrobit!", details[itemIndex].name);
                Console.WriteLine("Nie len ze si prisiel o materialy, ale este si sa aj poranil nozom!");
                Console.WriteLine("Ziskavas vsak cenne skusenosti, nabuduce to urcite vyjde!");
                Console.ResetColor();
                player.health -= Player.injurySmall;
                itemMade = false;
            }

            return itemMade;
        }

        /// <summary>
        /// Vykonanie krokov potrebnych pre dokončenie predmetu
        /// </summary>
        /// <param name="itemIndex">vyrabany predmet</param>
        public void SubWorkOnItem(int itemIndex)
        {
            // Progress for each item is kept in player.craftingTimes, and the item's food value is
            // the total work needed, so hoursDiff is the work still left. Example: an item needing
            // 12 with 5 already done offers a choice of 0 to 7.
            int crTimes = player.craftingTimes[itemIndex];

            Console.Clear();
            if (crTimes > 0)
            {
                Console.WriteLine("Na vyrobe tohto predmetu si uz pracoval.\n");
            }
            else
            {
                Console.WriteLine("Chystas sa vyrobit specialny predmet.\n");
            }

            int hours = details[itemIndex].food;
            int hoursDiff = hours - crTimes;

            Console.WriteLine("Aktualny stav: {0} z {1}\n", crTimes, hours);

            Console.WriteLine("Zasoby jedla: {0}", player.food);
            // An item not worked on yet takes at least 1, since its materials are already taken.
            int minHours = crTimes > 0 ? 0 : 1;
            Console.WriteLine("Kolko jedla (casu) minies? ({0}-{1})", minHours, hoursDiff);
            int i = tools.GetNumber(minHours, hoursDiff);
            // GetNumber limits the choice to minHours..hoursDiff, but the food limit is checked
            // separately here.
            if (i > player.food)
            {
                Console.WriteLine("Nemas tolko jedla!");
                tools.WaitForEnter();
                return;
            }

            // Choosing 0 is possible only for an item already in progress, and it leaves progress
            // and food unchanged.
            if (i == 0)
            {
                Console.WriteLine("Tentokrat si teda na vyrobe predmetu {0} nepokracoval.", details[itemIndex].name);
                tools.WaitForEnter();
                return;
            }

            player.craftingTimes[itemIndex] += i;
            Console.WriteLine("Pracoval si na vyrobe predmetu...");
            Console.WriteLine("Minul si {0} ks jedla zo zasob...", i);

            //minieme to
            player.food -= i;
            
            // Only spending exactly the remaining amount finishes the item. A smaller amount
            // leaves it in progress for a later visit from DoCrafting.
            if(i==hoursDiff)
            {//predmet je hotovy
                //teraz kontrola kvality vyrobeneho predmetu
                bool res = TestQuality(itemIndex);
                if(res)
                {
                    FinalizeItem(itemIndex);
                }
                else
                {
                    // On failure, progress drops back by one, so the next visit offers 0 to 1, and
                    // one more food retries the quality test. The materials are not taken again,
                    // because DoCrafting charges them only while progress is 0. Example: 12 needed
                    // and failed at 12 leaves progress at 11.
                    player.craftingTimes[itemIndex]--;
                }
                tools.WaitForEnter();
                return;
            }
            Console.WriteLine("Predmet {0} stale nie je hotovy.", details[itemIndex].name);
            tools.WaitForEnter();
        }
        
        private void ShowItem(int index, string msg)
        {
            // Colours the menu line when the slot holds the finished item; slots 15..23 match
            // details 0..8.
            if (player.invertory[index] > 0)
            {//predmet uz mame vytvoreny
                tools.Writec(tools.ColorPositive, msg);
            }
            else
            {
                Console.WriteLine(msg);
            }
        }

        /// <summary>
        /// Vypise zoznam predmetov, ktore je mozne vyrobit
        /// </summary>
        /// <returns></returns>
        public int DoCrafting()
        {
            // Loops until option 10 is chosen. Option d refers to details[d - 1], progress slot d
            // - 1 and inventory slot 14 + d. The only result other than 0 is 4, returned when
            // health has fallen to 0 or below, which a result-3 quality test can cause.
            int result = 0;
            int d = 0;
            while (d != 10)
            {
                Console.Clear();

                Console.WriteLine("V zrube mas malu dielnu.\n");
                Console.WriteLine("Tvoja zrucnost vyroby predmetov: {0}\n", player.crafting);

                Console.WriteLine("Mozes vyrabat nasledovne predmety:\n");
                ShowItem(15, "1. Indiansky odev");
                ShowItem(16, "2. Zalesacky odev");
                ShowItem(17, "3. Totem pred zrubom");
                ShowItem(18, "4. Specialny vak");
                ShowItem(19, "5. Zalesacke cizmy");
                ShowItem(20, "6. Lovecky luk");
                ShowItem(21, "7. Pusku medvedobijku");
                ShowItem(22, "8. Cierny kolt");
                ShowItem(23, "9. Zalesacku dyku");
                Console.WriteLine("10. Odist");

                d = tools.GetNumber(1, 10);
                if (d != 10)
                {
                    if (player.CheckItem(14 + d) == true)
                    {//ak mame vyrobeny dany predmet,potom sa ho nemozeme pokusit vyrobit zas
                        Console.WriteLine("Tento zvlastny predmet uz mas vyrobeny. Nemozes ich mat viacero.");
                        tools.WaitForEnter();
                    }
                    else
                    {
                        // An item already in progress skips the requirement screen and its
                        // materials, since those were paid when work started.
                        if (player.craftingTimes[d - 1] > 0)
                        {
                            //na predmete sme uz pracovali
                            SubWorkOnItem(d - 1);
                        }
                        else
                        {
                            ShowSpecialItemRequirement(d - 1);
                            tools.El();
                            bool retval = CheckItemRequirement(d - 1);
                            tools.WaitForEnter();

                            // The yes/no question appears only when every requirement is met,
                            // because && stops at a false retval.
                            if (retval == true && tools.GetYesNo("Chces vyrobit tento predmet? (a/n)"))
                            {
                                //odoberiem predmety z inventaru
                                int rii = details[d - 1].requiredItemIndex1;
                                // Materials are taken before any work is done. Because progress is
                                // still 0, SubWorkOnItem then asks for at least 1 unit of work.
                                if (rii != 99)
                                    player.invertory[rii] -= 1;
                                rii = details[d - 1].requiredItemIndex2;
                                if (rii != 99)
                                    player.invertory[rii] -= 1;

                                //teraz odoberieme aj pozadovany pocet kozi
                                int fur = details[d - 1].requiredFurAmount;
                                SubstractFurs(fur);

                                //teraz pracujeme na predmete - spotreba jedla
                                SubWorkOnItem(d - 1);
                            }
                        }
                    }
                }
            }

            //ak sme tu, zaoberame sa ukoncenim crafting, zaznacime event
            result = 0;
            // Health is checked only once the player leaves the menu, not after each attempt.
            if (player.health <= 0)
            {
                result = 4;
            }
            return result;
        }

    }
}
