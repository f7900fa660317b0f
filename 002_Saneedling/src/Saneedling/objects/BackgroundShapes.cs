/*
 * Makes a decorative square of random size and colour at a random spot; Global.GAME must be set
 * before one is created.
 */
using Otter;

namespace Saneedling.objects
{
    class BackgroundShapes : Entity
    {
        private Image _shape;

        public BackgroundShapes() : base(0, 0)
        {
            int size = Rand.Int(8, 49);
            // Subtracting size keeps the square's far edge within the game's width and height.
            this.X = Rand.Int(0, Global.GAME.Width - size);
            this.Y = Rand.Int(0, Global.GAME.Height - size);

            _shape = Image.CreateRectangle(size, new Color(Rand.Float(0, 1), Rand.Float(0, 1), Rand.Float(0, 1)));
            Graphic = _shape;
        }
    }
}
