/*
 * Sets up and starts the whole game. It creates one global Otter game that draws at 720x480,
 * targets 60 frames per second and is not fullscreen. It registers a single "Player" session and
 * binds named buttons to keys and the left mouse button. Finally it opens the Menu scene. Scenes
 * read input by these button names, for example GardenLot checks "M" and "start".
 */
using Otter;
using Saneedling.scenes;

namespace Saneedling
{
    class Program
    {
        static void Main(string[] args)
        {
            // The Otter Game constructor takes the title, width, height, target framerate and
            // fullscreen flag, in that order.
            Global.GAME = new Game("Saneedling", 720, 480, 60, false);
            Global.GAME.MouseVisible = true;
            // A 1440x960 window is exactly twice 720x480, so each game pixel is shown as a 2x2
            // block.
            Global.GAME.SetWindow(1440, 960);

            // The session is kept in Global so any scene or entity can reach its Controller.
            Global.PlayerSession = Global.GAME.AddSession("Player");

            // Button names are plain strings, so a lookup elsewhere must spell the name exactly as
            // it is registered here.
            Global.PlayerSession.Controller.AddButton("start");
            Global.PlayerSession.Controller.Button("start").AddKey(Key.Return);

            Global.PlayerSession.Controller.AddButton("A");
            Global.PlayerSession.Controller.Button("A").AddKey(Key.A);

            Global.PlayerSession.Controller.AddButton("W");
            Global.PlayerSession.Controller.Button("W").AddKey(Key.W);

            Global.PlayerSession.Controller.AddButton("S");
            Global.PlayerSession.Controller.Button("S").AddKey(Key.S);

            Global.PlayerSession.Controller.AddButton("D");
            Global.PlayerSession.Controller.Button("D").AddKey(Key.D);

            Global.PlayerSession.Controller.AddButton("LEFT");
            Global.PlayerSession.Controller.Button("LEFT").AddKey(Key.Left);

            Global.PlayerSession.Controller.AddButton("RIGHT");
            Global.PlayerSession.Controller.Button("RIGHT").AddKey(Key.Right);

            Global.PlayerSession.Controller.AddButton("UP");
            Global.PlayerSession.Controller.Button("UP").AddKey(Key.Up);

            Global.PlayerSession.Controller.AddButton("DOWN");
            Global.PlayerSession.Controller.Button("DOWN").AddKey(Key.Down);

            Global.PlayerSession.Controller.AddButton("R");
            Global.PlayerSession.Controller.Button("R").AddKey(Key.R);

            Global.PlayerSession.Controller.AddButton("M");
            Global.PlayerSession.Controller.Button("M").AddKey(Key.M);

            Global.PlayerSession.Controller.AddButton("LeftMouseClick");
            Global.PlayerSession.Controller.Button("LeftMouseClick").AddMouseButton(MouseButton.Left);


            // FirstScene has to be assigned before Start, because Start begins running the game
            // with that scene.
            Global.GAME.FirstScene = new Menu();

            Global.GAME.Start();
        }
    }
}
