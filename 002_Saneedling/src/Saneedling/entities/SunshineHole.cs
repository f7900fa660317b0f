/*
 * A sunshine hole on the map: an entity with a tagged 15x20 hitbox and a single-frame sprite from
 * the holes sheet, which it swaps for its planted frame once the shared planted flag is set.
 */
using Otter;

namespace Saneedling.entities
{
    class SunshineHole : Entity
    {
        private Spritemap<string> _sprite;

        public SunshineHole(float x = 0, float y = 0) : base(0, 0, null, null, "")
        {
            this.X = x;
            this.Y = y;
            // Tag 9 tells this hole apart from the water hole, which uses 10. The 25,20 offset
            // puts the box at x 25 to 40 and y 20 to 40 inside the 64x64 frame.
            this.SetHitbox(15, 20, 9);
            Collider.X = 25;
            Collider.Y = 20;

            _sprite = new Spritemap<string>(Assets.HOLES, 64, 64);
            addNewSprites();
            _sprite.Play("hole", true);
     
            Graphic = _sprite;
        }

        public override void Update()
        {
            base.Update();

            // The flag is global, so once it is set every sunshine and water hole shows its
            // planted frame, not only the one planted in. Play is called again on each frame while
            // the flag stays set.
            if (Global.isPlanted == true)
            {
                _sprite.Play("planted", true);
            }
        }

        public void addNewSprites()
        {
            _sprite.Add("hole", new int[1] { 4 });
            _sprite.Add("planted", new int[1] { 13 });
        }

        public override void Render()
        {
            base.Render();
        }

        public void destroy()
        {
            RemoveSelf();
        }
    }
}
