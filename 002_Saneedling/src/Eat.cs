/*
 * Shows a temporary popup that stays visible, unlike the other overlays, and follows the camera.
 * After a fixed number of updates it plays a sound and removes itself.
 */
using Otter;
using Saneedling.scenes;
using Saneedling.entities;
namespace Saneedling.UI
{
    class Eat : Entity
    {
        public Text phase;
        Spritemap<string> sprite;
        Text enter;

        /// <summary>
        /// Counts Update calls, not time. It starts at 300, so the sound and removal come on the
        /// 301st update, when the counter has reached 0.
        /// </summary>
        private int deathTimer = 300;
        
        private static Sound _laugh = new Sound("assets/sfx/strangesound2.ogg", false);
        public Eat(string text, int fontSize):base(0,0)
        {
            sprite = new Spritemap<string>("assets/gfx/eat.png", 100, 100);
            sprite.Add("show", new int[] { 0 }, null);
            sprite.Play("show", true);
            this.Graphic = sprite;

            phase = new Text(text, fontSize);
            // The text is empty, so only the background and the phase label show.
            enter = new Text("", 13);
            AddGraphic(phase);
            AddGraphic(enter);
            phase.X = this.X + 75;
            phase.Y = this.Y + 13;
            enter.X = this.X + 10;
            enter.Y = this.Y + 80;
        }

        public override void Update()
        {
            base.Update();
            X = Scene.CameraX + Global.GAME.HalfWidth - 50;
            Y = Scene.CameraY + Global.GAME.HalfHeight - 100;
            if(deathTimer <= 0)
            {
                _laugh.Play();
                this.RemoveSelf();
            }
            if(deathTimer > 0)
            {
                deathTimer--;
            }
        }

    }
}
