/*
 * An entity that shows the animated title image. It loops 720x600 frames in the order 0,1,2,1 as
 * "standLeft".
 */
using Otter;
using System;


namespace Saneedling.objects {
    class TitleScreenBackground : Entity {
        Spritemap<String> _sprite;

        public TitleScreenBackground(float x, float y)
        {
            X = x;
            Y = y;

            _sprite = new Spritemap<string>("assets/gfx/titleImages/titleImage1.png", 720, 600);
            // addNewSprites must run before Play, because Play looks up the "standLeft" animation
            // that it registers.
            addNewSprites();
            _sprite.Play("standLeft", true);
            base.Graphic = _sprite;

        }

        public void addNewSprites()
        {
            _sprite.Add("standLeft", new int[] { 0, 1, 2, 1 }, 5, 5);
        }

    }
}
