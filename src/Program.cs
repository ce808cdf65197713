/*
 * Shows the title menu in a loop until choice 4. The options are a new game, loading a saved
 * position, or the help text. One Core instance serves every session, so both the new-game and
 * load paths reset the shared player with PreparePlayer first. Both paths then run LocationCabin
 * and come back to this menu when its loop ends.
 */
using Divocina;

class Program
{
    static void Main(string[] args)
    {
        // The same Core, and its Tools, also read this menu's input.
        Core game = new Core();
        int menuInput = 0;
        while (menuInput != 4)
        {
            Console.Clear();
            Console.WriteLine("Divocina v0.5.x, Beta, (c) 2025, Jan Novak\n");
            Console.WriteLine("Ludia vravia, ze v hlbokych lesoch, nedaleko mestecka Dawson city...");
            Console.WriteLine("sa zjavil nejaky novy zelenac. Vraj je to zalesak, ktory robi prve kroky");
            Console.WriteLine("v divocine. Je sam, no plny odhodlania...\nA jeho meno bude coskoro zname kazdemu!");
            Console.WriteLine("\n\n1. Start novej hry");
            Console.WriteLine("2. Nahrat poziciu");
            Console.WriteLine("3. Ako hrat (mensi navod)");
            Console.WriteLine("4. Opustit divocinu");

            menuInput = game.tools.GetNumber(1, 4);
            if (menuInput == 1) { game.StartGame(); }
            if (menuInput == 2)
            {
                // The player is reset before LoadGame is called, whether or not the load then
                // succeeds.
                game.player.PreparePlayer();
                // The cabin is entered only when LoadGame returns true. On false an error is shown
                // and the title menu returns.
                if (game.player.LoadGame())
                {
                    Console.WriteLine("\nUlozena pozicia bola nahrata.");
                    game.tools.WaitForEnter();
                    game.LocationCabin();
                }
                else
                {
                    Console.WriteLine("\nChyba! Ulozena pozicia nebola nahrata.");
                    game.tools.WaitForEnter();
                }
            }
            if (menuInput == 3)
            {
                // The help screen only prints text and changes no game state.
                Console.Clear();
                Console.WriteLine("V tejto hre sa vzijete do role zalesaka!");
                Console.WriteLine("Ide o to zvladnut prezitie v divocine a zlepsovat svoje zrucnosti na taku");
                Console.WriteLine("uroven, ze vas ludia budu povazovat za legendu zapadu (pri leveli 6).\n");

                Console.WriteLine("Hlavna napln spociva v zaobstaravani kozusin a masa na prezitie. Podstatnu cast");
                Console.WriteLine("hry treba bud chytat ryby (jednoduchsie, menej nebezpecne, ale bez ziskania");
                Console.WriteLine("kozusin), alebo lovom zveri. Vase schopnosti odzrkadluju nakolko tuto cinnost");
                Console.WriteLine("zvladate a pomaly sa casom zlepsuju.\n");

                Console.WriteLine("Ked uz mate v zasobe nejake kozusiny, oplati sa ist do mesta a predat ich,");
                Console.WriteLine("pripadne nakupit nejake veci (prevazne zbrane). S puskou sa lovi daleko lepsie");
                Console.WriteLine("nez s holymi rukami a kolt je zase okrem lovu mozne pouzit trebars ked vas vyzve");
                Console.WriteLine("niekto na suboj.\n");

                Console.WriteLine("Ano, v tejto hre sa deje viacero nepredvidatelnych veci - mozete stretnut");
                Console.WriteLine("indianov, najst opusteny cln, alebo vas moze prepadnut trebars Zlatozuby Ben...\n");

                Console.WriteLine("Posledna rada: v hre je mozne tiez vyrabat specialne predmety. Skor ako o");
                Console.WriteLine("prakticky prinos, ide o povest, ktora vam takto stupa. Hoci napriklad na");
                Console.WriteLine("indianov zaposobite ovela priatelskejsie, ked budete mat indiansky odev...");
                game.tools.WaitForEnter();
            }
        }
    }
}
