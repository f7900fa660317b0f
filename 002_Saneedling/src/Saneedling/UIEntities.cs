/*
 * Three heads-up display entities for the Otter engine that stay fixed on screen. Each one
 * re-anchors itself to Scene.CameraX/CameraY on every Update, so any position set in its
 * constructor lasts only until the first update. GrowthMeter shows one frame of a strip chosen
 * from Global.PlayerGrowth. IntroGo shows a centred panel with two text lines and removes itself
 * after a countdown. Numbers draws one digit glyph picked from its public string field. The only
 * state they share is the Global values they read, and each constructor registers its animations
 * before playing the first one.
 */
using Otter;
using TiledSharp;


namespace Saneedling.UI
{
    /// <summary>
    /// Meter whose strip frame index equals the current growth value, with a "Growth" label drawn
    /// to its left.
    /// </summary>
    class GrowthMeter : Entity
    {
        /// <summary>
        /// Frames are 438 by 38 pixels; one single-frame animation per growth value is registered
        /// under the string form of that value.
        /// </summary>
        Spritemap<string> sprite;
        Otter.Text text;
        Otter.Text backgroundText;
        /// <summary>
        /// The x and y arguments are overwritten by Update, which pins the meter to a fixed offset
        /// from the camera.
        /// </summary>
        public GrowthMeter(float x, float y) : base(0, 0)
        {
            this.X = x;
            this.Y = y;
            this.backgroundText = new Otter.Text("Growth", 12);
            this.text = new Otter.Text("" + Global.PlayerGrowth, 12);
            
            sprite = new Spritemap<string>("assets/gfx/growthmeter.png", 438, 38);

            // The animations have to be registered before the "0" animation is played on the next
            // line.
            addSprites();
            sprite.Play("0", true);

            this.Graphic = sprite;

            
            // The offset is relative to the entity, so the 12-point label sits 45 pixels left of
            // the strip's origin.
            this.AddGraphic(backgroundText, -45, 0);
           
        }

        /// <summary>
        /// Keeps the meter 150 pixels right of and 440 pixels below the camera origin, then shows
        /// the frame that matches Global.PlayerGrowth.
        /// </summary>
        public override void Update()
        {
            this.X = Scene.CameraX + 150;
            this.Y = Scene.CameraY + 440;
            base.Update();

            // Exactly one branch matches a value from 0 to 48; for example, growth 12 plays
            // animation "12", which shows frame 12. Any value outside that range matches no
            // branch, so the frame from the last matching update stays on screen.
            if (Global.PlayerGrowth == 0)
            {
                sprite.Play("0", true);
            }
            if (Global.PlayerGrowth == 1)
            {
                sprite.Play("1", true);
            }
            if (Global.PlayerGrowth == 2)
            {
                sprite.Play("2", true);
            }
            if (Global.PlayerGrowth == 3)
            {
                sprite.Play("3", true);
            }
            if (Global.PlayerGrowth == 4)
            {
                sprite.Play("4", true);
            }
            if (Global.PlayerGrowth == 5)
            {
                sprite.Play("5", true);
            }
            if (Global.PlayerGrowth == 6)
            {
                sprite.Play("6", true);
            }
            if (Global.PlayerGrowth == 7)
            {
                sprite.Play("7", true);
            }
            if (Global.PlayerGrowth == 8)
            {
                sprite.Play("8", true);
            }
            if (Global.PlayerGrowth == 9)
            {
                sprite.Play("9", true);
            }
            if (Global.PlayerGrowth == 10)
            {
                sprite.Play("10", true);
            }
            if (Global.PlayerGrowth == 11)
            {
                sprite.Play("11", true);
            }
            if (Global.PlayerGrowth == 12)
            {
                sprite.Play("12", true);
            }
            if (Global.PlayerGrowth == 13)
            {
                sprite.Play("13", true);
            }
            if (Global.PlayerGrowth == 14)
            {
                sprite.Play("14", true);
            }
            if (Global.PlayerGrowth == 15)
            {
                sprite.Play("15", true);
            }
            if (Global.PlayerGrowth == 16)
            {
                sprite.Play("16", true);
            }
            if (Global.PlayerGrowth == 17)
            {
                sprite.Play("17", true);
            }
            if (Global.PlayerGrowth == 18)
            {
                sprite.Play("18", true);
            }
            if (Global.PlayerGrowth == 19)
            {
                sprite.Play("19", true);
            }
            if (Global.PlayerGrowth == 20)
            {
                sprite.Play("20", true);
            }
            if (Global.PlayerGrowth == 21)
            {
                sprite.Play("21", true);
            }
            if (Global.PlayerGrowth == 22)
            {
                sprite.Play("22", true);
            }
            if (Global.PlayerGrowth == 23)
            {
                sprite.Play("23", true);
            }
            if (Global.PlayerGrowth == 24)
            {
                sprite.Play("24", true);
            }
            if (Global.PlayerGrowth == 25)
            {
                sprite.Play("25", true);
            }
            if (Global.PlayerGrowth == 26)
            {
                sprite.Play("26", true);
            }
            if (Global.PlayerGrowth == 27)
            {
                sprite.Play("27", true);
            }
            if (Global.PlayerGrowth == 28)
            {
                sprite.Play("28", true);
            }
            if (Global.PlayerGrowth == 29)
            {
                sprite.Play("29", true);
            }
            if (Global.PlayerGrowth == 30)
            {
                sprite.Play("30", true);
            }
            if (Global.PlayerGrowth == 31)
            {
                sprite.Play("31", true);
            }
            if (Global.PlayerGrowth == 32)
            {
                sprite.Play("32", true);
            }
            if (Global.PlayerGrowth == 33)
            {
                sprite.Play("33", true);
            }
            if (Global.PlayerGrowth == 34)
            {
                sprite.Play("34", true);
            }
            if (Global.PlayerGrowth == 35)
            {
                sprite.Play("35", true);
            }
            if (Global.PlayerGrowth == 36)
            {
                sprite.Play("36", true);
            }
            if (Global.PlayerGrowth == 37)
            {
                sprite.Play("37", true);
            }
            if (Global.PlayerGrowth == 38)
            {
                sprite.Play("38", true);
            }
            if (Global.PlayerGrowth == 39)
            {
                sprite.Play("39", true);
            }
            if (Global.PlayerGrowth == 40)
            {
                sprite.Play("40", true);
            }
            if (Global.PlayerGrowth == 41)
            {
                sprite.Play("41", true);
            }
            if (Global.PlayerGrowth == 42)
            {
                sprite.Play("42", true);
            }
            if (Global.PlayerGrowth == 43)
            {
                sprite.Play("43", true);
            }
            if (Global.PlayerGrowth == 44)
            {
                sprite.Play("44", true);
            }
            if (Global.PlayerGrowth == 45)
            {
                sprite.Play("45", true);
            }
            if (Global.PlayerGrowth == 46)
            {
                sprite.Play("46", true);
            }
            if (Global.PlayerGrowth == 47)
            {
                sprite.Play("47", true);
            }
            if (Global.PlayerGrowth == 48)
            {
                sprite.Play("48", true);
            }
        }

        /// <summary>
        /// Registers 49 animations, "0" to "48", each holding the single frame with the same index.
        /// To support a larger growth value, add both an animation here and a matching branch in
        /// Update.
        /// </summary>
        public void addSprites()
        {
            sprite.Add("0", new int[] { 0 });
            sprite.Add("1", new int[] { 1 });
            sprite.Add("2", new int[] { 2 });
            sprite.Add("3", new int[] { 3 });
            sprite.Add("4", new int[] { 4 });
            sprite.Add("5", new int[] { 5 });
            sprite.Add("6", new int[] { 6 });
            sprite.Add("7", new int[] { 7 });
            sprite.Add("8", new int[] { 8 });
            sprite.Add("9", new int[] { 9 });
            sprite.Add("10", new int[] { 10 });
            sprite.Add("11", new int[] { 11 });
            sprite.Add("12", new int[] { 12 });
            sprite.Add("13", new int[] { 13 });
            sprite.Add("14", new int[] { 14 });
            sprite.Add("15", new int[] { 15 });
            sprite.Add("16", new int[] { 16 });
            sprite.Add("17", new int[] { 17 });
            sprite.Add("18", new int[] { 18 });
            sprite.Add("19", new int[] { 19 });
            sprite.Add("20", new int[] { 20 });
            sprite.Add("21", new int[] { 21 });
            sprite.Add("22", new int[] { 22 });
            sprite.Add("23", new int[] { 23 });
            sprite.Add("24", new int[] { 24 });
            sprite.Add("25", new int[] { 25 });
            sprite.Add("26", new int[] { 26 });
            sprite.Add("27", new int[] { 27 });
            sprite.Add("28", new int[] { 28 });
            sprite.Add("29", new int[] { 29 });
            sprite.Add("30", new int[] { 30 });
            sprite.Add("31", new int[] { 31 });
            sprite.Add("32", new int[] { 32 });
            sprite.Add("33", new int[] { 33 });
            sprite.Add("34", new int[] { 34 });
            sprite.Add("35", new int[] { 35 });
            sprite.Add("36", new int[] { 36 });
            sprite.Add("37", new int[] { 37 });
            sprite.Add("38", new int[] { 38 });
            sprite.Add("39", new int[] { 39 });
            sprite.Add("40", new int[] { 40 });
            sprite.Add("41", new int[] { 41 });
            sprite.Add("42", new int[] { 42 });
            sprite.Add("43", new int[] { 43 });
            sprite.Add("44", new int[] { 44 });
            sprite.Add("45", new int[] { 45 });
            sprite.Add("46", new int[] { 46 });
            sprite.Add("47", new int[] { 47 });
            sprite.Add("48", new int[] { 48 });
        }


        
        /// <summary>
        /// Tints the strip with one of twelve named colours, chosen by a random integer from
        /// Rand.Int(1, 12). Each branch replaces any earlier tint, and a number with no branch
        /// leaves the tint unchanged.
        /// </summary>
        public void pickRandomColor()
        {
            int color = Rand.Int(1, 12);
            if (color == 1)
            {
                this.sprite.Color = new Color(Color.Black);
            }
            if (color == 2)
            {
                this.sprite.Color = new Color(Color.Blue);
            }
            if (color == 3)
            {
                this.sprite.Color = new Color(Color.Cyan);
            }
            if (color == 4)
            {
                this.sprite.Color = new Color(Color.Gold);
            }
            if (color == 5)
            {
                this.sprite.Color = new Color(Color.Gray);
            }
            if (color == 6)
            {
                this.sprite.Color = new Color(Color.Green);
            }
            if (color == 7)
            {
                this.sprite.Color = new Color(Color.Grey);
            }
            if (color == 8)
            {
                this.sprite.Color = new Color(Color.Magenta);
            }
            if (color == 9)
            {
                this.sprite.Color = new Color(Color.Orange);
            }
            if (color == 10)
            {
                this.sprite.Color = new Color(Color.Red);
            }
            if (color == 11)
            {
                this.sprite.Color = new Color(Color.White);
            }
            if (color == 12)
            {
                this.sprite.Color = new Color(Color.Yellow);
            }
        }    
    }
    /// <summary>
    /// Intro panel of 100 by 100 pixels that shows a caller-supplied phase text and a fixed "Plant
    /// Seed!" prompt, then removes itself.
    /// </summary>
    class IntroGo : Entity
    {
        Spritemap<string> sprite;
        /// <summary>
        /// Public so other code can reach the phase text after construction.
        /// </summary>
        public Text phase;
        /// <summary>
        /// Counts Update calls left before removal; it starts at 300.
        /// </summary>
        int deathTimer = 300;
        Text enter;

        /// <summary>
        /// The text and fontSize arguments apply only to the phase line; the prompt always uses
        /// size 13.
        /// </summary>
        public IntroGo(string text, int fontSize) : base(0, 0)
        {
            sprite = new Spritemap<string>("assets/gfx/IntroGo.png", 100, 100);
            
                        
            sprite.Add("show", new int[] { 0 });

            sprite.Play("show", true);
            
            this.Graphic = sprite;
            phase = new Otter.Text(text, fontSize);
            enter = new Otter.Text("Plant Seed!", 13);
            this.AddGraphic(phase);
            this.AddGraphic(enter);

            // X and Y are still 0 at this point, so these assignments act as fixed offsets inside
            // the panel: the phase text at (75, 13) and the prompt at (10, 80).
            phase.X = X + 75;
            phase.Y = Y + 13;

            enter.X = X + 10;
            enter.Y = Y + 80;

            
        }

        /// <summary>
        /// Base update runs first, then the panel is re-centred on the camera and the countdown is
        /// advanced.
        /// </summary>
        public override void Update()
        {
            base.Update();
            // Subtracting 50 from half the game width centres the 100-pixel panel horizontally.
            // Subtracting 100 from half the height puts the panel's bottom edge on the screen's
            // horizontal centre line.
            X = Scene.CameraX + Global.GAME.HalfWidth - 50;
            Y = Scene.CameraY + Global.GAME.HalfHeight - 100;
            // Removal is checked before the decrement. With the timer at 300, updates 1 to 300
            // count it down to 0, and update 301 removes the entity.
            if (deathTimer <= 0)
            {
                this.RemoveSelf();
            }
            // The guard stops the timer from going below zero if an update runs again after
            // RemoveSelf.
            if (deathTimer > 0)
            {
                deathTimer--;
            }

            
        }
    }

    /// <summary>
    /// A single 16 by 16 digit drawn in a row near the top-left of the screen; a number is built by
    /// placing several of these at different x offsets.
    /// </summary>
    class Numbers : Entity
    {
        Spritemap<string> sprite;

        /// <summary>
        /// Holds the character to show. It is public so callers can change the digit while the
        /// entity exists, and Update re-reads it every frame.
        /// </summary>
        public string c = "";
        /// <summary>
        /// Keeps the constructor's x so each Update can place the digit at that horizontal offset
        /// from the camera, not at an absolute world position.
        /// </summary>
        float x_;

        /// <summary>
        /// The color argument tints the glyph, and the first frame shown is the zero glyph.
        /// </summary>
        public Numbers(float x, float y, string charToDisplay, Color color) : base (0, 0)
        {
            X = x;
            Y = y;
            this.c = charToDisplay;
            this.x_ = x;
            sprite = new Spritemap<string>("assets/gfx/onethroughzero.png", 16, 16);
            addSprites();
            sprite.Play("0", true);
            this.sprite.Color = new Color(color);
            base.Graphic = sprite;
        }

        /// <summary>
        /// Pins the digit to CameraX + 5 + x_ and CameraY + 10, so every Numbers instance shares
        /// the same row.
        /// </summary>
        public override void Update()
        {
            base.Update();

            X = Scene.CameraX + 5 + x_;
            Y = Scene.CameraY + 10;

            // Both an empty string and a single space show the zero glyph, so a blank position
            // still draws something.
            if (c == "")
            {
                sprite.Play("0", true);
            }
            if (c == " ")
            {
                sprite.Play("0", true);
            }

            // Only the single characters "0" to "9" are matched. Any other string, such as "12" or
            // "-", matches no branch and leaves the previous glyph on screen.
            if (c == "0")
            {
                sprite.Play("0", true);
            }
            if (c == "1")
            {
                sprite.Play("1", true);
            }
            if (c == "2")
            {
                sprite.Play("2", true);
            }
            if (c == "3")
            {
                sprite.Play("3", true);
            }
            if (c == "4")
            {
                sprite.Play("4", true);
            }
            if (c == "5")
            {
                sprite.Play("5", true);
            }
            if (c == "6")
            {
                sprite.Play("6", true);
            }
            if (c == "7")
            {
                sprite.Play("7", true);
            }
            if (c == "8")
            {
                sprite.Play("8", true);
            }
            if (c == "9")
            {
                sprite.Play("9", true);
            }
        }

        /// <summary>
        /// The sheet stores the glyphs in the order 1 to 9 and then 0, so key "n" maps to frame n −
        /// 1 and only "0" maps to the last frame. For example, "3" maps to frame 2.
        /// </summary>
        public void addSprites()
        {
            sprite.Add("0", new int[] { 9 });  // 9
            sprite.Add("1", new int[] { 0 });
            sprite.Add("2", new int[] { 1 });
            sprite.Add("3", new int[] { 2 });
            sprite.Add("4", new int[] { 3 });
            sprite.Add("5", new int[] { 4 });
            sprite.Add("6", new int[] { 5 });
            sprite.Add("7", new int[] { 6 });
            sprite.Add("8", new int[] { 7 });
            sprite.Add("9", new int[] { 8 });


        }

    }
}
