/*
 * The player square: pressing the oldest arrow's key inside the timing window moves it 32 pixels
 * in that arrow's direction, consumes that arrow, shifts the rest with it and advances the
 * controller's tile. It draws itself at a smoothed position trailing the real one, while the
 * camera follows the real one.
 */
using Otter;
using System.Linq;

namespace Arrow_Raid
{
    class Player : Entity
    {
        Image img;
        float xl;
        float yl;
        int OD = 10;
        float scale = 1f;
        public Player(float x, float y) : base(x, y)
        {
            this.img = Image.CreateRectangle(32, Color.Gray);
            this.img.CenterOrigin();
            this.xl = this.X;
            this.yl = this.Y;
            this.Layer = 0;
        }
        public override void Update()
        {
            float n = this.Scene.GetEntity<Controller>().time;
            if(this.Scene.GetEntities<Arrow>().Count > 0)
            {
                Arrow ar = this.Scene.GetEntities<Arrow>()[0];
                // With OD at 10 and time running from 0 to 19, the test n > 10 or n < 10 accepts
                // every frame except n = 10.
                if (this.Input.KeyPressed(ar.key) && (n > 20 - this.OD || n < this.OD))
                {
                    float angle = 90 * ar.dir;
                    float posX = Util.Cos(angle) * 32;
                    float posY = Util.Sin(angle) * 32;
                    this.AddPosition(posX, posY);
                    this.img.Color = new Color(0, 0.9019608f, 0.50980395f);
                    // i steps by 2 up to 358, so each hit spawns 180 particles.
                    for (int i = 0; i < 360; i+=2)
                        this.Scene.Add(new Particle(this.X, this.Y));
                    this.Scene.GetEntities<Arrow>().First().isHit = true;
                    this.Scene.GetEntities<Arrow>().First().KillSelf();
                    foreach (Arrow a in this.Scene.GetEntities<Arrow>())
                    {
                        // The remaining arrows' velocities were fixed at spawn, so shifting them
                        // by the same step keeps their paths aimed at the moved player.
                        a.AddPosition(posX, posY);
                    }
                    Controller.currentTile++;
                    this.scale = 2.6f;
                }
                else
                    scale = 1f;
                // A hit sets scale to 2.6, and this lerp pulses the square up and then eases it
                // back toward 1.
                this.img.ScaleX = MathHelper.Lerp(this.img.ScaleX, this.scale, 0.4f);
                this.img.ScaleY = MathHelper.Lerp(this.img.ScaleY, this.scale, 0.4f);
            }
            this.img.Color = Util.LerpColor(this.img.Color, new Color(1f/255f, 124f/255f, 230f/255f), 0.08f);
            // xl and yl close 20 percent of the gap each frame; Render draws at them instead of at
            // X and Y.
            this.xl = MathHelper.Lerp(xl, X, 0.2f);
            this.yl = MathHelper.Lerp(yl, Y, 0.2f);
            this.Scene.CenterCamera(this.X, this.Y);
            base.Update();
        }
        public override void Render()
        {
            Draw.Graphic(this.img, this.xl, this.yl);
        }
    }
}
