/*
 * Supplies the game's random rolls and its console input and output helpers. One Random instance
 * serves all the dice, so every roll comes from a single sequence. The dice return 1 up to the
 * side count inclusive, because Random.Next excludes its upper bound.
 */
using System;

namespace Divocina
{
    public class Tools
    {
        private Random rnd = new Random();

        public ConsoleColor ColorPositive = ConsoleColor.Green;
        public ConsoleColor ColorNegative = ConsoleColor.Red;
        public ConsoleColor ColorEnter = ConsoleColor.DarkGray;
        public ConsoleColor ColorItem = ConsoleColor.Blue;
        public ConsoleColor ColorCharacter = ConsoleColor.Magenta;

        public int Dice6()
        {
            return rnd.Next(1, 7);
        }

        public int Dice100()
        {
            return rnd.Next(1, 101);
        }

        public int DiceX(int sides)
        {
            return rnd.Next(1, sides + 1);
        }

        public void WaitForEnter()
        {
            Console.ForegroundColor = ColorEnter;
            Console.WriteLine("\nStlac ENTER pre pokracovanie");
            Console.ResetColor();
            Console.ReadLine();
        }

        public void El() { Console.WriteLine(""); }

        /// <summary>
        /// Keeps reading lines until one parses as an integer within min to max inclusive. Empty or
        /// non-numeric input is ignored without a message, so the call blocks until a valid number
        /// is entered.
        /// </summary>
        public int GetNumber(int min, int max)
        {
            int result = -1;
            int num = 0;
            while (result < min || result > max)
            {
                string num_str = Console.ReadLine();
                // uzivatel nic nezadal = Enter 
                if (num_str != "")
                {
                    // skonvertuj string na cislo
                    if (int.TryParse(num_str, out num)) result = num;       
                }
            }

            return result;
        }

        /// <summary>
        /// Accepts only the exact lowercase answers a or n, and returns true for a.
        /// </summary>
        public bool GetYesNo(string msg)
        {
            string result = "x";
            bool resultYN = false;
            Console.Write(msg);
            while (result != "a" && result != "n")
            {
                result = Console.ReadLine();
            }

            if (result == "a") resultYN = true;
            return resultYN;
        }

        public void Writec(ConsoleColor color, string msg)
        {
            Console.ForegroundColor = color;
            Console.WriteLine(msg);
            Console.ResetColor();
        }
    }
}
