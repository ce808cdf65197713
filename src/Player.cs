/*
 * Holds the whole character state in public fields that the hunting and travel code read and
 * change directly. These include a 25-slot inventory of counters indexed by item number and 9
 * per-weapon crafting counters. PreparePlayer sets the starting values of a new game, and the
 * inventory queries test fixed slots for counts above 0. SaveGame and LoadGame write and read
 * these fields as a plain text file of "key: value" lines in the user's Documents folder. The
 * constants at the end hold the injury amounts used by other classes and trade prices.
 */
using System;
using System.IO;

namespace Divocina
{
    public class Player
    {
        public string name;

        // hlavne hodnoty hraca
        public int shooting;
        public int evade;
        public int hunting;
        public int fishing;
        public int crafting;

        // parametre postavy
        public int exp = 0;
        public int expShooting = 0;
        public int expFishing = 0;
        public int expHunting = 0;
        public int expEvade = 0;
        public int expCrafting = 0;
        public int health;
        public int healthMax;
        public int food;
        public int fursSmall = 0;
        public int fursMedium = 0;
        public int fursBig = 0;
        public int money;
        public int playerLevel = 0;

        public int position = 1; // moze byt 0 bar, 1 zrub, 2 mesto
        public int origin = 0; // 0 kladny, 1 neutralny, 2 zaporny

        /// <summary>
        /// Each slot counts how many of one item the player owns. Code elsewhere addresses slots by
        /// fixed index, such as 9 and 10 for the hunting trophies, 13 for the boat, 15, 16 and 19
        /// in travel events, and 20 and 22 among the weapons.
        /// </summary>
        public int[] invertory = new int[25];

        public int[] craftingTimes = new int[9]; // pocet tvorenia jednotlivych zbrani

        /// <summary>
        /// Resets every field for a new game, so calling it on a loaded player discards all
        /// progress. The two loops together clear slots 0 to 24 and the crafting counters are
        /// cleared; afterwards only slot 2 is set to 1, which is the single item a new player
        /// starts with.
        /// </summary>
        public void PreparePlayer()
        {
            name = "Divocina";
            // hlavne hodnoty hraca
            shooting = 1;
            evade = 1;
            hunting = 1;
            fishing = 1;
            crafting = 1;

            // experience levely
            exp = 0;
            expShooting = 0;
            expEvade = 0;
            expFishing = 0;
            expHunting = 0;
            expCrafting = 0;

            healthMax = 15;
            health = healthMax;
            playerLevel = 1;
            food = 9; // 9 je minimum - tak 3 dni sa z toho da prezit
            fursBig = 1;
            fursMedium = 1;
            fursSmall = 0;

            money = 100;

            for (int i = 0; i < 15; i++) // vsetko v invertory vynuluj
            {
                invertory[i] = 0;
            }

            for (int i = 15; i < 25; i++) //vsetko v invertory vynuluj
            {
                invertory[i] = 0;
            }

            for (int i = 0; i < 9; i++) craftingTimes[i] = 0;

            invertory[2] = 1;
        }

        /// <summary>
        /// True when any of slots 0 to 6 holds at least one item; no other slot is checked.
        /// </summary>
        public bool DoWeHaveGun()
        {
            bool gunStatus = false;
            if (invertory[0] > 0) gunStatus = true;
            if (invertory[1] > 0) gunStatus = true;
            if (invertory[2] > 0) gunStatus = true;
            if (invertory[3] > 0) gunStatus = true;
            if (invertory[4] > 0) gunStatus = true;
            if (invertory[5] > 0) gunStatus = true;
            if (invertory[6] > 0) gunStatus = true;

            return gunStatus;
        }
        
        /// <summary>
        /// Scans slots 15 to 23 and stops at the first non-empty one; slot 24 is outside the scan.
        /// </summary>
        public bool DoWeHaveSpecialItem()
        {
            bool specialItem = false;
            for (int i = 15; i < 24; i++)
            {
                if (invertory[i] > 0)
                {
                    specialItem = true;
                    break;
                }
            }

            return specialItem;
        }

        /// <summary>
        /// Later checks overwrite earlier ones, so the last owned slot in the order 0, 1, 2, 22
        /// wins. The index reports its position in that order: 0, 1, 2, or 3 for slot 22. For
        /// example, owning slots 1 and 22 gives index 3 and true; owning none gives -1 and false.
        /// </summary>
        public bool StrongestColt(out int index)
        {
            int gunVal = -1;
            bool gunStatus = false;
            if (invertory[0] > 0) gunVal = 0;
            if (invertory[1] > 0) gunVal = 1;
            if (invertory[2] > 0) gunVal = 2;
            if (invertory[22] > 0) gunVal = 3;

            if (gunVal > -1) gunStatus = true;
            index = gunVal;
            return gunStatus;
        }

        /// <summary>
        /// Values up to 1 keep the default text, 2 to 4 each have their own, and 5 or more share
        /// the last one.
        /// </summary>
        public string ShootingDescription()
        {
            string description = "na smiech";
            if (this.shooting == 2) description = "len zaciatocnik";
            if (this.shooting == 3) description = "priemerny";
            if (this.shooting == 4) description = "v celku dobry";
            if (this.shooting >= 5) description = "nebezpecny";

            return description;
        }

        /// <summary>
        /// Writes one "key: value" line per field, then the inventory and crafting counters as
        /// comma-separated lists, then a closing "end" line that LoadGame stops at. An empty input
        /// picks hra.sav, and a file of that name is overwritten because the writer is opened
        /// without append. The header and version lines carry no key that LoadGame reads.
        /// </summary>
        public void SaveGame()
        {
            Console.Clear();
            Console.WriteLine("Ulozenie pozicie\n");
            Console.WriteLine("Zadaj meno suboru (default - hra.sav): ");
            string filename = Console.ReadLine();
            if (filename == "") filename = "hra.sav";

            using (StreamWriter writer = new StreamWriter(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), filename), false))
            {
                writer.WriteLine("Hunter simulator - save game");
                writer.WriteLine("version: 1");
                writer.WriteLine("name: {0}", name);
                writer.WriteLine("position: {0}", position);
                writer.WriteLine("origin: {0}", origin);
                writer.WriteLine("shooting: {0}", shooting);
                writer.WriteLine("fishing: {0}", fishing);
                writer.WriteLine("hunting: {0}", hunting);
                writer.WriteLine("evade: {0}", evade);
                writer.WriteLine("health: {0}", health);
                writer.WriteLine("healthMax: {0}", healthMax);
                writer.WriteLine("crafting: {0}", crafting);
                writer.WriteLine("food: {0}", food);
                writer.WriteLine("fursSmall: {0}", fursSmall);
                writer.WriteLine("fursMedium: {0}", fursMedium);
                writer.WriteLine("fursBig: {0}", fursBig);
                writer.WriteLine("money: {0}", money);
                writer.WriteLine("playerLevel: {0}", playerLevel);
                writer.WriteLine("expLevel: {0}", exp);
                writer.WriteLine("expShooting: {0}", expShooting);
                writer.WriteLine("expHunting: {0}", expHunting);
                writer.WriteLine("expFishing: {0}", expFishing);
                writer.WriteLine("expEvade: {0}", expEvade);
                writer.WriteLine("expCrafting: {0}", expCrafting);

                writer.Write("items: ");
                for (int i = 0; i < invertory.Length; i++)
                {
                    writer.Write(invertory[i]);
                    if (i != invertory.Length - 1) writer.Write(",");
                }

                // The leading newline ends the items line, which was written without one.
                writer.Write("\ncraftingTimes: ");
                for (int i = 0;i < craftingTimes.Length; i++)
                {
                    writer.Write(craftingTimes[i]);
                    if (i != craftingTimes.Length - 1) writer.Write(",");
                }
                writer.Write(Environment.NewLine);
                writer.WriteLine("end");
            }
        }

        public bool LoadGame()
        {
            bool loadStatus = false;
            Console.Clear();
            Console.WriteLine("Nahratie pozicie\n");
            Console.WriteLine("Zadaj meno suboru (default - hra.sav): ");
            string filename = Console.ReadLine();
            if (filename == "") filename = "hra.sav";

            string savePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), filename);
            if (!File.Exists(savePath))
            {
                Console.WriteLine("Chyba: Subor '{0}' neexistuje!", filename);
            }
            else
            {
                // Reading stops at a line starting with "end" or at the end of the file; unknown
                // keys are ignored, and fields absent from the file keep their current values.
                using (StreamReader sr = new StreamReader(savePath))
                {
                    bool fileEnd = false;
                    while (!fileEnd)
                    {
                        // Each line is split on single spaces, so a value is only the first word
                        // after its key, and a name with spaces comes back as its first word. A
                        // missing line at the end of the file reads as "end".
                        string[] line = (sr.ReadLine() ?? "end").Split(' ');

                        if (line[0] == "end") fileEnd = true;
                        if (line[0] == "name:") name = line[1];
                        if (line[0] == "position:") position = Convert.ToInt32(line[1]);
                        if (line[0] == "origin:") origin = Convert.ToInt32(line[1]);
                        if (line[0] == "shooting:") shooting = Convert.ToInt32(line[1]);
                        if (line[0] == "fishing:") fishing = Convert.ToInt32(line[1]);
                        if (line[0] == "hunting:") hunting = Convert.ToInt32(line[1]);
                        if (line[0] == "evade:") evade = Convert.ToInt32(line[1]);
                        if (line[0] == "health:") health = Convert.ToInt32(line[1]);
                        if (line[0] == "healthMax:") healthMax = Convert.ToInt32(line[1]);
                        if (line[0] == "crafting:") crafting = Convert.ToInt32(line[1]);
                        if (line[0] == "food:") food = Convert.ToInt32(line[1]);
                        if (line[0] == "fursSmall:") fursSmall = Convert.ToInt32(line[1]);
                        if (line[0] == "fursMedium:") fursMedium = Convert.ToInt32(line[1]);
                        if (line[0] == "fursBig:") fursBig = Convert.ToInt32(line[1]);
                        if (line[0] == "money:") money = Convert.ToInt32(line[1]);
                        if (line[0] == "playerLevel:") playerLevel = Convert.ToInt32(line[1]);
                        if (line[0] == "expLevel:") exp = Convert.ToInt32(line[1]);
                        if (line[0] == "expShooting:") expShooting = Convert.ToInt32(line[1]);
                        if (line[0] == "expHunting:") expHunting = Convert.ToInt32(line[1]);
                        if (line[0] == "expFishing:") expFishing = Convert.ToInt32(line[1]);
                        if (line[0] == "expEvade:") expEvade = Convert.ToInt32(line[1]);
                        if (line[0] == "expCrafting:") expCrafting = Convert.ToInt32(line[1]);
                        if (line[0] == "items:")
                        {
                            // Saved counts fill slots from 0 upward; slots past the saved list
                            // keep their current values.
                            var items = line[1].Split(',');
                            Console.WriteLine("ItmCount: {0}", items.Length);
                            for (int i = 0; i < items.Length; i++)
                            {
                                invertory[i] = Convert.ToInt32(items[i]);
                            }
                        }
                        if (line[0] == "craftingTimes:")
                        {
                            var cItems = line[1].Split(',');
                            Console.WriteLine("ItmCount: {0}", cItems.Length);
                            for (int i = 0; i < cItems.Length; i++)
                            {
                                craftingTimes[i] = Convert.ToInt32(cItems[i]);
                            }
                        }
                    }
                }
                // Reports success whenever the file existed, even if it lacked some keys, since
                // absent fields simply stay unchanged.
                loadStatus = true;
            }

            return loadStatus;
        }

        /// <summary>
        /// Later checks override earlier ones. Levels below 3 give the default title, 3 and 4 give
        /// the second, 5 and 6 their own titles, and levels above 6 fall back to the second.
        /// </summary>
        public string GetLegendStatus()
        {
            string status = "zelenac";
            if (playerLevel >= 3) status = "dobrodruh";
            if (playerLevel == 5) status = "skutocny zalesak";
            if (playerLevel == 6) status = "legenda zapadu";
            return status;
        }

        /// <summary>
        /// index must be 0 to 24 or the array access throws; returns true for any count above 0.
        /// </summary>
        public bool CheckItem(int index)
        {
            bool result = false;
            if (invertory[index] > 0)
            {
                result = true;
            }
            return result;
        }

        // kupna
        public const int injurySmall = 2;
        /// <summary>
        /// Against a starting maximum of 15 health, a small injury costs 2, a big one 5 and a
        /// critical one 9, with the tier chosen by a d100 in the hunting code.
        /// </summary>
        public const int injuryBig = 5;
        public const int injuryCritical = 9;
        public const int priceFurSmall = 10;
        public const int priceFurMedium = 30;
        public const int priceFurBig = 80;
        public const int priceMeat = 10;
        public const int priceColt1 = 45;
        public const int priceColt2 = 60;
        public const int priceColt3 = 70;
        public const int priceRifle1 = 70;
        public const int priceRifle2 = 110;
        public const int priceRifle3 = 170;
        public const int priceRifle4 = 280;
        public const int priceCloth = 60;
    }
}
