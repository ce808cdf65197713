/*
 * Runs the whole game loop on top of one shared Player and one Tools helper. StartGame resets the
 * player, applies the chosen origin's bonuses and enters LocationCabin, the cabin menu that loops
 * until the game ends. Each cabin choice either runs a screen here (shopping, supplies, resting,
 * training) or hands the same player and tools to a Hunting, Fishing, Traveling or Crafting
 * object. Those return an integer state. The cabin loop turns that state into extra experience, a
 * game-over screen or a win. After every action it also checks level-ups and skill-ups.
 */
namespace Divocina
{
    /// <summary>
    /// Core - hlavna logika hry (spracovanie ostatnych tried pod jeden strop).
    /// </summary>
    public class Core
    {
        /// <summary>
        /// Shared by every activity object created below and mutated in place. A new game or a load
        /// resets it through PreparePlayer instead of replacing the instance.
        /// </summary>
        public Player player;
        /// <summary>
        /// Supplies all numeric menu input (GetNumber with inclusive bounds), Enter pauses, yes/no
        /// prompts and the highlight colour used for the legend title.
        /// </summary>
        public Tools tools;

        /// <summary>
        /// Constructor
        /// </summary>
        public Core()
        {
            // Both objects live as long as this Core, so Program can run several games in a row
            // with the same instances.
            player = new Player();
            tools = new Tools();
        }

        /// <summary>
        /// Vrati slovnu interpreciu povodu. (Dobrodruh, Kreativny clovek atd.)
        /// </summary>
        /// <param name="origin">Povod v cislach</param>
        /// <returns>Povod v slovach</returns>
        private string GetPlayerOrigin(int origin)
        {
            // Any origin outside 1 to 4, for example 0 in a player that never went through
            // CreateCharacter, falls through every test and yields "none". The tests are
            // independent ifs, but at most one can match.
            string strOrigin = "none";
            if (origin == 1) { strOrigin = "Dobrodruh (lahka)"; }
            if (origin == 2) { strOrigin = "Kreativny clovek (normalna)"; }
            if (origin == 3) { strOrigin = "Pobrezne mestecko (normalna)"; }
            if (origin == 4) { strOrigin = "Strateny clen rodiny cestovatelov (tazka)"; }
            return strOrigin;
        }

        /// <summary>
        /// Vrati slovnu intepretaciu obtiaznosti podla povodu.
        /// </summary>
        /// <param name="origin">Povod</param>
        /// <returns>Obtaznost v slovach</returns>
        private string GetDifficulty(int origin)
        {
            // Same origin numbers as GetPlayerOrigin, collapsed to a difficulty word for the end
            // screens. Origins 2 and 3 both give "normalnej", and anything outside 1 to 4 gives
            // "none".
            string difficulty = "none";
            if (origin == 1) { difficulty = "lahkej"; }
            if (origin == 2) { difficulty = "normalnej"; }
            if (origin == 3) { difficulty = "normalnej"; }
            if (origin == 4) { difficulty = "tazkej"; }
            return difficulty;
        }

        /// <summary>
        /// Detaily postavy
        /// </summary>
        private void CreateCharacter()
        {
            // Only the origin is chosen here. It is stored on the player so the journal and end
            // screens can describe it later.
            Console.Clear();
            Console.WriteLine("O tajomnom zalesakovi je vsak treba povedat cosi viac.\nCo je ten zalesak zac?\n\n");
            Console.WriteLine("1. Vraj je to srdcom dobrodruh (+lov, +strelba, lahka obt.)");
            Console.WriteLine("2. Vraj je to velmi kreativny clovek (+vyroba, +rybarcenie, normalna obt.)");
            Console.WriteLine("3. Vraj pochadza z pobrezneho mestecka (+rybarcenie, +peniaze, normalna obt.)");
            Console.WriteLine("4. Vraj je to strateny clen istej rodiny cestovatelov (+peniaze, tazka obt.)");
            // GetNumber is given the range 1 to 4 matching the four printed options, so exactly
            // one of the bonus lines below applies.
            int playerOrigin = tools.GetNumber(1, 4);
            player.origin = playerOrigin;
            // Origin bonuses are added on top of whatever PreparePlayer set. Origin 1 gains
            // hunting, shooting and 3 maximum health. Origins 2 and 3 lose 3 maximum health, and
            // health is refilled to the new maximum in all three cases. Origin 3 also gains evade
            // and 50 money. Origin 4 changes only money (+20), leaving health as it was.
            if (playerOrigin == 1) { player.hunting++; player.shooting++; player.healthMax += 3; player.health = player.healthMax; }
            if (playerOrigin == 2) { player.crafting++; player.fishing++; player.healthMax -= 3; player.health = player.healthMax; }
            if (playerOrigin == 3) { player.evade++; player.fishing++; player.healthMax -= 3; player.health = player.healthMax; player.money += 50; }
            if (playerOrigin == 4) { player.money += 20; }
        }

        /// <summary>
        /// Start novej hry.
        /// </summary>
        public void StartGame()
        {
            // vycisti sa hraci invertor
            player.PreparePlayer();

            // vytvori sa charakter
            CreateCharacter();

            // hra sa uvedie do prveho stretnutia s pouzivatelom
            LocationCabin();
        }

        /// <summary>
        /// Vypise prehlad zasob, hraca a jeho zrucnosti
        /// </summary>
        private void ActionShowSupplies()
        {
            // The overview is three screens in a row, each closed by WaitForEnter: stocks and
            // owned goods, the personal journal, then special items.
            Console.Clear();
            Console.WriteLine("Zasoby:\n");
            Console.WriteLine($"Jedlo (maso):           {player.food}");
            Console.WriteLine($"Kozusiny male:          {player.fursSmall}");
            Console.WriteLine($"Kozusiny stredne velke: {player.fursMedium}");
            Console.WriteLine($"Kozusiny velke:         {player.fursBig}\n");
            // vypis invertara
            if (player.invertory[0] > 0) { Console.WriteLine("Pistol Volcanic ({0})", player.invertory[0]); }
            // Like slot 0 above, slots 1 to 6 hold weapon counts. Each is printed with its count
            // in brackets, and only when the count is above zero.
            if (player.invertory[1] > 0) { Console.WriteLine("Pistol Smiss&Wesson ({0})", player.invertory[1]); }
            if (player.invertory[2] > 0) { Console.WriteLine("Pistol Colt SAA ({0})", player.invertory[2]); }
            if (player.invertory[3] > 0) { Console.WriteLine("Puska zadovka ({0})", player.invertory[3]); }
            if (player.invertory[4] > 0) { Console.WriteLine("Puska predovka ({0})", player.invertory[4]); }
            if (player.invertory[5] > 0) { Console.WriteLine("Puska Henryovka ({0})", player.invertory[5]); }
            if (player.invertory[6] > 0) { Console.WriteLine("Puska Winchestrovka ({0})", player.invertory[6]); }
            // vypis vyrobkov
            if (player.invertory[8] > 0) { Console.WriteLine("Rolka latky ({0})", player.invertory[8]); }
            // Slot 8 (cloth) shows a count, while slots 9, 10, 11 and 13 only report that the item
            // is owned.
            if (player.invertory[9] > 0) { Console.WriteLine("Mas jelenie parozie"); }
            if (player.invertory[10] > 0) { Console.WriteLine("Mas medvedie pazure"); }
            if (player.invertory[11] > 0) { Console.WriteLine("Mas rybarsku siet"); }
            if (player.invertory[13] > 0) { Console.WriteLine("Mas cln"); }
            // peniaze
            Console.WriteLine($"\nPeniaze: {player.money}");
            // Pauses so the stock page stays visible before the screen is cleared for the journal.
            tools.WaitForEnter();

            Console.Clear();
            Console.WriteLine("Osobny dennik:\n");
            Console.WriteLine($"Meno:       {player.name}");
            // The stored origin number is translated to text, so an unset or unknown origin shows
            // "none".
            Console.WriteLine($"Povod:      {GetPlayerOrigin(player.origin)}");
            Console.WriteLine($"Úroveň:     {player.playerLevel} ({player.GetLegendStatus()})");
            Console.WriteLine($"Skusenost:  {player.exp}");
            Console.WriteLine($"\nZdravie:    {player.health}/{player.healthMax}");
            // The "/10" matches the threshold in LocationCabin, where 10 or more skill experience
            // raises the skill by one and resets it to 0.
            Console.WriteLine($"\nLov:        {player.hunting} (exp:{player.expHunting}/10)");
            Console.WriteLine($"Rybarcenie: {player.fishing} (exp:{player.expFishing}/10)");
            Console.WriteLine($"Strelba:    {player.shooting} (exp:{player.expShooting}/10) [si {player.ShootingDescription()}]");
            Console.WriteLine($"Uhybanie:   {player.evade} (exp:{player.expEvade}/10)");
            tools.WaitForEnter();

            Console.Clear();
            Console.WriteLine("Zvlastne predmety:\n");
            // Slots 15 to 23 are listed only when DoWeHaveSpecialItem reports at least one special
            // item. Otherwise a single "none owned" line is printed.
            if (player.DoWeHaveSpecialItem())
            {
                if (player.invertory[15] > 0) { Console.WriteLine("Mas indiansky odev"); }
                if (player.invertory[16] > 0) { Console.WriteLine("Mas zalesacky odev"); }
                if (player.invertory[17] > 0) { Console.WriteLine("Mas totem pred zrubom"); }
                if (player.invertory[18] > 0) { Console.WriteLine("Mas specialny vak"); }
                if (player.invertory[19] > 0) { Console.WriteLine("Mas zalesacke cizmy"); }
                if (player.invertory[20] > 0) { Console.WriteLine("Mas lovecky luk"); }
                if (player.invertory[21] > 0) { Console.WriteLine("Mas pusku medvedobijku"); }
                if (player.invertory[22] > 0) { Console.WriteLine("Mas ciernu pistol"); }
                if (player.invertory[23] > 0) { Console.WriteLine("Mas zalesacku dyku"); }
            }
            else { Console.WriteLine("Nevlastnis ziaden zvlastny predmet."); }
            tools.WaitForEnter();
        }

        /// <summary>
        /// Hranie sa v prostredi, ktore predstavuje lovenie.
        /// </summary>
        /// <returns>Integer 0 = all right, 1 = game over, 2 = dalsie kolo</returns>
        private int GoHunting()
        {
            // A fresh Hunting object is built for every trip but works on the shared player. Its
            // return code goes straight to LocationCabin, where 1 ends the game and 2 adds 3
            // experience.
            Hunting hunting = new Hunting(player, tools);
            return hunting.ActionHunting();
        }

        /// <summary>
        /// Hranie sa v prostredi, ktore predstavuje rybarcenie.
        /// </summary>
        /// <returns>Integer 0 = all right, 1 = game over, 2 = dalsie kolo</returns>
        private int GoFishing()
        {
            // Same pattern as GoHunting: a new Fishing object per trip over the shared player,
            // with the code returned unchanged to the cabin loop.
            Fishing fishing = new Fishing(player, tools);
            return fishing.ActionFishing();
        }

        /// <summary>
        /// Hranie sa v prostredi, ktore predstavuje cestovanie do mesta.
        /// </summary>
        /// <returns>Integer 0 = all right, 1 = game over, 2 = dalsie kolo, 4 = smrt na zranenia</returns>
        private int GoToCity()
        {
            // na zaciatok - cestuje sa
            Traveling traveling = new Traveling(player, tools);
            // A result of 2 means the trip reached the village. Any other result is returned
            // without shopping or a return journey.
            int travelResult = traveling.ActionTraveling();

            // ak sa muselo cestovat, chod aj nakupovat
            if (travelResult == 2)
            {
                // The town trip pays 2 experience here, and LocationCabin adds 3 more for state 2,
                // so a completed trip gives 5 in total.
                player.exp += 2;
                ActionShopping();
                Console.Clear();
                Console.WriteLine("Cestujes nazad k zrubu.\n");
                // The return journey reuses the same Traveling object to roll its random events
                // again. This can change food or health after shopping.
                traveling.CheckRandomEvents();
                // kontrola zivota a zasob (po ceste mozne udalosti)
                if (player.food <= 0) { travelResult = 1; }
                // Health is checked after food, so 4 (death from wounds) overrides 1 (starvation)
                // when both apply. For example, food 0 and health -2 gives 4. Here food of exactly
                // 0 already counts as starvation.
                if (player.health <= 0) { travelResult = 4; }
            }

            // vysledok lokacie do hlavne logiky
            return travelResult;
        }

        /// <summary>
        /// Obchodovanie s obchodnikom (predaj, nakup).
        /// </summary>
        private void ActionShopping()
        {
            // The shop menu repeats until choice 5. Every other choice runs its sub-screen and
            // then comes back to this menu.
            int shoppingInput = 0;
            while (shoppingInput != 5)
            {
                Console.Clear();
                Console.WriteLine("Si v dedine, u obchodnika\n");
                Console.WriteLine("1. Predat kozusiny");
                Console.WriteLine("2. Predat predmety");
                Console.WriteLine("3. Kupit predmety");
                Console.WriteLine("4. Kupit zasoby");
                Console.WriteLine("5. Ist domov");
                shoppingInput = tools.GetNumber(1, 5);

                // predaj
                if (shoppingInput == 1)
                {
                    // Each fur size is priced separately by the static Player prices. For example,
                    // 3 small and 1 big fur sell for 3 × priceFurSmall + priceFurBig. Zero furs
                    // give a sum of 0 and still ask for confirmation.
                    int priceSmallFurs = player.fursSmall * Player.priceFurSmall;
                    int priceMediumFurs = player.fursMedium * Player.priceFurMedium;
                    int priceBigFurs = player.fursBig * Player.priceFurBig;
                    int sellingSum = priceSmallFurs + priceMediumFurs + priceBigFurs;

                    Console.Clear();
                    Console.WriteLine("Predas nasledovne kozusiny:\n");
                    Console.WriteLine($"Kozusiny male: {player.fursSmall}, za {priceSmallFurs}$");
                    Console.WriteLine($"Kozusiny stredne velke: {player.fursMedium}, za {priceMediumFurs}$");
                    Console.WriteLine($"Kozusiny velke: {player.fursBig}, za {priceBigFurs}$");
                    Console.WriteLine($"\nSpolu za: {sellingSum}$");
                    Console.WriteLine($"\nSuhlasis s predajom (a/n)?");
                    // Only "a" or an empty line (just Enter) confirms. Any other input, including
                    // "A" or "n", leaves furs and money unchanged and returns to the shop menu.
                    string inputText = Console.ReadLine();
                    if (inputText == "a" || inputText == "")
                    {
                        // predane vsetko
                        player.fursSmall = 0;
                        player.fursMedium = 0;
                        player.fursBig = 0;
                        // kasa pribudne
                        player.money += sellingSum;
                        // All furs are sold at once; there is no partial sale.
                        Console.WriteLine($"\nPredal si kozusiny za {sellingSum}$.");
                        tools.WaitForEnter();
                    }
                }

                // predaj zbani a latky
                if (shoppingInput == 2)
                {
                    // The inner sell loop runs until 8 is chosen, or until nothing sellable is
                    // left, in which case sellChoice is forced to 8.
                    int sellChoice = 0;
                    while (sellChoice != 8)
                    {
                        Console.Clear();
                        Console.WriteLine("Predaj zasob (rozny tovar):\n");
                        // zobrazenie
                        bool nothingToSell = true;
                        // Only owned goods are listed, and the menu numbers stay fixed. The
                        // printed list can therefore skip numbers: owning only cloth shows just 7
                        // and 8.
                        if (player.invertory[0] > 0) { Console.WriteLine($"1. Pistol Volcanic ... {Player.priceColt1}$"); nothingToSell = false; }
                        if (player.invertory[1] > 0) { Console.WriteLine($"2. Pistol Smiss&Wesson ... {Player.priceColt2}$"); nothingToSell = false; }
                        if (player.invertory[2] > 0) { Console.WriteLine($"3. Pistol Colt SAA ... {Player.priceColt3}$"); nothingToSell = false; }
                        if (player.invertory[3] > 0) { Console.WriteLine($"4. Puska zadovka ... {Player.priceRifle1}$"); nothingToSell = false; }
                        if (player.invertory[4] > 0) { Console.WriteLine($"5. Puska predovka ... {Player.priceRifle2}$"); nothingToSell = false; }
                        if (player.invertory[5] > 0) { Console.WriteLine($"6. Puska Henryovka ... {Player.priceRifle3}$"); nothingToSell = false; }
                        if (player.invertory[8] > 0) { Console.WriteLine($"7. Latka ... {Player.priceCloth}$"); nothingToSell = false; }

                        // ak je co predat
                        if (nothingToSell == false)
                        {
                            Console.WriteLine("8. Opustit obchod");
                            Console.WriteLine("\nMas {0}$.", player.money);
                            Console.WriteLine("\nChces nieco predat?");
                            // GetNumber accepts any number from 1 to 8, including ones that were
                            // not listed. An unowned pick fails its slot check below and prints
                            // the "no such item" message.
                            sellChoice = tools.GetNumber(1, 8);
                            bool nobodyHasThis = true;
                            // Menu items 1 to 6 map to slots 0 to 5 through sellChoice - 1, and
                            // item 7 maps to slot 8 (cloth). Each sale removes exactly one piece.
                            if (sellChoice < 8)
                            {
                                if (sellChoice == 1 && player.invertory[sellChoice - 1] > 0)                                { Console.WriteLine($"Predal si pistol Volcanic za {Player.priceColt1}$."); player.money += Player.priceColt1; player.invertory[sellChoice - 1] -= 1; nobodyHasThis = false; }
                                if (sellChoice == 2 && player.invertory[sellChoice - 1] > 0)                                { Console.WriteLine($"Predal si pistol Smiss&Wesson za {Player.priceColt2}$."); player.money += Player.priceColt2; player.invertory[sellChoice - 1] -= 1; nobodyHasThis = false; }
                                if (sellChoice == 3 && player.invertory[sellChoice - 1] > 0)                                { Console.WriteLine($"Predal si pistol Colt SAA za {Player.priceColt3}$."); player.money += Player.priceColt3; player.invertory[sellChoice - 1] -= 1; nobodyHasThis = false; }
                                if (sellChoice == 4 && player.invertory[sellChoice - 1] > 0)                                { Console.WriteLine($"Predal si pusku zadovku za {Player.priceRifle1}$."); player.money += Player.priceRifle1; player.invertory[sellChoice - 1] -= 1; nobodyHasThis = false; }
                                if (sellChoice == 5 && player.invertory[sellChoice - 1] > 0)                                { Console.WriteLine($"Predal si pusku predovku za {Player.priceRifle2}$."); player.money += Player.priceRifle2; player.invertory[sellChoice - 1] -= 1; nobodyHasThis = false; }
                                if (sellChoice == 6 && player.invertory[sellChoice - 1] > 0)                                { Console.WriteLine($"Predal si pusku Henryovku za {Player.priceRifle3}$."); player.money += Player.priceRifle3; player.invertory[sellChoice - 1] -= 1; nobodyHasThis = false; }
                                if (sellChoice == 7 && player.invertory[8] > 0)                                             { Console.WriteLine($"Predal si latku za {Player.priceCloth}$."); player.money += Player.priceCloth; player.invertory[8] -= 1; nobodyHasThis = false; }
                                // nobodyHasThis stays true only when the chosen slot was empty, so
                                // the message never follows a successful sale.
                                if (nobodyHasThis) { Console.WriteLine("\nNemas taky predmet!"); }
                            }
                        }
                        else { Console.WriteLine("Nemas nic, co by sa dalo spenazit."); sellChoice = 8; }
                        // pokracovat
                        tools.WaitForEnter();
                    }
                }
                
                // nakup zbrani a latky
                if (shoppingInput == 3)
                {
                    // Unlike the sell screen, every item is always listed, whatever the player
                    // owns. The loop ends only on choice 8.
                    int buyChoice = 0;
                    while (buyChoice != 8)
                    {
                        Console.Clear();
                        Console.WriteLine("Kupovanie zasob (rozny tovar):\n");

                        Console.WriteLine("\n1. Pistol Volcanic ... {0}$", Player.priceColt1);
                        Console.WriteLine("2. Pistol Smiss&Wesson ... {0}$", Player.priceColt2);
                        Console.WriteLine("3. Pistol Colt SAA ... {0}$", Player.priceColt3);
                        Console.WriteLine("4. Puska zadovka ... {0}$", Player.priceRifle1);
                        Console.WriteLine("5. Puska predovka ... {0}$", Player.priceRifle2);
                        Console.WriteLine("6. Puska Henryovka ... {0}$", Player.priceRifle3);
                        Console.WriteLine("7. Rolka latky ... {0}$", Player.priceCloth);
                        Console.WriteLine("8. Opustit obchod");
                        Console.WriteLine("\nMas {0}$.", player.money);
                        Console.WriteLine("\nChces nieco kupit?");

                        // Choices 1 to 7 each buy one piece per pass.
                        buyChoice = tools.GetNumber(1, 8);
                        bool notBought = true;
                        if (buyChoice < 8)
                        {
                            // A purchase goes through only when money is at least the price, so
                            // money can reach exactly 0 but never goes below it. Choices 1 to 6
                            // land in slots 0 to 5, and choice 7 (cloth) goes to slot 8.
                            if (buyChoice == 1 && player.money >= Player.priceColt1) { Console.WriteLine($"Kupil si pistol Volcanic za {Player.priceColt1}$."); player.money -= Player.priceColt1;  player.invertory[buyChoice - 1] += 1; notBought = false; }
                            if (buyChoice == 2 && player.money >= Player.priceColt2) { Console.WriteLine($"Kupil si pistol Smiss&Wesson za {Player.priceColt2}$."); player.money -= Player.priceColt2;  player.invertory[buyChoice - 1] += 1; notBought = false; }
                            if (buyChoice == 3 && player.money >= Player.priceColt3) { Console.WriteLine($"Kupil si pistol Colt SAA za {Player.priceColt3}$."); player.money -= Player.priceColt3;  player.invertory[buyChoice - 1] += 1; notBought = false; }
                            if (buyChoice == 4 && player.money >= Player.priceRifle1) { Console.WriteLine($"Kupil si pusku zadovku za {Player.priceRifle1}$."); player.money -= Player.priceRifle1;  player.invertory[buyChoice - 1] += 1; notBought = false; }
                            if (buyChoice == 5 && player.money >= Player.priceRifle2) { Console.WriteLine($"Kupil si pusku predovku za {Player.priceRifle2}$."); player.money -= Player.priceRifle2;  player.invertory[buyChoice - 1] += 1; notBought = false; }
                            if (buyChoice == 6 && player.money >= Player.priceRifle3) { Console.WriteLine($"Kupil si pusku Henryovka za {Player.priceRifle3}$."); player.money -= Player.priceRifle3;  player.invertory[buyChoice - 1] += 1; notBought = false; }
                            if (buyChoice == 7 && player.money >= Player.priceCloth) { Console.WriteLine($"Kupil si rolku latky za {Player.priceCloth}$."); player.money -= Player.priceCloth; player.invertory[8] += 1; notBought = false; }
                            // For choices 1 to 7 the only way to get here is too little money, so
                            // the message names that reason.
                            if (notBought) { Console.WriteLine("\nNemas dostatok penazi!"); }
                        }
                        
                        // The pause also runs after choice 8, just before the loop ends.
                        tools.WaitForEnter();
                    }
                }
                
                // nakup zasob
                if (shoppingInput == 4)
                {
                    Console.Clear();
                    Console.WriteLine("Kupovanie zasob:\n");

                    Console.WriteLine("Zasoby nakup - {0}$ za 1 balik (10 ks) masa.", Player.priceMeat);
                    Console.WriteLine("\nMas {0}$.", player.money);
                    Console.WriteLine("\nKolko balikov chces kupit (0-10)?");

                    // Choosing 0 leaves without buying. Any other amount is charged in full or not
                    // at all.
                    int buyAmount = tools.GetNumber(0, 10);
                    if (buyAmount != 0)
                    {
                        // For example, 3 packages cost 3 × priceMeat and add 30 meat. If the total
                        // exceeds money, nothing is bought; the amount is never reduced to what is
                        // affordable.
                        int buyPrice = buyAmount * Player.priceMeat;
                        if (buyPrice <= player.money)
                        {
                            int buyContent = buyAmount * 10;
                            // zaplatenie a pridanie
                            player.food += buyContent;
                            player.money -= buyPrice;
                            // vypis
                            Console.WriteLine($"\nNakupil si {buyAmount} balikov zasob ({buyContent}ks masa) za {buyPrice}$.\n");
                            // pokracovat
                            tools.WaitForEnter();
                        }
                        else { Console.WriteLine("\nNemas dostatok penazi!\n"); tools.WaitForEnter(); }
                    }
                    else
                    {
                        // pokracovanie
                        Console.WriteLine("\nOdchadzas z obchodu bez nakupovania.\n");
                        tools.WaitForEnter();
                    }
                }
            }
        }

        /// <summary>
        /// Trenie strelba z pusky/zbrane pre zlepsenie strelby.
        /// </summary>
        /// <returns>Integer: 0 = all right, 1 = game over</returns>
        private int ActionTraining()
        {
            // Returned to the cabin loop as the player state: 0 continues and 1 is the starvation
            // game over.
            int wrongFlow = 0;
            // je co trenovat?
            Console.Clear();
            Console.WriteLine("Trening:\n");
            // Without a gun, no experience is gained and no food is spent.
            if (player.DoWeHaveGun())
            {
                Console.WriteLine("Znacnu cast pobedia si stravil trenovanim strelby.");
                Console.WriteLine("Zlepsujes sa! (+2 exp. strelba, -1 zo zasob)");
                // zlepsi sa
                player.expShooting += 2;
                // Each session gives 2 shooting experience for one food, so five sessions reach
                // the threshold of 10 that LocationCabin turns into +1 shooting.
                player.food--;
            }
            else { Console.WriteLine("Nemas zbran, s ktorou by sa dalo trenovat!"); }
            tools.WaitForEnter();
            // chybny tok
            if (player.food < 0) { wrongFlow = 1; }
            // Food may drop to 0 and the game goes on. Only a negative stock (-1 or lower) returns
            // 1.
            return wrongFlow;
        }

        /// <summary>
        /// Crafting virtu podla receptoch.
        /// </summary>
        /// <returns>Integer: stav hraca po vyrobe</returns>
        private int ActionCrafting()
        {
            Crafting crafting = new Crafting(player, tools);
            return crafting.DoCrafting();
        }

        /// <summary>
        /// Resting returns 0 to continue, or 1 when the food spent drives the stock below zero.
        /// Declining to rest changes nothing and returns 0.
        /// </summary>
        private int ActionResting()
        {
            // viaznuce parametre
            int wrongFlow = 0;

            // oddychovanie
            Console.Clear();
            Console.WriteLine("Oddych:\n");
            Console.WriteLine("Obcas pride maly oddych vhod, zvlast ke je treba trochu preliecit");
            Console.WriteLine("zranene telo. Behom niekolko hodin stravenych v pokoji ti pribudnu");
            Console.WriteLine("2 body zdravia a minies 1 porciu jedla zo zasob.\n");
            Console.WriteLine("Ako sa prave citis (zdravie): {0} / {1}", player.health, player.healthMax);
            Console.WriteLine("Tvoje zasoby masa: {0} ks\n", player.food);
            // vybrane moznosti
            if (tools.GetYesNo("Chces oddychovat, nacerpat nove sily, trocha sa preliecit? (a/n)\n"))
            {
                Console.Clear();
                Console.WriteLine("Oddychujes, liecis sa...\n");
                // zotavenie
                if (player.health < player.healthMax) { player.health += 2; if (player.health > player.healthMax) { player.health = player.healthMax; } player.exp++; }
                // One food is spent whether or not any healing happened.
                player.food--;
                // vypis
                Console.WriteLine("Aktualny stav zdravia po vylieceni: {0} / {1}", player.health, player.healthMax);
                Console.WriteLine("Aktualny stav zasob po vylieceni: {0}", player.food);
                tools.WaitForEnter();
                // kontrola
                if (player.food < 0) { wrongFlow = 1; }
            }
            // wrongFlow can only have become 1 inside the accepted-rest branch.
            return wrongFlow;
        }

        /// <summary>
        /// Hlavna ponuka "kabiny"
        /// </summary>
        public void LocationCabin()
        {
            // gameEnd holds the menu choice and also ends the loop. It becomes 9 when the player
            // quits, or when it is forced to 9 after a death or a win, and control then returns to
            // Program.
            int gameEnd = 0;
            int player_State = 0;
            while (gameEnd != 9)
            {
                // The state is cleared each pass, so choices that return no state (supplies, save,
                // quit) never reuse the previous action's result.
                player_State = 0;
                Console.Clear();
                Console.WriteLine("Nachadzas sa vo svojom zrube.\n");
                Console.WriteLine("1. Ist lovit");
                Console.WriteLine("2. Ist rybarit");
                Console.WriteLine("3. Ist do mestecka");
                Console.WriteLine("4. Skontrolovat zasoby");
                Console.WriteLine("5. Oddychovat");
                Console.WriteLine("6. Trenovat strelbu z pusky/koltu");
                Console.WriteLine("7. Vyroba");
                Console.WriteLine("\n8. Ulozit poziciu");
                Console.WriteLine("9. Konec");
                // Each choice from 1 to 9 maps to at most one branch below. Choice 9 runs nothing,
                // and the loop then ends.
                gameEnd = tools.GetNumber(1, 9);
                if (gameEnd == 1) { player_State = GoHunting(); }
                if (gameEnd == 2) { player_State = GoFishing(); }
                if (gameEnd == 3) { player_State = GoToCity(); }
                if (gameEnd == 4) { ActionShowSupplies(); }
                if (gameEnd == 5) { player_State = ActionResting(); }
                if (gameEnd == 6) { player_State = ActionTraining(); }
                if (gameEnd == 7) { player_State = ActionCrafting(); }
                // Saving shows its confirmation without checking any result, and it does not end
                // the loop.
                if (gameEnd == 8) { player.SaveGame(); Console.WriteLine("\nHerna pozicia bola ulozena."); tools.WaitForEnter(); }

                // extra body za prezitie
                if (player_State == 2) { player.exp += 3; }
                // States 2 and 5 both mean the action finished normally, with 3 and 2 bonus
                // experience. The codes come from the activity classes.
                if (player_State == 5) { player.exp += 2; }

                // checking level and skill up
                bool checkLevel = false;
                // The thresholds are strict: level 1 needs 35 experience, level 2 needs 46, levels
                // 3 and 4 need 56, and level 5 needs 61. Because experience resets to 0, at most
                // one level is gained per pass and any surplus is lost. For example, 50 experience
                // at level 1 becomes level 2 with 0.
                if (player.playerLevel == 1 && player.exp > 34) { checkLevel = true; }
                if (player.playerLevel == 2 && player.exp > 45) { checkLevel = true; }
                if (player.playerLevel == 3 && player.exp > 55) { checkLevel = true; }
                if (player.playerLevel == 4 && player.exp > 55) { checkLevel = true; }
                if (player.playerLevel == 5 && player.exp > 60) { checkLevel = true; }
                if (checkLevel)
                {
                    player.exp = 0;
                    player.playerLevel++;
                    // vypis stavu
                    Console.Clear();
                    Console.WriteLine("Citis sa... lepsie!");
                    Console.WriteLine("Mas pocit, ze sa zlepsujes vo veciach, ktore robis ako zalesak!");
                    Console.WriteLine("Si v horach co raz viac ako doma...\n");
                    Console.WriteLine($"Dosiahol si uroven {player.playerLevel}!");
                    Console.Write("Ludia ta prezyvaju ");
                    // The title is printed in the highlight colour, and ResetColor keeps the
                    // following text in the default colour.
                    Console.ForegroundColor = tools.ColorCharacter;
                    Console.WriteLine(player.GetLegendStatus());
                    Console.ResetColor();
                    tools.WaitForEnter();
                }

                // checking skill up
                int memSkill = 0;
                // Each skill is checked on its own, so several can rise in one pass. Resetting to
                // 0 discards any surplus: expShooting 11 gives one shooting point and then 0.
                if (player.expShooting >= 10)
                {
                    Console.Clear();
                    Console.WriteLine("Mas pocit, ze si sa zlepsil v strelbe!");
                    // memSkill keeps the old value only for the "old -> new" line.
                    memSkill = player.shooting;
                    player.shooting++;
                    Console.WriteLine($"Tvoja strelba: {memSkill} -> {player.shooting}");
                    Console.WriteLine($"Si {player.ShootingDescription()}.");
                    player.expShooting = 0;
                    tools.WaitForEnter();
                }
                if (player.expFishing >= 10)
                {
                    Console.Clear();
                    Console.WriteLine("Mas pocit, ze si sa zlepsil v rybarceni!");
                    memSkill = player.fishing;
                    player.fishing++;
                    Console.WriteLine($"Tvoje rybarcenie: {memSkill} -> {player.fishing}");
                    player.expFishing = 0;
                    tools.WaitForEnter();
                }
                if (player.expHunting >= 10)
                {
                    Console.Clear();
                    Console.WriteLine("Mas pocit, ze si sa zlepsil v love!");
                    memSkill = player.hunting;
                    player.hunting++;
                    Console.WriteLine($"Tvoje lovecke schopnosti: {memSkill} -> {player.hunting}");
                    player.expHunting = 0;
                    tools.WaitForEnter();
                }
                if (player.expEvade >= 10)
                {
                    Console.Clear();
                    Console.WriteLine("Mas pocit, ze tvoja obratnost sa zlepsila!");
                    memSkill = player.evade;
                    player.evade++;
                    Console.WriteLine($"Tvoja obratnost: {memSkill} -> {player.evade}");
                    player.expEvade = 0;
                    tools.WaitForEnter();
                }

                // game over
                if (player_State == 1)
                {
                    // State 1 is death by starvation. The summary shows level, difficulty and
                    // legend title before the loop ends.
                    Console.Clear();
                    Console.WriteLine("Tvoja put v divocine sa konci!");
                    Console.WriteLine("\nVyhladovany si skonal uprostred hor!");
                    Console.WriteLine("A ako sa ti darilo?\n");
                    Console.WriteLine("Dosiahol si uroven {0} (na {1} obtaznosti)!", player.playerLevel, GetDifficulty(player.origin));
                    Console.Write("Ludia ta prezyvali ");
                    Console.ForegroundColor = tools.ColorCharacter;
                    Console.WriteLine(player.GetLegendStatus());
                    Console.ResetColor();
                    Console.WriteLine("\nNevzdavaj to! Najblizsie sa ti bude urcite darit lepsie...");
                    tools.WaitForEnter();
                    // Setting 9 ends the cabin loop and also blocks the win check below in this
                    // pass.
                    gameEnd = 9;
                }
                // State 4 is death from wounds, which GoToCity sets and activity classes may also
                // return. The summary is the same as for starvation, without the encouragement
                // line.
                if (player_State == 4)
                {
                    Console.Clear();
                    Console.WriteLine("Tvoja put v divocine sa konci!");
                    Console.WriteLine("\nSkonal si v dosledku utrzenych zraneni!");
                    Console.WriteLine("A ako sa ti darilo?\n");
                    Console.WriteLine("Dosiahol si uroven {0} (na {1} obtaznosti)!", player.playerLevel, GetDifficulty(player.origin));
                    Console.Write("Ludia ta prezyvali ");
                    Console.ForegroundColor = tools.ColorCharacter;
                    Console.WriteLine(player.GetLegendStatus());
                    Console.ResetColor();
                    tools.WaitForEnter();
                    gameEnd = 9;
                }
                // win
                if (gameEnd != 9 && player.playerLevel == 6)
                {
                    // Reaching level 6 wins. The check comes after the level-up step, so it fires
                    // in the same pass as the level-up, unless a death or choosing 9 has already
                    // set gameEnd to 9.
                    Console.Clear();
                    Console.WriteLine("Tvoja put v divocine sa uspesne konci!");
                    Console.WriteLine("\nDosiahol si nieco, co sa nepodari len tak hocikomu!");
                    Console.WriteLine("Obyvatelia kraja ta povazuju za legendu zapadu,");
                    Console.WriteLine("skutocneho cloveka z hor - skutocneho zalesaka!");
                    Console.WriteLine("A ako sa ti darilo?\n");
                    Console.WriteLine("Dosiahol si uroven {0} (na {1} obtaznosti)!", player.playerLevel, GetDifficulty(player.origin));
                    Console.Write("Ludia ta prezyvali ");
                    Console.ForegroundColor = tools.ColorCharacter;
                    Console.WriteLine(player.GetLegendStatus());
                    Console.ResetColor();
                    tools.WaitForEnter();
                    // The loop then ends and control goes back to the title menu.
                    gameEnd = 9;
                }
            }
        }
    }
}
