/*
 * Drives Saneedling through GameRun, one script line per frame, and checks its printed shots,
 * sounds and Global statics: the menu and its keys, phase one's garden lot and collision walls,
 * planting and scoring, winning into phase two, losing in each bad hole, and phase two through to
 * the menu. Global statics are set before Play so Main starts from them, and are read after Play
 * returns. Mouse input is written as @x,y, optionally with a key or MouseLeft. Waits either repeat
 * empty frames a fixed number of times or use Until, which watches the output for a sound line.
 */
using System.Collections.Generic;
using System.Linq;
using Otter;
using Xunit;
using static GameTests.GameRun;

namespace GameTests
{
    public class SaneedlingTests
    {
        // Where the mouse points at a hole of phase 1 (the camera then stands at 440,560), and the
        // index of the seed's death animation that ends it.
        private const string PlainHole = "@34,56";
        /// <summary>
        /// lastFrame sets the wait in SN6: 100 empty frames per index plus 2, so clay's 6 gives 602
        /// empty frames before the shot.
        /// </summary>
        private static readonly (string kind, string mouse, int lastFrame)[] BadHoles =
        {
            ("clay", "@34,186", 6), ("dirtpile", "@278,285", 10), ("flower", "@132,125", 11), ("rock", "@132,56", 6),
            ("shadow", "@201,125", 8), ("sunshine", "@513,125", 4), ("water", "@513,186", 7), ("weed", "@278,56", 10),
        };

        private static string[] Drawn(string[] shot, string kind) => shot.Where(line => line.StartsWith(kind)).ToArray();

        private static string One(string[] shot, string kind) => shot.Single(line => line.StartsWith(kind));

        /// <summary>
        /// Returns the anim names, not the frame numbers, of the spritemaps cut from one sheet
        /// under assets/gfx/.
        /// </summary>
        private static string[] Anims(string[] shot, string sheet) => Drawn(shot, "Spritemap assets/gfx/" + sheet).Select(line => After(line, "anim")).ToArray();

        // Menu, Enter, then the seed planted in phase 1's hole under the mouse.
        private static IEnumerable<string> PlantInPhaseOne(string mouse) => new[] { "Return", mouse, mouse + " MouseLeft" };

        // Waits, one empty frame at a time, until the game has printed the line.
        private static IEnumerable<string> Until(GameRun run, string line)
        {
            // Output is reread before each frame, so the wait ends on the frame after the line is
            // printed; if the line never comes, it keeps yielding for as long as the game reads
            // input.
            while (!run.Output.Contains(line))
                yield return "";
        }

        [Fact]
        public void SN1_StartAndMenu()
        {
            // Shots only on frames 1 and 5; the frames between let the title image step from frame
            // 0 to frame 1.
            GameRun run = new GameRun("Saneedling").Play("shot", "", "", "", "shot");
            string[] shot = run.Shot(1);

            Assert.StartsWith("frame 1 Menu camera 0,0 color 000000ff size 720x480 window 1440x960", shot[0]);
            Assert.Equal("music play assets/music/MenuSong.wav", run.Output[0]);
            Assert.Contains("outline ff0000ff 2 ", One(shot, "Text \"Please push Enter to play!\""));
            Assert.Equal(new[] { "0", "1" }, new[] { shot, run.Shot(5) }.Select(s => After(One(s, "Spritemap assets/gfx/titleImages"), "frame")));
            string[] shapes = Drawn(shot, "Image rectangle");
            // The menu draws 100 rectangle images, each inside the 720x480 view, with more than 50
            // distinct size-and-colour pairs, so they cannot all be alike.
            Assert.Equal(100, shapes.Length);
            Assert.All(shapes, shape => Assert.True(Numbers(shape, "at")[0] + Numbers(shape, "rectangle")[0] <= 720
                && Numbers(shape, "at")[1] + Numbers(shape, "rectangle")[1] <= 480, shape));
            Assert.True(shapes.Select(shape => After(shape, "rectangle") + After(shape, "color")).Distinct().Count() > 50);
        }

        [Fact]
        public void SN2_MenuKeys()
        {
            GameRun run = new GameRun("Saneedling");
            // Set before Main runs; the Return at frame 6 must put them back to Phase 1, growth 0,
            // speed 2 and not planted.
            run.SetStatic("Saneedling.Global", "Phase", 2);
            run.SetStatic("Saneedling.Global", "PlayerGrowth", 5);
            run.SetStatic("Saneedling.Global", "PlayerSpeed", 9f);
            run.SetStatic("Saneedling.Global", "isPlanted", true);
            // R on the menu prints the mouse position, and Return swaps the menu song for the
            // garden song.
            run.Play("M", "M", "", "M", "@100,50 R", "Return", PlainHole + " shot");

            Assert.Equal(new[]
            {
                "music play assets/music/MenuSong.wav", "music pause assets/music/MenuSong.wav", "music play assets/music/MenuSong.wav",
                "pressed R", "where is the mouse? x: 100", "where is the mouse? y: 50",
                "music pause assets/music/MenuSong.wav", "music play assets/music/GardenSong.wav",
            }, run.Output.Take(8));
            Assert.Equal(1, run.Static("Saneedling.Global", "Phase"));
            Assert.Equal(0, run.Static("Saneedling.Global", "PlayerGrowth"));
            Assert.Equal(2f, run.Static("Saneedling.Global", "PlayerSpeed"));
            Assert.Equal(false, run.Static("Saneedling.Global", "isPlanted"));
            string[] shot = run.Shot(7);
            Assert.StartsWith("frame 7 GardenLot ", shot[0]);
            // On frame 7 the seed uses phase one's art again, drawn at 9,21.
            Assert.StartsWith("Spritemap assets/gfx/player_seed_phase_one.png 46x56 at 9,21 ", One(shot, "Spritemap assets/gfx/player_seed"));
        }

        [Fact]
        public void SN3_PhaseOne()
        {
            // Frame 2 is shot right after Return; 298 empty frames bring the next shots to 301 and
            // 302; then M, an empty frame and M pause and resume the garden song.
            GameRun run = new GameRun("Saneedling").Play(new[] { "Return", "@300,200 shot" }.Concat(Repeat("", 298))
                .Concat(new[] { "shot", "shot", "M", "", "M" }));
            string[] shot = run.Shot(2);

            Assert.StartsWith("frame 2 GardenLot camera 440,560 ", shot[0]);
            // Ground's 10000 tiles fill the lot; Layer1's 396 match the border of a 100 by 100
            // grid (4 × 100 − 4).
            Assert.Equal(new[] { "Ground depth 4 tiles 10000", "Layer3 depth 3 tiles 0", "Layer2 depth 2 tiles 0", "Layer1 depth 1 tiles 396" },
                Drawn(shot, "Tilemap").Select(map => map.Split(" layer ")[1].Split(" color")[0]));
            string[] holes = Drawn(shot, "Spritemap assets/gfx/holes.png");
            Assert.Equal(44, holes.Length);
            // 9 distinct sheet frames, as many as the plain hole plus the eight kinds in BadHoles.
            Assert.Equal(9, holes.Select(hole => After(hole, "frame")).Distinct().Count());
            Assert.StartsWith("Spritemap assets/gfx/player_seed_phase_one.png 46x56 at 275,165 anim seed ", One(shot, "Spritemap assets/gfx/player_seed"));
            // All 15 digits read 0 at frame 301, the last frame that still draws the Plant Seed!
            // prompt.
            Assert.Equal(Enumerable.Repeat("0", 15), Anims(run.Shot(301), "onethroughzero.png"));
            Assert.Equal(new[] { "0" }, Anims(shot, "growthmeter.png"));
            Assert.Single(Drawn(run.Shot(301), "Text \"Plant Seed!\""));
            Assert.Empty(Drawn(run.Shot(302), "Text \"Plant Seed!\""));
            Assert.Equal(new[] { "music play assets/music/GardenSong.wav", "music pause assets/music/GardenSong.wav", "music play assets/music/GardenSong.wav" },
                run.Output.Where(line => line.Contains("GardenSong")));

            // Layer1's tiles, the lot's edge, are walls in the collision grid.
            Entity probe = Game.Instance.Scene.Add(new Entity());
            probe.SetHitbox(4, 4);
            // Collide takes the probe's position: the left edge at 0,800 and the far corner at
            // 1590,1590 hit tag 1, while the middle at 800,800 does not.
            Assert.NotNull(probe.Collider.Collide(0, 800, 1));
            Assert.NotNull(probe.Collider.Collide(1590, 1590, 1));
            Assert.Null(probe.Collider.Collide(800, 800, 1));
        }

        [Fact]
        public void SN4_Planting()
        {
            // Frame 2 hovers at 300,300, frame 3 clicks there, frame 4 hovers over the plain hole,
            // frame 5 clicks it; shots follow at 6, 7, 17 and 110.
            GameRun run = new GameRun("Saneedling").Play(new[] { "Return", "@300,300 shot", "@300,300 MouseLeft", PlainHole + " shot",
                PlainHole + " MouseLeft", "shot", "shot" }.Concat(Repeat("", 9)).Concat(new[] { "shot" }).Concat(Repeat("", 92)).Concat(new[] { "shot" }));
            string Seed(int frame) => One(run.Shot(frame), "Spritemap assets/gfx/player_seed");
            string[] Floating(int frame) => Drawn(run.Shot(frame), "Text \"+10\"");

            // The seed is white away from a hole (frame 2) and gold, ffd700, over the plain hole
            // (frame 4).
            Assert.Equal("ffffffff", After(Seed(2), "color"));
            Assert.Equal("ffd700ff", After(Seed(4), "color"));
            // Only one plant sound, printed after frame 4's header, so the click at 300,300 on
            // frame 3 planted nothing and frame 5's click did.
            Assert.Single(run.Output, "sound assets/sfx/plant.ogg");
            Assert.True(System.Array.IndexOf(run.Output, "sound assets/sfx/plant.ogg") > System.Array.FindIndex(run.Output, line => line.StartsWith("frame 4 ")));
            // By frame 6 the meter shows 2 and the first three digits read 0, 1, 0; by frame 110
            // the meter is 3 and the digits 0, 2, 0, after two growth sounds in all.
            Assert.Equal(new[] { "2" }, Anims(run.Shot(6), "growthmeter.png"));
            Assert.Equal(new[] { "0", "1", "0" }, Anims(run.Shot(6), "onethroughzero.png").Take(3));
            Assert.Equal(2, Floating(7).Length);
            // The second +10 fades by 0.02 a frame, from 0.98 at frame 7 to 0.78 ten frames later,
            // while it rises on screen.
            Assert.Equal(0.98f, Numbers(Floating(7)[1], "alpha")[0]);
            Assert.Equal(0.78f, Numbers(Floating(17)[1], "alpha")[0]);
            Assert.True(Numbers(Floating(17)[1], "at")[1] < Numbers(Floating(7)[1], "at")[1]);
            Assert.Equal(2, run.Output.Count(line => line == "sound assets/sfx/growth.ogg"));
            Assert.Equal(new[] { "3" }, Anims(run.Shot(110), "growthmeter.png"));
            Assert.Equal(new[] { "0", "2", "0" }, Anims(run.Shot(110), "onethroughzero.png").Take(3));
        }

        [Fact]
        public void SN5_WinPhaseOne()
        {
            // Frames 1 to 3 plant, 4 to 609 wait, 610 is the shot, 611 presses Return and 612 is
            // shot in phase two.
            GameRun run = new GameRun("Saneedling").Play(PlantInPhaseOne(PlainHole).Concat(Repeat("", 606)).Concat(new[] { "shot", "Return", "shot" }));
            string[] shot = run.Shot(610);

            Assert.Equal("1", After(One(shot, "Spritemap assets/gfx/AchievementBackground.png"), "alpha"));
            int panel = System.Array.FindIndex(shot, line => line.StartsWith("Spritemap assets/gfx/AchievementBackground.png"));
            // The three texts drawn right after the panel, compared without their positions: the
            // phase number, the prompt and the score.
            Assert.Equal(new[] { "Text \"1\"", "Text \"Press Enter!\"", "Text \"Score: 60\"" }, shot.Skip(panel + 1).Take(3).Select(line => line.Split(" at ")[0]));
            Assert.All(shot.Skip(panel + 1).Take(3), line => Assert.EndsWith("alpha 1", line));
            Assert.Single(Drawn(shot, "Spritemap assets/gfx/pop.png"));
            Assert.Contains("sound assets/sfx/softpop.ogg", run.Output);
            Assert.Single(run.Output, "sound assets/sfx/phaseComplete.ogg");
            Assert.StartsWith("frame 612 GardenLotPhaseTwo ", run.Shot(612)[0]);
            // The seed stops growing once the panel shows: the score stays the panel's.
            Assert.Equal(6, run.Output.Count(line => line == "sound assets/sfx/growth.ogg"));
            // 60 is six growth sounds at 10 points each.
            Assert.Equal(60, run.Static("Saneedling.Global", "Score"));
        }

        [Fact]
        public void SN6_Lose()
        {
            foreach ((string kind, string mouse, int lastFrame) in BadHoles)
            {
                GameRun run = new GameRun("Saneedling");
                // A starting score of 500 lets the test check that the failed panel adds 10 per
                // growth sound heard before phaseFailed, and that going back to the menu clears it
                // to 0.
                run.SetStatic("Saneedling.Global", "Score", 500);
                run.Play(PlantInPhaseOne(mouse).Concat(Repeat("", 100 * lastFrame + 2)).Concat(new[] { "shot", "Return", "shot" }));
                string[] shot = run.LastShot();
                // The last shot follows the Return frame, so the failed panel is two frames
                // earlier: for clay, plant 1-3, wait 4-605, shot 606, Return 607, shot 608, so
                // failed is frame 606.
                string[] failed = run.Shot(int.Parse(shot[0].Split(' ')[1]) - 2);
                string[] output = run.Output;
                int growths = output.TakeWhile(line => line != "sound assets/sfx/phaseFailed.ogg").Count(line => line == "sound assets/sfx/growth.ogg");

                // Each check passes kind as its message, so a failure names the hole.
                Assert.True(output.Count(line => line == "sound assets/sfx/phaseFailed.ogg") == 1, kind);
                Assert.True(output.Count(line => line == "sound assets/sfx/death.ogg") == 1, kind);
                Assert.True(Drawn(failed, "Spritemap assets/gfx/FailedBackground.png").Single().EndsWith("alpha 1"), kind);
                Assert.True(failed.Contains($"Text \"Score: {500 + 10 * growths}\" at 330,190 color ffffffff alpha 1"), kind);
                Assert.True(shot[0].Contains(" Menu "), kind);
                Assert.True(0.Equals(run.Static("Saneedling.Global", "Score")), kind);
            }
        }

        [Fact]
        public void SN7_PhaseTwo()
        {
            GameRun run = new GameRun("Saneedling");
            IEnumerable<string> Script()
            {
                // Each Until wait ends a frame after its sound appears, so the key frames that
                // follow react to the game as a player would.
                foreach (string frame in PlantInPhaseOne(PlainHole).Concat(Until(run, "sound assets/sfx/phaseComplete.ogg")))
                    yield return frame;
                yield return "Return";
                // The point that is clay's hole in phase one, hovered and then clicked in phase
                // two's lot.
                yield return "@34,186 shot";
                yield return "@34,186 MouseLeft";
                foreach (string frame in Until(run, "sound assets/sfx/burst.ogg"))
                    yield return frame;
                yield return "shot";
                // 60 more frames after strangesound1 before the complete shot.
                foreach (string frame in Until(run, "sound assets/sfx/strangesound1.ogg").Concat(Repeat("", 60)))
                    yield return frame;
                yield return "shot";
                foreach (string frame in Until(run, "sound assets/sfx/strangesound2.ogg"))
                    yield return frame;
                yield return "shot";
                yield return "Return";
                yield return "shot";
            }
            run.Play(Script());
            // Each frame header in the output, in order, gives one of the script's five shots.
            string[][] shots = run.Output.Where(line => line.StartsWith("frame ")).Select(header => run.Shot(int.Parse(header.Split(' ')[1]))).ToArray();
            (string[] park, string[] burst, string[] complete, string[] eaten, string[] menu) = (shots[0], shots[1], shots[2], shots[3], shots[4]);

            // Split(' ', 3) drops "frame N", so the check does not depend on how long the waits
            // took.
            Assert.StartsWith("GardenLotPhaseTwo camera 440,560 ", park[0].Split(' ', 3)[2]);
            Assert.Equal("1", After(Drawn(park, "Spritemap assets/gfx/holes.png")[0], "frame"));
            string[] stuff = Anims(park, "parkstuff.png");
            Assert.Equal(170, stuff.Length);
            // 170 park items: 60 rocks, 60 trees and 40 grass, with at least 20 of each rock and
            // tree kind, plus 4 trash cans and one each of six others (60 + 60 + 40 + 4 + 6 =
            // 170).
            Assert.Equal(new[] { 60, 60, 40 }, new[] { new[] { "rock", "rockbigger" }, new[] { "regulartree", "pinetree" }, new[] { "grass" } }
                .Select(group => stuff.Count(group.Contains)));
            Assert.All(new[] { "rock", "rockbigger", "regulartree", "pinetree" }, kind => Assert.True(stuff.Count(kind.Equals) >= 20));
            Assert.Equal(new[] { 4, 1, 1, 1, 1, 1, 1 }, new[] { "trashcan", "anvil", "exersizeset", "balloons", "parkbench", "lamppost", "bridge" }
                .Select(kind => stuff.Count(kind.Equals)));
            // The bridge is drawn from the sheet at 128x64.
            Assert.Contains("parkstuff.png 128x64 ", Drawn(park, "Spritemap assets/gfx/parkstuff.png").Single(line => After(line, "anim") == "bridge"));

            Assert.Single(Drawn(burst, "Spritemap assets/gfx/burst.png"));
            Assert.Empty(Drawn(burst, "Spritemap assets/gfx/player_seed"));
            // By the complete shot the camera has moved left of its starting x of 440.
            Assert.True(Numbers(complete[0], "camera")[0] < 440);
            int panel = System.Array.FindIndex(complete, line => line.StartsWith("Spritemap assets/gfx/CompleteBackground.png"));
            Assert.EndsWith("alpha 1", complete[panel]);
            // Phase 2's panel shows a score of 120, twice phase one's 60, and the eat sprite comes
            // right after its three texts.
            Assert.Equal(new[] { "Text \"2\"", "Text \"Press Enter!\"", "Text \"Score: 120\"" }, complete.Skip(panel + 1).Take(3).Select(line => line.Split(" at ")[0]));
            Assert.StartsWith("Spritemap assets/gfx/eat.png", complete[panel + 4]);
            Assert.Single(run.Output, "sound assets/sfx/strangesound1.ogg");
            // strangesound1 is heard once, and by the strangesound2 shot the eat sprite is gone.
            Assert.Empty(Drawn(eaten, "Spritemap assets/gfx/eat.png"));
            Assert.Contains(" Menu ", menu[0]);
            // Return from the last panel goes to the menu and sets Phase back to 1.
            Assert.Equal(1, run.Static("Saneedling.Global", "Phase"));
        }
    }
}
