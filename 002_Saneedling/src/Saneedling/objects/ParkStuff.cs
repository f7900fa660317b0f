/*
 * A fixed park decoration showing one frame of the park sheet, optionally with a hitbox. kind
 * names the animation to play, or, with pickAny, a group from which a random member is chosen
 * first.
 */
using Otter;

namespace Saneedling.objects
{
    class ParkStuff : Entity
    {
        private Spritemap<string> _sprite;

        /// <summary>
        /// Short form: 64x64 frames and zero hitbox sizes, so no hitbox is set.
        /// </summary>
        public ParkStuff(float x, float y, string kind, bool pickAny) : this(x, y, kind, pickAny, 64, 64, 0, 0, 0, 0)
        {
        }

        public ParkStuff(float x, float y, string kind, bool pickAny, int frameWidth, int frameHeight,
            int hitboxWidth, int hitboxHeight, int hitboxX, int hitboxY) : base(0, 0, null, null, "")
        {
            this.X = x;
            this.Y = y;
            // A hitbox is set only when both sizes are positive; otherwise the collider stays the
            // null given to the base constructor, and the X and Y offsets are ignored.
            if (hitboxWidth > 0 && hitboxHeight > 0)
            {
                this.SetHitbox(hitboxWidth, hitboxHeight);
                Collider.X = hitboxX;
                Collider.Y = hitboxY;
            }

            _sprite = new Spritemap<string>(Assets.PARKSTUFF, frameWidth, frameHeight);
            addNewSprites();
            // Without pickAny, kind is played as given, so it must be one of the names added in
            // addNewSprites.
            if (pickAny == true)
            {
                kind = pickFromGroup(kind);
            }
            _sprite.Play(kind, true);

            Graphic = _sprite;
        }

        //anytree, anyrock or anygrass
        public string pickFromGroup(string group)
        {
            if (group == "anytree")
            {
                return Rand.Int(0, 2) == 0 ? "regulartree" : "pinetree";
            }
            if (group == "anyrock")
            {
                return Rand.Int(0, 2) == 0 ? "rock" : "rockbigger";
            }
            return "grass";
        }

        /// <summary>
        /// Frame indices count cells of the frame size passed to the constructor, so index 7 is the
        /// eighth 64x64 cell for exersizeset but the eighth 128x64 cell for the bridge.
        /// </summary>
        public void addNewSprites()
        {
            _sprite.Add("rock", new int[1] { 0 });
            _sprite.Add("rockbigger", new int[1] { 1 });
            _sprite.Add("regulartree", new int[1] { 2 });
            _sprite.Add("pinetree", new int[1] { 3 });
            _sprite.Add("grass", new int[1] { 4 });
            _sprite.Add("trashcan", new int[1] { 5 });
            _sprite.Add("anvil", new int[1] { 6 });
            _sprite.Add("exersizeset", new int[1] { 7 });
            _sprite.Add("balloons", new int[1] { 8 });
            _sprite.Add("parkbench", new int[1] { 9 });
            _sprite.Add("lamppost", new int[1] { 10 });
            //the bridge is shown in 128 x 64 frames: the sheet's last row, right half
            _sprite.Add("bridge", new int[1] { 7 });
        }
    }
}
