using System.Reflection;
using Xunit;

// The game reads and writes the one Console, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Divocina.Tests
{
    /// <summary>
    /// Dice for a test: each Next(min, max) that Tools makes returns the next scripted value.
    /// </summary>
    public class ScriptedRandom : Random
    {
        private readonly Queue<int> values;

        public ScriptedRandom(params int[] values) { this.values = new Queue<int>(values); }

        public override int Next(int minValue, int maxValue)
        {
            Assert.True(values.Count > 0, "the game rolled more dice than the test scripted");
            return values.Dequeue();
        }
    }

    /// <summary>
    /// Console input for a test: one line per read, and a failure instead of a hang when the game
    /// reads past the script.
    /// </summary>
    public class ScriptReader : TextReader
    {
        public readonly Queue<string> Lines;

        public ScriptReader(string[] lines) { Lines = new Queue<string>(lines); }

        public override string ReadLine()
        {
            if (Lines.Count == 0) throw new InvalidOperationException("the game read more lines than the test scripted");
            return Lines.Dequeue();
        }
    }

    public static class Game
    {
        static Game()
        {
            // Saved games go to the Documents folder under HOME, here a fresh folder per run.
            string home = Path.Combine(Path.GetTempPath(), "divocina-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(home, "Documents"));
            Environment.SetEnvironmentVariable("HOME", home);
        }

        /// <summary>
        /// Runs the action with the given input lines on Console, checks that every line was read
        /// and returns what the game wrote.
        /// </summary>
        public static string Play(Action action, params string[] lines)
        {
            TextReader oldIn = Console.In;
            TextWriter oldOut = Console.Out;
            var input = new ScriptReader(lines);
            var output = new StringWriter();
            Console.SetIn(input);
            Console.SetOut(output);
            try { action(); }
            finally { Console.SetIn(oldIn); Console.SetOut(oldOut); }
            Assert.Empty(input.Lines);
            return output.ToString();
        }

        /// <summary>
        /// Runs the real Program.Main.
        /// </summary>
        public static string PlayMain(params string[] lines)
        {
            MethodInfo main = typeof(Core).Assembly.EntryPoint;
            return Play(() => main.Invoke(null, new object[] { new string[0] }), lines);
        }

        /// <summary>
        /// A Core as Program creates it, with a fresh player and the given dice.
        /// </summary>
        public static Core NewCore(params int[] dice)
        {
            var core = new Core();
            core.player.PreparePlayer();
            SetDice(core.tools, dice);
            return core;
        }

        public static void SetDice(Tools tools, params int[] dice)
        {
            typeof(Tools).GetField("rnd", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(tools, new ScriptedRandom(dice));
        }
    }
}
