using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GameTests
{
    // Starts a game through its own Main, in a load context of its own so that its statics start
    // fresh, with each line of a script as one frame of standard input. A script may be lazy and
    // read what the game has printed so far, as a player looks at the screen before the next key.
    class GameRun
    {
        public readonly Assembly Game;
        private readonly StringWriter output = new StringWriter();

        public GameRun(string name)
        {
            this.Game = new AssemblyLoadContext(name).LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name + ".dll"));
        }

        /// <summary>
        /// This is read afresh on each call, with blank lines dropped and the '\r' before each
        /// newline removed.
        /// </summary>
        public string[] Output => this.output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(line => line.TrimEnd('\r')).ToArray();

        public GameRun Play(IEnumerable<string> frames)
        {
            TextReader stdin = Console.In;
            TextWriter stdout = Console.Out;
            Console.SetIn(new ScriptReader(frames.GetEnumerator()));
            Console.SetOut(this.output);
            try
            {
                this.Game.EntryPoint.Invoke(null, new object[] { new string[0] });
            }
            finally
            {
                // The console is restored even when the game throws, so later tests do not write
                // into this run's output.
                Console.SetIn(stdin);
                Console.SetOut(stdout);
            }
            return this;
        }

        public GameRun Play(params string[] frames) => this.Play((IEnumerable<string>)frames);

        // The header and the drawn lines of frame N's shot.
        public string[] Shot(int frame)
        {
            string[] all = this.Output;
            // The space after the number keeps frame 1 from matching frame 10's header.
            int at = Array.FindIndex(all, line => line.StartsWith($"frame {frame} "));
            Assert.True(at >= 0, $"no shot of frame {frame}");
            string[] kinds = { "Image ", "Spritemap ", "Text ", "Tilemap ", "Rectangle " };
            // A shot ends at the first line that is not a drawn graphic, such as a sound or music
            // line.
            return all.Skip(at).Take(1).Concat(all.Skip(at + 1).TakeWhile(line => kinds.Any(line.StartsWith))).ToArray();
        }

        public string[] LastShot() => this.Shot(int.Parse(this.Output.Last(line => line.StartsWith("frame ")).Split(' ')[1]));

        public object Static(string type, string field) => this.Game.GetType(type).GetField(field).GetValue(null);
        public void SetStatic(string type, string field, object value) => this.Game.GetType(type).GetField(field).SetValue(null, value);

        // The word after a word in a drawn line, and the numbers in it: "at 3,4" gives { 3, 4 }.
        public static string After(string line, string word)
        {
            string[] words = line.Split(' ');
            return words[Array.IndexOf(words, word) + 1];
        }

        /// <summary>
        /// Splitting on 'x' as well reads sizes, so "32x32" gives { 32, 32 }.
        /// </summary>
        public static float[] Numbers(string line, string word) => After(line, word).Split(',', 'x').Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray();

        public static IEnumerable<string> Repeat(string line, int count) => Enumerable.Repeat(line, count);

        private class ScriptReader : TextReader
        {
            private readonly IEnumerator<string> frames;

            public ScriptReader(IEnumerator<string> frames)
            {
                this.frames = frames;
            }

            /// <summary>
            /// Once the script runs out, null is what the game reading standard input takes as its
            /// end.
            /// </summary>
            public override string ReadLine() => this.frames.MoveNext() ? this.frames.Current : null;
        }
    }
}
