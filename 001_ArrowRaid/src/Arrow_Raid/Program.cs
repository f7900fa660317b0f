/*
 * Opens a 640 by 640 window with a white background and inverted Y angles, then starts the first
 * GameScene.
 */
using Otter;

namespace Arrow_Raid
{
    enum Dir
    {
        Right = (int)Key.Right,
        Down = (int)Key.Down,
        Left = (int)Key.Left,
        Up = (int)Key.Up
    }
    class Program
    {
        static void Main(string[] args)
        {
            Game game = new Game("Game", 640, 640);
            Game.Instance.ReleaseModeDebugger = false;
            game.Color = Color.White;
            game.InvertAngleY = true;
            game.Start(new GameScene());
        }
    }
}
