// Stand-in for the Otter engine (Game, Session, Controller, Button, Input): not Otter itself.
// Written from the two games' calls only. There is no window: one line of standard input is one
// frame, its words the keys and mouse of that frame (see README), and the game ends with the input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Otter
{
    public enum Key
    {
        Right, Left, Up, Down, Return, A, W, S, D, R, M
    }

    public enum MouseButton
    {
        Left
    }

    public class Game
    {
        public static Game Instance;
        public string Title;
        public int Width;
        public int Height;
        public int TargetFramerate;
        public bool Fullscreen;
        public int WindowWidth;
        public int WindowHeight;
        public Color Color = Color.Black;
        public bool ReleaseModeDebugger = true;
        public bool InvertAngleY;
        public bool MouseVisible;
        public Scene FirstScene;
        public readonly Input Input = new Input();
        private readonly List<Scene> scenes = new List<Scene>();
        private readonly List<Action> sceneChanges = new List<Action>();

        public Game(string title, int width, int height, int targetFramerate = 60, bool fullscreen = false)
        {
            this.Title = title;
            this.Width = this.WindowWidth = width;
            this.Height = this.WindowHeight = height;
            this.TargetFramerate = targetFramerate;
            this.Fullscreen = fullscreen;
            Instance = this;
        }

        public float HalfWidth => this.Width / 2f;
        public float HalfHeight => this.Height / 2f;
        public Scene Scene => this.scenes.LastOrDefault();

        public void SetWindow(int width, int height)
        {
            this.WindowWidth = width;
            this.WindowHeight = height;
        }

        /// <summary>
        /// The name is dropped and the Session keeps none, unlike Otter, where a session is created
        /// under the given name.
        /// </summary>
        public Session AddSession(string name) => new Session(this.Input);

        public void SwitchScene(Scene scene) => this.sceneChanges.Add(() => this.scenes[this.scenes.Count - 1] = scene);
        public void RemoveScene() => this.sceneChanges.Add(() => this.scenes.RemoveAt(this.scenes.Count - 1));
        public void AddScene(Scene scene) => this.sceneChanges.Add(() => this.scenes.Add(scene));

        public void Start(Scene firstScene)
        {
            this.FirstScene = firstScene;
            this.Start();
        }

        public void Start()
        {
            this.scenes.Add(this.FirstScene);
            this.FirstScene.Begin();
            string line;
            for (int frame = 1; (line = Console.In.ReadLine()) != null; frame++)
            {
                bool shot = this.Input.Read(line);
                Scene current = this.Scene;
                current.UpdateFrame();
                List<Action> changes = new List<Action>(this.sceneChanges);
                this.sceneChanges.Clear();
                changes.ForEach(change => change());
                if (this.Scene != current)
                    this.Scene.Begin();
                List<string> drawn = Draw.Frame(this.Scene, shot);
                if (shot)
                {
                    Console.WriteLine($"frame {frame} {this.Scene.GetType().Name} camera {Draw.F(this.Scene.CameraX)},{Draw.F(this.Scene.CameraY)} "
                        + $"color {this.Color.Hex} size {this.Width}x{this.Height} window {this.WindowWidth}x{this.WindowHeight}");
                    drawn.ForEach(Console.WriteLine);
                }
            }
        }
    }

    public class Input
    {
        internal float MouseX;
        internal float MouseY;
        private HashSet<string> held = new HashSet<string>();
        private HashSet<string> before = new HashSet<string>();

        // Takes one frame's line; says whether it asks for a shot.
        internal bool Read(string line)
        {
            bool shot = false;
            this.before = this.held;
            this.held = new HashSet<string>();
            foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] at = word.TrimStart('@').Split(',');
                if (word == "shot")
                    shot = true;
                else if (word[0] == '@' && at.Length == 2 && float.TryParse(at[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
                    && float.TryParse(at[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
                {
                    this.MouseX = x;
                    this.MouseY = y;
                }
                else if (word == "MouseLeft" || Enum.IsDefined(typeof(Key), word))
                    this.held.Add(word);
                else
                    Console.Error.WriteLine($"unknown input word: {word}");
            }
            return shot;
        }

        internal bool Down(string name) => this.held.Contains(name);
        internal bool WasDown(string name) => this.before.Contains(name);

        public bool KeyPressed(Key key) => this.Down(key.ToString()) && !this.WasDown(key.ToString());
    }

    public class Session
    {
        public readonly Controller Controller;

        internal Session(Input input)
        {
            this.Controller = new Controller(input);
        }
    }

    public class Controller
    {
        private readonly Input input;
        private readonly Dictionary<string, Button> buttons = new Dictionary<string, Button>();

        internal Controller(Input input)
        {
            this.input = input;
        }

        public void AddButton(string name) => this.buttons[name] = new Button(this.input);
        public Button Button(string name) => this.buttons[name];
    }

    public class Button
    {
        private readonly Input input;
        private readonly List<string> sources = new List<string>();

        internal Button(Input input)
        {
            this.input = input;
        }

        public void AddKey(Key key) => this.sources.Add(key.ToString());
        public void AddMouseButton(MouseButton button) => this.sources.Add("Mouse" + button);

        public bool Down => this.sources.Any(this.input.Down);
        public bool Pressed => this.Down && !this.sources.Any(this.input.WasDown);
    }
}
