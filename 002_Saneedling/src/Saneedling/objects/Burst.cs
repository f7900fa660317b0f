/*
 * A one-shot burst that plays its sound when created and, on reaching its last frame, ends the
 * phase: it sets the shared flags, adds Complete and Eat entities labelled with the current phase
 * number, and removes itself.
 */
using Otter;
using Saneedling.UI;

namespace Saneedling.objects
{
    class Burst : Entity
    {
        /// <summary>
        /// Static, so every burst plays the same Sound object.
        /// </summary>
        private static Sound _burst = new Sound(Assets.SFX_BURST, false);

        private Spritemap<string> _sprite;

        public Burst(float x = 0, float y = 0) : base(0, 0, null, null, "")
        {
            this.X = x;
            this.Y = y;

            _sprite = new Spritemap<string>(Assets.BURST, 100, 100);
            addNewSprites();
            _sprite.Play("burst", true);
            Graphic = _sprite;
            _burst.Play();
        }

        public override void Update()
        {
            base.Update();

            //when the burst is over the phase is complete
            if (_sprite.CurrentAnim == "burst" && _sprite.CurrentFrameIndex == 7)
            {
                Global.isBurstOver = true;
                Complete.isCompleteActive = true;
                Global.onlytime = true;
                Scene.Add(new Complete(Global.Phase.ToString(), 13));
                Scene.Add(new Eat(Global.Phase.ToString(), 13));
                // Removing itself here stops Complete and Eat from being added again on later
                // frames while frame 7 is still showing.
                RemoveSelf();
            }
        }

        public void addNewSprites()
        {
            // Eight 100x100 cells, 0 to 7; the check in Update on index 7 depends on it being the
            // last of these.
            _sprite.Add("burst", new int[8] { 0, 1, 2, 3, 4, 5, 6, 7 }, 5, 5);
        }
    }
}
