/*
 * A short pop effect: plays the soft pop sound when created, runs a six-frame animation, and
 * removes itself when it reaches frame index 5, the last.
 */
using Otter;

namespace Saneedling.objects
{
    class Pop : Entity
    {
        /// <summary>
        /// Static, so every Pop shares one Sound object.
        /// </summary>
        private static Sound _pop = new Sound(Assets.SFX_SOFTPOP, false);

        private Spritemap<string> _sprite;

        public Pop(float x = 0, float y = 0) : base(0, 0, null, null, "")
        {
            this.X = x;
            this.Y = y;

            _sprite = new Spritemap<string>(Assets.POP, 64, 64);
            addNewSprites();
            _sprite.Play("pop", true);
            Graphic = _sprite;
            _pop.Play();
        }

        public override void Update()
        {
            base.Update();

            //played once
            if (_sprite.CurrentAnim == "pop" && _sprite.CurrentFrameIndex == 5)
            {
                RemoveSelf();
            }
        }

        public void addNewSprites()
        {
            // Cells 0 to 5 at 4 per step; the check in Update on index 5 relies on this being the
            // final frame.
            _sprite.Add("pop", new int[6] { 0, 1, 2, 3, 4, 5 }, 4, 4);
        }
    }
}
