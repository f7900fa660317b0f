/*
 * Plays Arrow_Raid through GameRun, one scripted frame at a time, and checks the text lines its
 * shot frames print: the 640x640 GameScene, the player square at 320,320 with its fading trail,
 * arrows arriving every 20 frames, the camera step and burst after a matching key, the red flash
 * on a miss, and the restart after a preset currentTile. Several scripts are lazy iterators that
 * read an earlier shot to choose the key for the first arrow drawn, so key is only set once Play
 * has pulled that frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static GameTests.GameRun;

namespace GameTests
{
    public class ArrowRaidTests
    {
        /// <summary>
        /// Indexed by Dir's result, so Keys[Dir(arrow)] is the key matching an arrow: an angle of
        /// -180 gives 2, "Left".
        /// </summary>
        private static readonly string[] Keys = { "Right", "Down", "Left", "Up" };

        private static string[] Arrows(string[] shot) => shot.Where(line => line.StartsWith("Image Graphics/arrow.png")).ToArray();

        /// <summary>
        /// Trail steps and the player are both 32x32 but print differently: trail steps come from
        /// Draw.Rectangle, the player from an Image made by CreateRectangle.
        /// </summary>
        private static string[] Trail(string[] shot) => shot.Where(line => line.StartsWith("Rectangle 32x32")).ToArray();

        private static string PlayerSquare(string[] shot) => shot.Single(line => line.StartsWith("Image rectangle 32x32"));

        // An arrow is turned to its direction: 0 right, -90 down, -180 left, -270 up.
        private static int Dir(string arrow) => arrow.Contains(" angle ") ? (int)(-Numbers(arrow, "angle")[0] / 90) : 0;

        // Each arrow, drawn after its frame count, flies from 320 px off the player's side to the player in 60 frames.
        private static void AssertArrowsFlying(string[] shot, int count)
        {
            string[] arrows = Arrows(shot);
            Assert.Equal(count, arrows.Length);
            foreach (string arrow in arrows)
            {
                // The arrow's counter text is drawn just before it; its quoted number is the
                // frames flown so far.
                string text = shot[Array.IndexOf(shot, arrow) - 1];
                int flown = int.Parse(text.Split('"')[1]);
                float[] at = Numbers(arrow, "at");
                // Distance still to go: at 30 frames flown, 320 × 30 / 60 = 160 px, so a right
                // arrow stands at 480,320 and a down one (dir 1) at 320,480.
                float away = 320f * (60 - flown) / 60;
                // Rounding snaps cos and sin of multiples of 90 degrees to exactly -1, 0 or 1, so
                // float noise cannot shift the expected position.
                Assert.Equal(320 + away * MathF.Round(MathF.Cos(Dir(arrow) * MathF.PI / 2)), at[0], 0.01f);
                Assert.Equal(320 + away * MathF.Round(MathF.Sin(Dir(arrow) * MathF.PI / 2)), at[1], 0.01f);
                // The counter text shares the arrow's position.
                Assert.Equal(at, Numbers(text, "at"));
            }
        }

        [Fact]
        public void AR1_Start()
        {
            GameRun run = new GameRun("Arrow_Raid").Play("shot");
            string[] shot = run.Shot(1);

            Assert.StartsWith("frame 1 GameScene camera 0,0 color ffffffff size 640x640 window 640x640", shot[0]);
            Assert.Contains("music play music.ogg", run.Output);
            Assert.StartsWith("Image rectangle 32x32 at 320,320 ", PlayerSquare(shot));
            string[] trail = Trail(shot);
            // Trail alphas from first to last step: 1, 0.5, 0.
            Assert.Equal(new[] { 1f, 0.5f, 0f }, trail.Select(step => Numbers(step, "alpha")[0]));
            float[] first = Numbers(trail[0], "at");
            // The first step is one 32 px tile off 304,304, where a step on the player's own cell
            // is drawn (see AR3), along one axis only, so its x and y offsets sum to 32.
            Assert.Equal(32, Math.Abs(first[0] - 304) + Math.Abs(first[1] - 304));
        }

        [Fact]
        public void AR2_Arrows()
        {
            // Shots fall on frames 2, 22 and 42 (frame % 20 == 2), where one, two and then three
            // arrows are in flight.
            GameRun run = new GameRun("Arrow_Raid").Play(Enumerable.Range(1, 42).Select(frame => frame % 20 == 2 ? "shot" : ""));

            AssertArrowsFlying(run.Shot(2), 1);
            AssertArrowsFlying(run.Shot(22), 2);
            AssertArrowsFlying(run.Shot(42), 3);
        }

        [Fact]
        public void AR3_Hit()
        {
            GameRun run = new GameRun("Arrow_Raid");
            string key = null;
            IEnumerable<string> Script()
            {
                foreach (string frame in Repeat("", 21))
                    yield return frame;
                yield return "shot";
                // Runs only when the game asks for frame 23's input, after frame 22's shot has
                // been printed; the first arrow drawn picks the key.
                key = Keys[Dir(Arrows(run.Shot(22))[0])];
                yield return key + " shot";
                yield return "shot";
            }
            run.Play(Script());

            int dir = Array.IndexOf(Keys, key);
            // Turns the key index into a unit step: Up (3) gives dx 0, dy -1, so the camera should
            // sit at 0,-32.
            int dx = (int)MathF.Round(MathF.Cos(dir * MathF.PI / 2)), dy = (int)MathF.Round(MathF.Sin(dir * MathF.PI / 2));
            string[] hit = run.Shot(23);
            Assert.StartsWith($"frame 23 GameScene camera {32 * dx},{32 * dy} ", hit[0]);
            string player = PlayerSquare(hit);
            // A hit scales the player to 1.64 and tints it green: the hex is rrggbbaa, so
            // characters 2-3 (green) must be over 200 and 0-1 (red) under 10.
            Assert.Equal(new[] { 1.64f, 1.64f }, Numbers(player, "scale"));
            string color = After(player, "color");
            Assert.True(Convert.ToInt32(color.Substring(2, 2), 16) > 200 && Convert.ToInt32(color.Substring(0, 2), 16) < 10, color);
            // Only one of frame 22's two arrows is left after the hit.
            AssertArrowsFlying(hit, 1);
            string[] trail = Trail(hit);
            // The trail now has four steps, 0.5, 1, 0.5, 0, and the first is drawn at 304,304.
            Assert.Equal(new[] { 0.5f, 1f, 0.5f, 0f }, trail.Select(step => Numbers(step, "alpha")[0]));
            Assert.StartsWith("Rectangle 32x32 at 304,304 ", trail[0]);
            // The frame after the hit draws 180 small 6x6 squares.
            Assert.Equal(180, run.Shot(24).Count(line => line.StartsWith("Image rectangle 6x6")));
        }

        [Fact]
        public void AR3_Hit_TakesOnlyTheOldestArrowsKeyOffTheBeat()
        {
            GameRun run = new GameRun("Arrow_Raid");
            string key = null;
            IEnumerable<string> Script()
            {
                yield return "";
                yield return "shot";
                key = Keys[Dir(Arrows(run.Shot(2))[0])];
                yield return Keys.First(other => other != key) + " shot";
                foreach (string frame in Repeat("", 7))
                    yield return frame;
                yield return key + " shot";
                yield return "";
                yield return key + " shot";
            }
            run.Play(Script());

            // A wrong key at frame 3 and the right key at frame 11 both leave the camera still;
            // the same key again at frame 13 moves it.
            Assert.StartsWith("frame 3 GameScene camera 0,0 ", run.Shot(3)[0]);
            Assert.StartsWith("frame 11 GameScene camera 0,0 ", run.Shot(11)[0]);
            Assert.DoesNotMatch("camera 0,0 ", run.Shot(13)[0]);
        }

        [Fact]
        public void AR4_Miss()
        {
            // Shots only at 61, 62, 72 and 73, around the red full-screen flash.
            GameRun run = new GameRun("Arrow_Raid").Play(Enumerable.Range(1, 73).Select(frame => frame is 61 or 62 or 72 or 73 ? "shot" : ""));
            string Flash(int frame) => run.Shot(frame).SingleOrDefault(line => line.StartsWith("Rectangle 640x640 at 0,0 color ff0000"));

            // No flash at 61; at 62 it has alpha 0.91 and is drawn last, over everything; by 72 it
            // is down to 0.08 and at 73 it is gone.
            Assert.Null(Flash(61));
            Assert.Equal(0.91f, Numbers(Flash(62), "alpha")[0]);
            Assert.Equal(Flash(62), run.Shot(62).Last());
            Assert.Equal(0.08f, Numbers(Flash(72), "alpha")[0]);
            Assert.Null(Flash(73));
        }

        [Fact]
        public void AR5_PathEnd()
        {
            GameRun run = new GameRun("Arrow_Raid");
            // Set before Play, so Main starts from this value; the game's statics are fresh in its
            // own load context.
            run.SetStatic("Arrow_Raid.Controller", "currentTile", 99998);
            IEnumerable<string> Script()
            {
                yield return "";
                yield return "shot";
                yield return Keys[Dir(Arrows(run.Shot(2))[0])];
                foreach (string frame in Repeat("shot", 40))
                    yield return frame;
            }
            run.Play(Script());

            // After one correct key at frame 3, the music plays a second time and frame 4 shows
            // the camera and player back at the start; by frame 43 two arrows are in flight again.
            Assert.Equal(2, run.Output.Count(line => line == "music play music.ogg"));
            Assert.StartsWith("frame 4 GameScene camera 0,0 ", run.Shot(4)[0]);
            Assert.StartsWith("Image rectangle 32x32 at 320,320 ", PlayerSquare(run.Shot(4)));
            Assert.StartsWith("frame 43 GameScene ", run.LastShot()[0]);
            AssertArrowsFlying(run.LastShot(), 2);
        }
    }
}
