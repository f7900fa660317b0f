/*
 * Builds the first garden level. It loads a Tiled map and copies its layers into four tilemaps
 * that share one tileset, and it fills a collision grid from "Layer1". It then adds holes, the
 * player, the camera, a score, a growth meter, an intro and looping music. Each frame, Update
 * toggles the music with M. When the failed or achieved flag is set and start is pressed, Update
 * resets the shared Global state and swaps this scene for Menu or GardenLotPhaseTwo.
 */
using Otter;
using TiledSharp;
using Saneedling.entities;
using Saneedling.Util;
using Saneedling.UI;

namespace Saneedling.scenes
{
    class GardenLot : Scene
    {
        /// <summary>
        /// The level size is in pixels. With 16x16 tiles that is a 300x200 grid, used by the
        /// tilemaps and the collider, and Begin passes it to the camera.
        /// </summary>
        public const int W = 4800;
        public const int H = 3200;
        public GridCollider grid;
        /// <summary>
        /// Field initializers run before the constructor body, so the map and the four tilemaps are
        /// already loaded when the layer loop starts.
        /// </summary>
        public TmxMap tmxMap = new TmxMap("assets/gfx/maps/garden.tmx");
        public Tilemap layerOne = new Tilemap("assets/gfx/maps/gardenTiles.png", W, H, 16, 16);
        public Tilemap layerTwo = new Tilemap("assets/gfx/maps/gardenTiles.png", W, H, 16, 16);
        public Tilemap layerThree = new Tilemap("assets/gfx/maps/gardenTiles.png", W, H, 16, 16);
        public Tilemap layerFour = new Tilemap("assets/gfx/maps/gardenTiles.png", W, H, 16, 16);
        public Music music = new Music("assets/music/GardenSong.wav", true);
        /// <summary>
        /// Mirrors the music state for the M toggle. It starts true because the constructor calls
        /// music.Play().
        /// </summary>
        private bool isPlaying = true;


        public GardenLot() : base (0,0)
        {
            // Every cell that becomes solid carries tag 1, so collision checks against that tag
            // hit the solid cells.
            grid = new GridCollider(W, H, 16, 16, new int[] { 1 }); //new tile collider
            // The collider's entity sits at the origin, so grid cell (x, y) lines up with map tile
            // (x, y).
            Entity mapCollider = new Entity(0, 0, null, grid); //new entity for collider
            Add(mapCollider); //add new entity to scene

            //puts tilemaps in layers

            //name is "name" in scene not graphic
            layerOne.DefaultLayerName = tmxMap.Layers[3].Name;
            // Map layers are assigned in reverse, index 3 to layerOne down to index 0 to
            // layerFour. The map needs at least four layers, or these index lookups fail.
            layerTwo.DefaultLayerName = tmxMap.Layers[2].Name;
            layerThree.DefaultLayerName = tmxMap.Layers[1].Name;
            layerFour.DefaultLayerName = tmxMap.Layers[0].Name;

            

            ///graphic will default to depth on layer
            /// by setting one layer with name "Layer" + 1,2,3 etc.
            for (int i = 0; i < tmxMap.Layers.Count; ++i)
            {
                // Each map layer gets depth Count - i. With four layers, i = 0 gives 4 and i = 3
                // gives 1, so layers earlier in the file get larger values. Any name other than
                // Layer1 to Layer3 is routed to layerFour.
                TmxLayer layerLoop = tmxMap.Layers[i];
                // im iterating thru the map layer order so i can set a depth on the tile map 
                if (layerLoop.Name == "Layer1")
                {
                    layerOne.AddLayer(layerLoop.Name, tmxMap.Layers.Count - i);
                    
                }
                else if (layerLoop.Name == "Layer2")
                {
                    layerTwo.AddLayer(layerLoop.Name, tmxMap.Layers.Count - i);
                }
                else if (layerLoop.Name == "Layer3")
                {
                    layerThree.AddLayer(layerLoop.Name, tmxMap.Layers.Count - i);
                }
                else
                {
                    layerFour.AddLayer(layerLoop.Name, tmxMap.Layers.Count - i);
                }

                // inside layer place tiles
                for (int x = 0; x < tmxMap.Width; ++x)
                {
                    // The loops walk columns, then rows, and read Tiled's row-major tile list. For
                    // a 300-wide map, tile (5, 2) is at index 2*300+5 = 605.
                    for (int y = 0; y < tmxMap.Height; ++y)
                    {
                        // x + y*n will get the correct tileID
                        int tileID = y * tmxMap.Width + x;

                        if (layerLoop.Name == "Layer1")
                        {
                            //when true it will override previous tile on tile map
                            if (layerLoop.Tiles[tileID].Gid != 0)
                            {
                                // A Gid of 0 marks an empty cell and is skipped. Otherwise the
                                // tileset index is Gid - 1, so Gid 1 draws tile 0.
                                layerOne.SetTile(x, y, layerLoop.Tiles[tileID].Gid - 1, layerLoop.Name);

                            }
                            if (layerLoop.Tiles[tileID].Gid != 0)
                            {
                                // Only non-empty Layer1 cells become solid. The other layers are
                                // drawn but never collide.
                                grid.SetTile(x, y, true);
                            }
                        }
                        else if (layerLoop.Name == "Layer2")
                        {
                            if (layerLoop.Tiles[tileID].Gid != 0)
                            {
                                layerTwo.SetTile(x, y, layerLoop.Tiles[tileID].Gid - 1, layerLoop.Name);
                            }
                        }
                        else if (layerLoop.Name == "Layer3")
                        {
                            if (layerLoop.Tiles[tileID].Gid != 0)
                            {
                                layerThree.SetTile(x, y, layerLoop.Tiles[tileID].Gid - 1, layerLoop.Name);
                            }
                        }
                        else
                        {
                            layerFour.SetTile(x, y, layerLoop.Tiles[tileID].Gid - 1, layerLoop.Name);
                        }
                    }
                }
            }
            //needs a player, camera and background

            AddGraphic(layerFour);
            AddGraphic(layerThree);
            AddGraphic(layerTwo);
            AddGraphic(layerOne);
            

            
            addHoles();
            
            // The player starts at pixel (800, 800). The camera is created from
            // Global.PlayerX/PlayerY, and Begin repositions it once the scene is active.
            Global.player = new Player(800, 800);
            Global.cam = new Camera(Global.PlayerX, Global.PlayerY);
            Add(Global.player);
            Add(Global.cam);
            music.Play();
            // The volume is set after Play, at half the value range.
            music.Volume = .5f;

            Add(new Score());
            Add(new GrowthMeter(400,400));
            // The intro text is the current phase number turned into a string by concatenating it
            // with "".
            Add(new IntroGo("" + Global.Phase, 13));
        }

        public override void Begin()
        {
           
            base.Begin();
            // Integer division passes 1600 and 1600, since 4800/3 and 3200/2 both equal 1600.
            Global.cam.adjustToPlayer(W / 3, H / 2, Global.PlayerX, Global.PlayerY);
        }

        public override void Update()
        {
            base.Update();
           

            moveLayers(layerOne, .001f);
            moveLayers(layerTwo, .0003f);
            moveLayers(layerThree, .0001f);

            // Pressed is true only on the frame the key goes down, so holding M toggles the music
            // once rather than every frame.
            if (Global.PlayerSession.Controller.Button("M").Pressed)
            {
                if(isPlaying)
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

            // The static flag is cleared before leaving, so the next scene does not find it still
            // set. Only a failure resets Score to 0.
            if(FailedPhase.isFailedActive && Global.PlayerSession.Controller.Button("start").Pressed)
            {
                FailedPhase.isFailedActive = false;
                Global.Score = 0;
                music.Pause();
                // Removing this scene and then adding the new one replaces the current scene. The
                // music is paused first so it does not carry over.
                Global.GAME.RemoveScene();
                Global.GAME.AddScene(new Menu());
            }

            if (AchievedPhase.isAchievedActive && Global.PlayerSession.Controller.Button("start").Pressed)
            {
                // On success Score is kept, while the per-phase player state goes back to its
                // start values and Phase moves to the next number.
                AchievedPhase.isAchievedActive = false;
                Global.isPlanted = false;
                Global.PlayerX = 0;
                Global.PlayerY = 0;
                Global.PlayerSpeed = 2; 
                Global.PlayerGrowth = 0;
                Global.Phase++;
                music.Pause();
                Global.GAME.RemoveScene();
                Global.GAME.AddScene(new GardenLotPhaseTwo());
            }
        }

        public override void Render()
        {
            base.Render();
        }

        private void moveLayers(Tilemap map, float speed)
        {
        }
        void addHoles()
        {
            // Each hole position is shifted up and left by 32. For example, the first Holes lands
            // at (474-32, 616-32) = (442, 584).
            int offsetX = 32;
            int offsetY = 32;
            Add(new Holes(474 - offsetX, 616 - offsetY));
            Add(new RockHole(572 - offsetX, 616 - offsetY));
            Add(new Holes(641 - offsetX, 616 - offsetY));
            Add(new WeedHole(718 - offsetX, 616 - offsetY));
            Add(new Holes(862 - offsetX, 616 - offsetY));
            Add(new RockHole(953 - offsetX, 616 - offsetY));
            Add(new Holes(1022 - offsetX, 616 - offsetY));
            Add(new Holes(1096 - offsetX, 633 - offsetY));
            Add(new Holes(474 - offsetX, 685 - offsetY));
            Add(new FlowerHole(572 - offsetX, 685 - offsetY));
            Add(new ShadowHole(641 - offsetX, 685 - offsetY));
            Add(new Holes(718 - offsetX, 685 - offsetY));
            Add(new Holes(862 - offsetX, 685 - offsetY));
            Add(new SunshineHole(953 - offsetX, 685 - offsetY));
            Add(new Holes(1022 - offsetX, 685 - offsetY));
            Add(new Holes(1084 - offsetX, 685 - offsetY));
            Add(new ClayHole(474 - offsetX, 746 - offsetY));
            Add(new Holes(572 - offsetX, 746 - offsetY));
            Add(new Holes(641 - offsetX, 746 - offsetY));
            Add(new ShadowHole(718 - offsetX, 746 - offsetY));
            Add(new Holes(862 - offsetX, 746 - offsetY));
            Add(new WaterHole(953 - offsetX, 746 - offsetY));
            Add(new Holes(1022 - offsetX, 746 - offsetY));
            Add(new Holes(1084 - offsetX, 746 - offsetY));
            Add(new Holes(474 - offsetX, 845 - offsetY));
            Add(new Holes(572 - offsetX, 845 - offsetY));
            Add(new Holes(641 - offsetX, 845 - offsetY));
            Add(new DirtPileHole(718 - offsetX, 845 - offsetY));
            Add(new Holes(900 - offsetX, 855 - offsetY));
            Add(new FlowerHole(953 - offsetX, 855 - offsetY));
            Add(new Holes(1022 - offsetX, 855 - offsetY));
            Add(new WeedHole(1084 - offsetX, 855 - offsetY));
            Add(new ShadowHole(474 - offsetX, 904 - offsetY));
            Add(new Holes(572 - offsetX, 904 - offsetY));
            Add(new ClayHole(641 - offsetX, 918 - offsetY));
            Add(new SunshineHole(718 - offsetX, 904 - offsetY));
            Add(new WaterHole(900 - offsetX, 924 - offsetY));
            Add(new RockHole(953 - offsetX, 924 - offsetY));
            Add(new Holes(1022 - offsetX, 924 - offsetY));
            Add(new Holes(1084 - offsetX, 924 - offsetY));
            Add(new WeedHole(474 - offsetX, 970 - offsetY));
            Add(new Holes(572 - offsetX, 970 - offsetY));
            Add(new SunshineHole(641 - offsetX, 970 - offsetY));
            Add(new Holes(718 - offsetX, 970 - offsetY));

        }

        
    }
}
