/*
 * A water hole on the map, built like the sunshine hole but with its own frames and tag: a tagged
 * 15x20 hitbox and a single-frame sprite that turns to its planted frame when the shared planted
 * flag is set.
 */
using Otter;

namespace Saneedling.entities
{
    class WaterHole : Entity
    {
        private Spritemap<string> _sprite;

        public WaterHole(float x = 0, float y = 0) : base(0, 0, null, null, "")
        {
            this.X = x;
            this.Y = y;
            // Tag 10 separates this hole's collider from the sunshine hole's tag 9. The hitbox and
            // offset match that hole's, so both cover the same region of their 64x64 frames.
            this.SetHitbox(15, 20, 10);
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

            // The flag is shared, not per hole, so planting anywhere switches every water hole to
            // frame 16 as well.
            if (Global.isPlanted == true)
            {
                _sprite.Play("planted", true);
            }
        }

        public void addNewSprites()
        {
            _sprite.Add("hole", new int[1] { 6 });
            _sprite.Add("planted", new int[1] { 16 });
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
