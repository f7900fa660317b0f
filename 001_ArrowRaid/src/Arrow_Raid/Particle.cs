/*
 * A short-lived blue square that drifts at a random angle while slowing and fading.
 */
using Otter;

namespace Arrow_Raid
{
    class Particle : Entity
    {
        float speed;
        float angle;
        Image img;
        public Particle(float x, float y) : base(x, y)
        {
            this.img = Image.CreateRectangle(6, 6, Color.Blue);
            this.img.CenterOrigin();
            this.img.Angle = Rand.Angle;
            this.angle = Rand.Angle;
            this.speed = Rand.Float(2, 7f);
            this.Layer = -1;
            this.AddGraphic(this.img);
        }
        public override void Update()
        {
            this.X += Util.Cos(this.angle) * this.speed;
            this.Y += Util.Sin(this.angle) * this.speed;
            this.speed -= 0.2f;
            // Speed starts between 2 and 7 and drops 0.2 per frame; for example, speed 5 starts at
            // alpha 0.5 and is removed after about 26 frames.
            this.img.Alpha = this.speed*0.1f;
            if (this.speed < 0)
                this.KillSelf();
            base.Update();
        }
    }
}
