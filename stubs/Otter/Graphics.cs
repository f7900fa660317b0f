// Stand-in for the Otter engine's graphics and its SFML renderer: not Otter itself, written from the
// games' calls. Nothing is drawn on a screen: on a `shot` frame each graphic drawn becomes a text line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Otter
{
    public abstract class Graphic
    {
        public float X;
        public float Y;
        public float Angle;
        public float ScaleX = 1;
        public float ScaleY = 1;
        public float Alpha = 1;
        public Color Color = Color.White;
        internal bool Centred;

        public float Scale
        {
            get => this.ScaleX;
            set => this.ScaleX = this.ScaleY = value;
        }

        // What the line says before the position, and after it.
        internal abstract string Kind { get; }
        internal virtual string Details => "";

        internal virtual void Update()
        {
        }
    }

    public class Image : Graphic
    {
        private readonly string source;

        public Image(string path)
        {
            this.source = Files.Check(path);
        }

        private Image(int width, int height, Color color)
        {
            this.source = $"rectangle {width}x{height}";
            this.Color = color;
        }

        public static Image CreateRectangle(int width, int height, Color color) => new Image(width, height, color);
        public static Image CreateRectangle(int size, Color color) => new Image(size, size, color);

        public void CenterOrigin() => this.Centred = true;

        internal override string Kind => "Image " + this.source;
    }

    public class Text : Graphic
    {
        public string String;
        public Color OutlineColor;
        public float OutlineThickness;

        /// <summary>
        /// The size is ignored here, so no drawn line records it; Otter's Text uses it as the
        /// character size.
        /// </summary>
        public Text(string text, int size)
        {
            this.String = text;
        }

        public Text(int size) : this("", size)
        {
        }

        public void CenterTextOrigin() => this.Centred = true;

        internal override string Kind => $"Text \"{this.String}\"";
        internal override string Details => this.OutlineThickness > 0 ? $" outline {this.OutlineColor.Hex} {Draw.F(this.OutlineThickness)}" : "";
    }

    // Animations give sheet frames and delays in frames; the delays cycle and animations loop.
    // Stop holds the frame shown, as a death animation stopped on its last frame keeps it.
    public class Spritemap<T> : Graphic
    {
        private readonly string source;
        private readonly Dictionary<T, (int[] frames, float[] delays)> anims = new Dictionary<T, (int[], float[])>();
        private int[] frames;
        private float[] delays;
        private bool playing;
        private float counter;

        public Spritemap(string path, int frameWidth, int frameHeight)
        {
            this.source = $"{Files.Check(path)} {frameWidth}x{frameHeight}";
        }

        public T CurrentAnim { get; private set; }
        public int CurrentFrameIndex { get; private set; }
        public int CurrentFrame => this.frames?[this.CurrentFrameIndex] ?? 0;

        public void Add(T name, int[] frames, params float[] delays)
        {
            this.anims[name] = (frames, delays == null || delays.Length == 0 ? new float[] { 1 } : delays);
        }

        public void Play(T name, bool restart = true)
        {
            if (!restart && this.playing && Equals(name, this.CurrentAnim))
                return;
            (this.frames, this.delays) = this.anims[name];
            this.CurrentAnim = name;
            this.CurrentFrameIndex = 0;
            this.counter = 0;
            this.playing = true;
        }

        public void Stop()
        {
            this.playing = false;
            this.counter = 0;
        }

        internal override void Update()
        {
            if (!this.playing || ++this.counter < this.delays[this.CurrentFrameIndex % this.delays.Length])
                return;
            this.counter = 0;
            this.CurrentFrameIndex = (this.CurrentFrameIndex + 1) % this.frames.Length;
        }

        internal override string Kind => "Spritemap " + this.source;
        internal override string Details => $" anim {this.CurrentAnim} frame {this.CurrentFrame}";
    }

    public class Tilemap : Graphic
    {
        public string DefaultLayerName;
        private readonly string source;
        private readonly Dictionary<string, (int depth, Dictionary<(int, int), int> tiles)> layers = new Dictionary<string, (int, Dictionary<(int, int), int>)>();

        /// <summary>
        /// Width and height are ignored here, and a layer only counts the tiles set in it; Otter's
        /// Tilemap is sized from them.
        /// </summary>
        public Tilemap(string source, int width, int height, int tileWidth, int tileHeight)
        {
            this.source = $"{Files.Check(source)} {tileWidth}x{tileHeight}";
        }

        public void AddLayer(string name, int depth) => this.layers[name] = (depth, new Dictionary<(int, int), int>());

        // An index below 0 leaves the tile empty.
        public void SetTile(int x, int y, int index, string layer)
        {
            if (index < 0)
                this.layers[layer].tiles.Remove((x, y));
            else
                this.layers[layer].tiles[(x, y)] = index;
        }

        internal override string Kind => "Tilemap " + this.source;
        internal override string Details => string.Concat(this.layers.Select(layer => $" layer {layer.Key} depth {layer.Value.depth} tiles {layer.Value.tiles.Count}"));
    }

    public static class Draw
    {
        private static List<string> lines;
        private static Scene scene;

        public static void Graphic(Graphic graphic, float x, float y)
        {
            if (lines == null)
                return;
            string scale = graphic.ScaleX != 1 || graphic.ScaleY != 1 ? $" scale {F(graphic.ScaleX)},{F(graphic.ScaleY)}" : "";
            lines.Add($"{graphic.Kind} at {F(x + graphic.X - scene.CameraX)},{F(y + graphic.Y - scene.CameraY)}{(graphic.Centred ? " centred" : "")}{graphic.Details}"
                + (graphic.Angle != 0 ? $" angle {F(graphic.Angle)}" : "") + scale + $" color {graphic.Color.Hex} alpha {F(graphic.Alpha)}");
        }

        public static void Rectangle(float x, float y, float width, float height, Color color, Color outlineColor = null)
        {
            if (lines == null)
                return;
            lines.Add($"Rectangle {F(width)}x{F(height)} at {F(x - scene.CameraX)},{F(y - scene.CameraY)} color {color.Hex} alpha {F(color.A)}"
                + (outlineColor != null ? $" outline {outlineColor.Hex}" : ""));
        }

        internal static string F(float value) => (Math.Round(value, 2) + 0.0).ToString(CultureInfo.InvariantCulture);

        // Renders the scene; the lines drawn are kept only when the frame asks for a shot.
        internal static List<string> Frame(Scene current, bool shot)
        {
            lines = shot ? new List<string>() : null;
            scene = current;
            current.Render();
            return lines;
        }
    }

    internal static class Files
    {
        // Paths are relative to the program's folder, where the build copies the art and audio.
        internal static string Check(string path)
        {
            if (!File.Exists(Path.Combine(AppContext.BaseDirectory, path)))
                throw new FileNotFoundException("Otter could not load " + path, path);
            return path;
        }
    }
}
