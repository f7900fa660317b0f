/*
 * An arrow that flies in a straight line from its spawn point to a target over a fixed number of
 * frames and then removes itself; if the player has not marked it hit by then, it adds a red
 * flash.
 */
using Otter;
using System;

namespace Arrow_Raid
{
    class Arrow : Entity
    {
        private Vector2 velocity;
        private Image img;
        private Text text;
        private float targetX;
        private float targetY;
        private float framesTillHit;
        /// <summary>
        /// Indexed by direction, so 0 is Right, 1 Down, 2 Left and 3 Up; dir also rotates the
        /// sprite in steps of 90 degrees.
        /// </summary>
        private Key[] keys = {Key.Right, Key.Down, Key.Left, Key.Up};
        public Key key;
        public int dir;
        public bool isHit;
        public Arrow(float x, float y, float newTargetX, float newTargetY, float framesTillHit, int newDir) : base(x, y)
        {
            this.framesTillHit = framesTillHit;
            this.targetX = newTargetX;
            this.targetY = newTargetY;
            this.dir = newDir;
            this.key = keys[this.dir];
            Vector2 diff = new Vector2(targetX - this.X, newTargetY - this.Y);
            // Dividing the offset by the frame count makes the arrow reach the target when Timer
            // reaches framesTillHit; for example, 320 pixels over 60 frames gives about 5.33
            // pixels per frame.
            this.velocity =  diff/framesTillHit;
            this.img = new Image(@"Graphics/arrow.png");
            this.img.Angle = -(this.dir*90);
            this.img.Scale = 1f;
            this.img.CenterOrigin();
            this.text = new Text(16);
            this.text.CenterTextOrigin();
            this.AddGraphic(this.text);
            this.AddGraphic(this.img);
            this.Layer = 1000;
        }
        public override void Update()
        {
            this.text.String = $"{this.Timer}";
            this.AddPosition(this.velocity);
            if(this.Timer >= this.framesTillHit)
            {
            	if(!this.isHit)
            	{
                	Scene.Add(new Flash(Color.Red){Alpha=0.99f, LifeSpan=12f});
                }
                this.KillSelf();
            }
            base.Update();
        }
    }
}
