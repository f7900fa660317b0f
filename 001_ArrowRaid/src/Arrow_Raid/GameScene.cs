/*
 * Sets up a round by placing the player at the window centre and adding the controller.
 */
using Otter;

namespace Arrow_Raid
{
    class GameScene : Scene
    {
        public GameScene() : base(0, 0)
        {
            this.Add(new Player(Game.Instance.HalfWidth, Game.Instance.HalfHeight));
            this.Add(new Controller());
        }
        public override void Update()
        {
            base.Update();
        }
    }
}
