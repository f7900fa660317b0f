/*
 * Builds a garden level from a Tiled map. It routes each map layer into one of four Tilemaps by
 * layer name, and only Layer1's non-empty tiles become solid cells in a GridCollider. It then
 * places fixed holes, randomly scattered and fixed park props, a new player and camera, and the UI
 * overlays. Each frame it lets the camera follow the player once Global.isBurstOver is set and
 * toggles the music with M. When start is pressed while the failed, achieved or complete overlay
 * flag is set, it resets the matching globals and replaces itself with the Menu. Cross-scene state
 * travels only through Global and those static flags.
 */
using Otter;
using TiledSharp;
using Saneedling.scenes;
using Saneedling.entities;
using Saneedling.objects;
using Saneedling.UI;
namespace Saneedling.scenes
{
    class GardenLotPhaseTwo:Scene
    {
        /// <summary>
        /// Loaded when the field is initialised, before the constructor body runs. The constructor
        /// indexes Layers[0] to Layers[3], so the map must hold at least four layers.
        /// </summary>
        public TmxMap tmxMap = new TmxMap("assets/gfx/maps/garden.tmx");

        /// <summary>
        /// Each Tilemap is W by H pixels with 16-pixel tiles: 4800x3200 gives 300 by 200 tiles.
        /// </summary>
        public Tilemap layerOne = new Tilemap("assets/gfx/maps/gardenTiles.png", W, H, 16, 16);

        public Tilemap layerTwo = new Tilemap("assets/gfx/maps/gardenTiles.png", W, H, 16, 16);
        public Tilemap layerThree = new Tilemap("assets/gfx/maps/gardenTiles.png", W, H, 16, 16);
        public Tilemap layerFour = new Tilemap("assets/gfx/maps/gardenTiles.png", W, H, 16, 16);
        /// <summary>
        /// Uses the same size and 16-pixel cells as the tilemaps, so collider cell (x,y) matches
        /// tile (x,y). It is placed on an entity at the origin, so the cell covers pixels
        /// (16x,16y).
        /// </summary>
        public GridCollider grid;
        public Music music = new Music("assets/music/GardenSong.wav", true);
        public const int W = 4800;
        public const int H = 3200;

        /// <summary>
        /// Starts true because the constructor starts the music. M flips it together with pause and
        /// play.
        /// </summary>
        bool isPlaying = true;

        /// <summary>
        /// Output of innerRNG, read by addParkStuff straight after each call. Every call overwrites
        /// both values.
        /// </summary>
        private int randomX;
        private int randomY;

        public GardenLotPhaseTwo():base(0,0)
        {

            grid = new GridCollider(W, H, 16, 16, new int[] { 1 });
            Entity floor = new Entity(0, 0, null, grid);
            Add(floor);

            // The names are assigned in reverse index order: layerOne takes map layer 3's name,
            // and layerFour takes layer 0's.
            layerOne.DefaultLayerName = tmxMap.Layers[3].Name;
            layerTwo.DefaultLayerName = tmxMap.Layers[2].Name;
            layerThree.DefaultLayerName = tmxMap.Layers[1].Name;
            layerFour.DefaultLayerName = tmxMap.Layers[0].Name;

            for (int layerNumber = 0; layerNumber < tmxMap.Layers.Count; layerNumber++)
            {
                TmxLayer layer = tmxMap.Layers[layerNumber];

                if (layer.Name == "Layer1")
                {
                    // The second argument is Count minus the index. With four layers, index 0 gets
                    // 4 and index 3 gets 1.
                    layerOne.AddLayer(layer.Name, tmxMap.Layers.Count - layerNumber);
                }
                else if (layer.Name == "Layer2")
                {
                    layerTwo.AddLayer(layer.Name, tmxMap.Layers.Count - layerNumber);
                }
                else if (layer.Name == "Layer3")
                {
                    layerThree.AddLayer(layer.Name, tmxMap.Layers.Count - layerNumber);
                }
                else
                {
                    layerFour.AddLayer(layer.Name, tmxMap.Layers.Count - layerNumber);
                }

                for (int x = 0; x < tmxMap.Width; x++)
                {
                    for (int y = 0; y < tmxMap.Height; y++)
                    {
                        // Tiles are stored row-major. With a map 300 tiles wide, cell (2,1) is
                        // index 1*300+2 = 302.
                        int tileIndex = y * tmxMap.Width + x;

                        if (layer.Name == "Layer1")
                        {
                            // Tiled stores gid 0 for an empty cell and numbers tiles from the
                            // tileset's first gid. Subtracting 1 gives a zero-based index into
                            // gardenTiles.png when that first gid is 1.
                            if (layer.Tiles[tileIndex].Gid != 0)
                            {
                                layerOne.SetTile(x, y, layer.Tiles[tileIndex].Gid - 1, layer.Name);
                            }


                            if (layer.Tiles[tileIndex].Gid != 0)
                            {
                                // Only Layer1 feeds the collider, so the other layers are purely
                                // visual.
                                grid.SetTile(x, y, true);

                            }

                        }
                        else if (layer.Name == "Layer2")
                        {
                            if (layer.Tiles[tileIndex].Gid != 0)
                            {
                                layerTwo.SetTile(x, y, layer.Tiles[tileIndex].Gid - 1, layer.Name);
                            }


                        }
                        else if (layer.Name == "Layer3")
                        {
                            if (layer.Tiles[tileIndex].Gid != 0)
                            {
                                layerThree.SetTile(x, y, layer.Tiles[tileIndex].Gid - 1, layer.Name);
                            }
                        }
                        else
                        {
                            layerFour.SetTile(x, y, layer.Tiles[tileIndex].Gid - 1, layer.Name);
                        }


                    }
                }
            }

            AddGraphic(layerFour);
            AddGraphic(layerThree);
            AddGraphic(layerTwo);
            AddGraphic(layerOne);

            addHoles();
            addParkStuff();
            // Global.player and Global.cam are replaced here, so other code that reads them sees
            // this scene's instances.
            Global.player = new Player(800, 800);
            Global.cam = new Util.Camera(Global.PlayerX, Global.PlayerY);



            

            Add(Global.player);
            Add(Global.cam);

            music.Play();
            music.Volume = .5f;

            // Each overlay captures Global.Phase as text when it is built. AchievedPhase and
            // FailedPhase stay invisible until their static flags are set.
            Add(new Score());
            Add(new GrowthMeter(400, 400));
            Add(new IntroGo(Global.Phase.ToString(),13));
            Add(new AchievedPhase(Global.Phase.ToString(), 13));
            Add(new FailedPhase(Global.Phase.ToString(), 13));
        }

        public override void Begin()
        {
            base.Begin();
            // Runs once when the scene starts, with the same 1600,1600 arguments that Update later
            // passes to followPlayer.
            Global.cam.adjustToPlayer(1600, 1600, Global.PlayerX, Global.PlayerY);
        }


        public override void Update()
        {
            base.Update();
           // Following begins only after Global.isBurstOver becomes true. The target is offset by
           // 100 pixels on each axis, and the player's speed is passed along.
           if( Global.isBurstOver == true)
           {
               Global.cam.followPlayer(1600, 1600, Global.PlayerX + 100, Global.PlayerY + 100, Global.PlayerSpeed);
           }
            
            moveLayers(layerOne,.001f);
            moveLayers(layerTwo, .0003f);
            moveLayers(layerThree, .0001f);

            // Pressed is true only on the frame the button goes down, so holding M toggles the
            // music once.
            if(Global.PlayerSession.Controller.Button("M").Pressed == true)
            {
                if(isPlaying == true)
                {
                    isPlaying = false;
                    music.Pause();
                }
                else
                {
                    isPlaying = true;
                    music.Play();
                }
            }

            // Failing resets only the flag and the score. Phase and the player globals keep their
            // values, and this scene's track is paused before Menu starts its own.
            if (FailedPhase.isFailedActive == true && Global.PlayerSession.Controller.Button("start").Pressed == true)
            {
                FailedPhase.isFailedActive = false;
                Global.Score = 0;
                music.Pause();
                Global.GAME.RemoveScene();
                Global.GAME.AddScene(new Menu());
            }

            // Clearing the flag first means a later scene does not see the overlay as already
            // active. Player position, speed, growth and the planted and burst states are reset
            // for a fresh run.
            if (AchievedPhase.isAchievedActive == true && Global.PlayerSession.Controller.Button("start").Pressed == true)
            {
                AchievedPhase.isAchievedActive = false;
                Global.isPlanted = false;
                Global.PlayerX = 0;
                Global.PlayerY = 0;
                Global.PlayerSpeed = 2;
                Global.PlayerGrowth = 0;
                // Advances to the next phase; for example, 1 becomes 2. The reset values above
                // match those Menu sets when it starts a game.
                Global.Phase += 1;
                Global.isBurstOver = false;
                music.Pause();
                Global.GAME.RemoveScene();
                Global.GAME.AddScene(new Menu());
            }

            if(Complete.isCompleteActive == true && Global.PlayerSession.Controller.Button("start").Pressed == true)
            {
                Complete.isCompleteActive = false;
                Global.isPlanted = false;
                Global.PlayerX = 0;
                Global.PlayerY = 0;
                Global.PlayerSpeed = 2;
                Global.PlayerGrowth = 0;
                // After completion the phase goes back to 1 rather than advancing.
                Global.Phase = 1;
                Global.isBurstOver = false;
                music.Pause();
                Global.GAME.RemoveScene();
                Global.GAME.AddScene(new Menu());
            }

        }

        public override void Render()
        {
            base.Render();
           
        }


        private void moveLayers(Tilemap map, float speed)
        {
        }

    

        

        /// <summary>
        /// Places fixed holes of several kinds. Each position is written as a map coordinate minus
        /// 32 on both axes; for example, the first RockHole lands at (474-32, 616-32) = (442,584).
        /// </summary>
        private void addHoles()

        {
            int OFFSETX = 32;
            int OFFSETY = 32;
            Add(new RockHole(474 - OFFSETX, 616 - OFFSETY));
            Add(new RockHole(572 - OFFSETX, 616 - OFFSETY));
            Add(new RockHole(641 - OFFSETX, 616 - OFFSETY));
            Add(new WeedHole(718 - OFFSETX, 616 - OFFSETY));
            Add(new WeedHole(862 - OFFSETX, 616 - OFFSETY));
            Add(new RockHole(953 - OFFSETX, 616 - OFFSETY));
            Add(new Holes(1022 - OFFSETX, 616 - OFFSETY));
            Add(new Holes(1096 - OFFSETX, 633 - OFFSETY));
            Add(new FlowerHole(474 - OFFSETX, 685 - OFFSETY));
            Add(new FlowerHole(572 - OFFSETX, 685 - OFFSETY));
            Add(new ShadowHole(641 - OFFSETX, 685 - OFFSETY));
            Add(new SunshineHole(718 - OFFSETX, 685 - OFFSETY));
            Add(new WeedHole(862 - OFFSETX, 685 - OFFSETY));
            Add(new SunshineHole(953 - OFFSETX, 685 - OFFSETY));
            Add(new Holes(1022 - OFFSETX, 685 - OFFSETY));
            Add(new Holes(1084 - OFFSETX, 685 - OFFSETY));
            Add(new Holes(474 - OFFSETX, 746 - OFFSETY));
            Add(new ClayHole(572 - OFFSETX, 746 - OFFSETY));
            Add(new ShadowHole(641 - OFFSETX, 746 - OFFSETY));
            Add(new Holes(718 - OFFSETX, 746 - OFFSETY));
            Add(new WaterHole(862 - OFFSETX, 746 - OFFSETY));
            Add(new Holes(953 - OFFSETX, 746 - OFFSETY));
            Add(new Holes(1022 - OFFSETX, 746 - OFFSETY));
            Add(new Holes(1084 - OFFSETX, 746 - OFFSETY));
            Add(new Holes(474 - OFFSETX, 845 - OFFSETY));
            Add(new Holes(572 - OFFSETX, 845 - OFFSETY));
            Add(new Holes(641 - OFFSETX, 845 - OFFSETY));
            Add(new DirtPileHole(718 - OFFSETX, 845 - OFFSETY));
            Add(new Holes(900 - OFFSETX, 855 - OFFSETY));
            Add(new FlowerHole(953 - OFFSETX, 855 - OFFSETY));
            Add(new FlowerHole(1022 - OFFSETX, 855 - OFFSETY));
            Add(new WeedHole(1084 - OFFSETX, 855 - OFFSETY));
            Add(new ShadowHole(474 - OFFSETX, 904 - OFFSETY));
            Add(new Holes(572 - OFFSETX, 904 - OFFSETY));
            Add(new ClayHole(641 - OFFSETX, 918 - OFFSETY));
            Add(new SunshineHole(718 - OFFSETX, 904 - OFFSETY));
            Add(new WaterHole(900 - OFFSETX, 924 - OFFSETY));
            Add(new RockHole(953 - OFFSETX, 924 - OFFSETY));
            Add(new Holes(1022 - OFFSETX, 924 - OFFSETY));
            Add(new Holes(1084 - OFFSETX, 924 - OFFSETY));
            Add(new WeedHole(474 - OFFSETX, 970 - OFFSETY));
            Add(new Holes(572 - OFFSETX, 970 - OFFSETY));
            Add(new SunshineHole(641 - OFFSETX, 970 - OFFSETY));
            Add(new Holes(718 - OFFSETX, 970 - OFFSETY));
        }

        private void addParkStuff()
        {
            // Runs 20 times, because i goes from 0 to 19. Each pass adds 8 props, giving 160
            // random props before the 10 fixed ones below.
            for (int i = 0; i <= 19; i++)
            {
                // Each prop needs a fresh call. Without it, consecutive props would reuse the
                // previous coordinates.
                innerRNG();

                Add(new ParkStuff(randomX, randomY, "rock",false,64,64,30,20,10,30));

                innerRNG();

                Add(new ParkStuff(randomX, randomY, "rockbigger",false,64,64,64,64,0,0));

                innerRNG();

                Add(new ParkStuff(randomX, randomY, "anytree", true));

               innerRNG();

                Add(new ParkStuff(randomX, randomY, "regulartree",false));

               innerRNG();

                Add(new ParkStuff(randomX, randomY, "pinetree",false));

               innerRNG();

                Add(new ParkStuff(randomX, randomY, "grass",false));
                innerRNG();

                Add(new ParkStuff(randomX, randomY, "anygrass", true));

                innerRNG();

                Add(new ParkStuff(randomX, randomY, "anyrock", true));
                
            }

            // These props have fixed positions; they are not rolled.
            Add(new ParkStuff(844, 401, "trashcan",false));
            Add(new ParkStuff(1206, 777, "trashcan",false));
            Add(new ParkStuff(855, 1131, "trashcan",false));
            Add(new ParkStuff(855, 1151, "anvil",false));

            Add(new ParkStuff(268, 831, "trashcan",false));
            Add(new ParkStuff(288, 831, "exersizeset",false));
            Add(new ParkStuff(560, 1050, "balloons",false));
            Add(new ParkStuff(527, 1095, "parkbench",false));
            Add(new ParkStuff(264, 700, "lamppost",false));
            Add(new ParkStuff(1201, 507, "bridge",false,128,64,100,60,10,2));

            
        }

        /// <summary>
        /// Rolls one candidate point in each of four rectangles, then picks one with a 1-100 roll.
        /// Rolls 1-15 use the strip X 240-420, Y 575-1028 (named Right). Rolls 16-50 use the top
        /// band X 240-1354, Y 246-538. Rolls 51-85 use the bottom band X 240-1352, Y 1028-1320.
        /// Rolls 86-100 use X 1160-1354, Y 575-1028. The split is roughly 15/35/35/15.
        /// </summary>
        private void innerRNG()
        {
            int randomStartX = 240;
            int randomEndX = 1354;
            int randomStartY = 246;
            int randomEndY = 538;

            int randomStartXRight = 240;
            int randomEndXRight = 420;
            int randomStartYright = 575;
            int randomEndYRight = 1028;

            int randomStartXBottom = 240;
            int randomEndXBottom = 1352;
            int randomStartYButtom = 1028;
            int randomEndYBottom = 1320;

            int randomStartXLeft = 1160;
            int randomEndXLeft = 1354;
            int randomStartYLeft = 575;
            int randomEndYLeft = 1028;



            // All four candidates are rolled on every call, even though only one is copied into
            // randomX and randomY.
            int spawnX = Rand.Int(randomStartX, randomEndX);
            int spawnY = Rand.Int(randomStartY, randomEndY);

            int spawnXRight = Rand.Int(randomStartXRight, randomEndXRight);
            int spawnYRight = Rand.Int(randomStartYright, randomEndYRight);

            int spawnXButtom = Rand.Int(randomStartXBottom, randomEndXBottom);
            int spawnYButtom = Rand.Int(randomStartYButtom, randomEndYBottom);

            int spawnXLeft = Rand.Int(randomStartXLeft, randomEndXLeft);
            int spawnYLeft = Rand.Int(randomStartYLeft, randomEndYLeft);




            // For example, a roll of 42 falls in 16-50, so the top-band point is used.
            int RNG = Rand.Int(1, 101);
            if (RNG > 0 && RNG < 16)
            {
                randomX = spawnXRight;
                randomY = spawnYRight;
            }
            else if (RNG > 15 && RNG < 51)
            {
                randomX = spawnX;
                randomY = spawnY;
            }
            else if (RNG > 50 && RNG < 86)
            {
                randomX = spawnXButtom;
                randomY = spawnYButtom;
            }
            else if (RNG > 85 && RNG < 101)
            {
                randomX = spawnXLeft;
                randomY = spawnYLeft;
            }


        }







    }
}
