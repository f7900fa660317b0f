/*
 * Shows a 100x100 overlay with a phase label, a score line and a "Press Enter!" prompt. All four
 * graphics start fully transparent. Each Update re-centres the entity on the camera view, then
 * shows or hides every graphic together according to the static isAchievedActive flag. The score
 * text is built once from Global.Score at construction, so it does not change afterwards.
 */
using Otter;
using Saneedling.scenes;
using Saneedling.entities;
namespace Saneedling.UI
{
    class AchievedPhase : Entity
    {
        public Text phase;
        Spritemap<string> sprite;

        Text enter;

        /// <summary>
        /// Static, so it is shared by every instance. GardenLotPhaseTwo clears it when start is
        /// pressed while it is set.
        /// </summary>
        public static bool isAchievedActive = false;

        Text displayScore;

        public AchievedPhase(string text, int fontSize):base(0,0)
        {
            sprite = new Spritemap<string>("assets/gfx/AchievementBackground.png", 100, 100);
            sprite.Add("show", new int[] { 0 }, null);
            sprite.Play("show", true);
            this.Graphic = sprite;

            phase = new Text(text, fontSize);
            enter = new Text("Press Enter!", 13);
            displayScore = new Text("Score: " + Global.Score, 13);
            sprite.Alpha = 0;
            phase.Alpha = 0;
            enter.Alpha = 0;
            displayScore.Alpha = 0;
            AddGraphic(phase);
            AddGraphic(enter);
            AddGraphic(displayScore);
            // The entity is constructed at (0,0), so these are plain offsets inside the 100x100
            // background; for example, the phase label sits at (75,13).
            phase.X = this.X + 75;
            phase.Y = this.Y + 13;
            displayScore.X = this.X + 20;
            displayScore.Y = this.Y + 50;
            enter.X = this.X + 10;
            enter.Y = this.Y + 70;
        }

        public override void Update()
        {
            base.Update();
            // Subtracting 50 centres the 100-pixel-wide background horizontally. For example, with
            // CameraX 0 and HalfWidth 320, X is 270, so the background spans 270 to 370.
            X = Scene.CameraX + Global.GAME.HalfWidth-50;
            Y = Scene.CameraY + Global.GAME.HalfHeight-100;
            // Alpha is rewritten every frame, so the overlay follows the flag without being added
            // or removed.
            if(isAchievedActive == true)
            {
                sprite.Alpha = 1;
                phase.Alpha = 1;
                enter.Alpha = 1;
                displayScore.Alpha = 1;
            }
            else
            {
                sprite.Alpha = 0;
                phase.Alpha = 0;
                enter.Alpha = 0;
                displayScore.Alpha = 0;
            }
        }

    }
}
