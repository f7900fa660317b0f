/*
 * Shows a short-lived floating label made of two copies of the same text, with the back copy
 * tinted a random color. The constructor adds a random offset to the given position. Each Update
 * fades both copies, moves the label upward by a random amount, and removes the entity once the
 * front text is fully transparent.
 */
using Otter;
using Saneedling.scenes;

namespace Saneedling.UI
{
    internal class ScoreUI : Entity
    {
        /// <summary>
        /// Bounds for the random horizontal offset added to the given x.
        /// </summary>
        private const int MIN_X_JITTER = 0;
        private const int MAX_X_JITTER = 30;
        private Text text;
        private Text backgroundText;
        public ScoreUI(float x, float y, string dmgText, int fontSize) : base()
        {
            this.backgroundText = new Text(dmgText, fontSize);
            this.text = new Text(dmgText, fontSize);

            pickRandomColor();
            
            //offset the incoming xy values
            this.X = x + Rand.Int(MIN_X_JITTER, MAX_X_JITTER);
            this.Y = y + Rand.Int(1,10);

            // The tinted copy becomes the main graphic, and the plain copy is added after it.
            Graphic = backgroundText;
            AddGraphic(text);
        }

        public override void Update()
        {
            base.Update();
            // Both copies fade by 0.02 per update, so from full opacity they reach zero in about
            // 50 updates.
            this.backgroundText.Alpha -= 0.02f;
            this.text.Alpha -= 0.02f;
            this.Y -= Rand.Float(0.1f,1.25f);

            // Only the front text's alpha is checked, but it falls in step with the background's.
            if (this.text.Alpha <= 0)
            {
                RemoveSelf();
            }
        }
        public void pickRandomColor()
        {
            // Picks a color for the background copy only; the front text keeps its default color.
            int number = Otter.Rand.Int(1,12);
            if(number == 1)
            {
                backgroundText.Color = new Otter.Color(Otter.Color.Black);
            }
            if(number == 2)
            {
                backgroundText.Color = new Otter.Color(Otter.Color.Blue);
            }
            if(number == 3)
            {
                backgroundText.Color = new Otter.Color(Color.Cyan);
            }
            if (number == 4)
            {
                backgroundText.Color = new Otter.Color(Color.Gold);
            }
            if (number == 5)
            {
                backgroundText.Color = new Otter.Color(Color.Gray);
            }
            if (number == 6)
            {
                backgroundText.Color = new Otter.Color(Color.Green);
            }
            if (number == 7)
            {
                backgroundText.Color = new Otter.Color(Color.Grey);
            }
            if (number == 8)
            {
                backgroundText.Color = new Otter.Color(Color.Magenta);
            }
            if (number == 9)
            {
                backgroundText.Color = new Otter.Color(Color.Orange);
            }
            if (number == 10)
            {
                backgroundText.Color = new Otter.Color(Color.Red);
            }
            if (number == 11)
            {
                backgroundText.Color = new Otter.Color(Color.White);
            }
            if (number == 12)
            {
                backgroundText.Color = new Otter.Color(Color.Yellow);
            }
        }
    }
}
