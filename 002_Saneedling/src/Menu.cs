/*
 * Runs the title screen: it draws a background, an outlined "Please push Enter to play!" prompt
 * and 100 BackgroundShapes, and starts the menu music. Each Update logs the mouse position while R
 * is held and toggles the music on M. Pressing start resets the player and phase globals to their
 * starting values, pauses the menu track and replaces this scene with GardenLot. Global.player is
 * cleared on construction, so no player from an earlier scene stays referenced.
 */
using Otter;
using Saneedling.objects;
namespace Saneedling.scenes
{
    class Menu:Scene
    {
        public Text enterText = new Text("Please push Enter to play!", 18);

        public Music Music = new Music("assets/music/MenuSong.wav", true);

        bool isPlaying = true;

        public Menu():base(0,0)
        {
            Add(new TitleScreenBackground(0, 0));
            // The outline is red, two pixels thick, so the prompt stands out over the background
            // and shapes.
            enterText.OutlineColor = new Color("ff0000");
            enterText.OutlineThickness = 2;
            enterText.X = 231;
            enterText.Y = 258;
            base.AddGraphic(enterText);
            // Drops the reference to any previous scene's player; the next level creates its own.
            Global.player = null;
            Music.Play();
            Music.Volume = .5f;

            // Adds 100 separate shape entities.
            for(int i =0; i < 100; i++)
            {
                Add(new BackgroundShapes());
            }

           
        }


        public override void Update()
        {
            base.Update();

            // Down stays true on every frame while R is held, so the mouse coordinates are printed
            // once per frame.
            if(Global.PlayerSession.Controller.Button("R").Down == true)
            {
                System.Console.WriteLine("pressed R");
                System.Console.WriteLine("where is the mouse? x: {0}",MouseX);
                System.Console.WriteLine("where is the mouse? y: {0}", MouseY);
                
            }

            // Pressed fires once per press, so holding M toggles the music once; isPlaying tracks
            // whether the track is paused.
            if(Global.PlayerSession.Controller.Button("M").Pressed == true)
            {
                if(isPlaying == true)
                {
                    isPlaying = false;
                    Music.Pause();
                }
                else
                {
                    isPlaying = true;
                    Music.Play();
                }
            }

            // Resets the same globals, to the same values, that GardenLotPhaseTwo uses after
            // Complete. The menu track is paused before the scene is swapped.
            if (Global.PlayerSession.Controller.Button("start").Pressed == true)
            {
                Global.isPlanted = false;
                Global.PlayerX = 0;
                Global.PlayerY = 0;
                Global.PlayerSpeed = 2;
                Global.PlayerGrowth = 0;
                Global.Phase = 1;
                Global.isBurstOver = false;
                Music.Pause();
                Global.GAME.RemoveScene();
                Global.GAME.AddScene(new GardenLot());
            }

        }






    }
}
