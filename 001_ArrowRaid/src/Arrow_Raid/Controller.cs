/*
 * Drives the level: it builds a long random path of 32-pixel tiles, spawns an arrow toward the
 * player every 20 frames from the current tile's direction, and draws the nearby tiles.
 * currentTile is static and Player advances it on each hit, while Player also reads time to judge
 * hit timing.
 */
using Otter;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Arrow_Raid
{
    internal class Controller : Entity
    {
        static LinkedList<int> dirs = new LinkedList<int>();
        static Dictionary<Vector2, int> t = new Dictionary<Vector2, int>();
        /// <summary>
        /// Each entry holds a tile position and the direction index (0 to 3) of the step that
        /// reached it; that index also picks the arrow's key.
        /// </summary>
        static List<Tuple<Vector2, int>> tiles = new List<Tuple<Vector2, int>>();
        public static int currentTile = 0;
        int BPM;
        int BPMConstant;
        int FramesPerBeat;
        public int time;
        Sound BIP;
        Music music;
        float spawnX;
        float spawnY;
        Vector2 spawnPos;
        float angle;
        public Controller() : base(0f,0f)
        {
            this.BPM = 90;
            this.BPMConstant = (this.BPM / 60);
            this.FramesPerBeat = 60;
            Vector2 start = new Vector2(304, 304);
            Vector2[] moves = { Vector2.UnitX, Vector2.UnitY, -Vector2.UnitX, -Vector2.UnitY};
            int i = Rand.Int(0, 4);
            // Random walk from (304, 304): each step moves 32 pixels along one axis, so
            // consecutive tiles are always adjacent.
            for (int j = 0; j<100000; j++)
            {
                i = Rand.Int(0, 4);
                start += moves[i] * 32;
                tiles.Add(Tuple.Create(start, i));
            }

            this.Layer = 1000;
            this.BIP = new Sound("bip.wav");
            this.music = new Music("music.ogg");
            this.music.Play();
        }
        public override void Update()
        {
            if(currentTile == tiles.Count-1)
            {
                this.Game.SwitchScene(new GameScene());
            }
            Player p = this.Scene.GetEntity<Player>();
            // time cycles through 0 to 19, so an arrow spawns every 20 frames; since each needs 60
            // frames to arrive, up to three can be in flight.
            if (this.time == 0)
            {
                this.angle = tiles.ElementAt(currentTile).Item2 * 90;
                this.spawnPos = new Vector2(p.X, p.Y) + new Vector2(Util.Cos(this.angle), Util.Sin(this.angle)) * 320;
                this.Scene.Add(new Arrow(this.spawnPos.X, this.spawnPos.Y,p.X, p.Y, this.FramesPerBeat, tiles.ElementAt(currentTile).Item2));
                this.time = 0;
            }
            time++;
            if (time == 20)
                time = 0;

            base.Update();
        }
        public override void Render()
        {
            int range = 2;
            for (int i = -range; i < range+1; i++)
            {
                if (currentTile+i > -1 && currentTile+i < tiles.Count)
                {
                    Tuple<Vector2, int> p = tiles.ElementAt(currentTile+i);
                    // Alpha fades with distance from the current tile: with range 2, offsets 0, ±1
                    // and ±2 give 1, 0.5 and 0.
                    float alpha = 1f - (1f/range)*System.Math.Abs(i);
                    Draw.Rectangle(p.Item1.X, p.Item1.Y, 32, 32, new Color(0f, 0f, 0f, alpha), null);
                }
            }
            base.Render();
        }
    }
}
