/*
 * The seed follows the mouse until it is planted in a hole spot, then plays that spot's growth or
 * death animation and drives phase success or failure. Each Update, while unplanted, moves to the
 * cursor, publishes the position to Global, tests the collider against tags 3 to 11 in a fixed
 * order, and on left click sets Global.isPlanted, one hole flag and PlayerGrowth. Once planted,
 * the chosen animation runs once. On its last frame the plain hole adds AchievedPhase, or a Burst
 * and self-removal when Global.Phase is 2 or more, while every other hole adds FailedPhase. The
 * whole body is skipped while either overlay's static active flag is set.
 */
using System.Collections.Generic;

using Otter;
using Saneedling.UI;
using Saneedling.objects;

namespace Saneedling.entities
{
    class Player : Entity
    {
        /// <summary>
        /// These are static, so they are created once for the class and shared by every Player.
        /// </summary>
        private static Sound _death = new Sound(Assets.SFX_DEATH, false);
        private static Sound _plant = new Sound(Assets.SFX_PLANT, false);
        private static Sound _growth = new Sound(Assets.SFX_GROWTH, false);
        private static Sound _phaseCompleted = new Sound(Assets.SFX_PHASECOMPLETED, false);
        private static Sound _phaseFailed = new Sound(Assets.SFX_PHASEFAILED, false);


        /// <summary>
        /// The sheet is cut into 46x56 cells; every frame number in addNewSprites indexes into it.
        /// </summary>
        private Spritemap<string> _sprite;

        //generic Vars
        private bool oneTime = true;



        /// <summary>
        /// Number of updates between idle flare animations while unplanted.
        /// </summary>
        private const int FLAREMAX = 25;
        private int flareTimer = FLAREMAX;
        
        /// <summary>
        /// Lets each hole animation start only once; see where it is played below.
        /// </summary>
        private bool isAnimationStarted = false;
        /// <summary>
        /// Set once and never cleared, so the death sound plays at most once per Player.
        /// </summary>
        private bool isDeathReal = false;
        /// <summary>
        /// Together with nextFrame, this limits the growth reward to one award per animation frame
        /// index.
        /// </summary>
        private bool isGrowingByOne = true;
        private int nextFrame;

        //hole boolean;
        private bool isHole = false;
        /// <summary>
        /// At most one of these is set per planting, because only one branch of the hover chain
        /// runs and isPlanted blocks later clicks.
        /// </summary>
        private bool isClayHole = false;
        private bool isDirtPileHole = false;
        private bool isFlowerHole = false;
        private bool isRockHole = false;
        private bool isShadowHole = false;
        private bool isSunshineHole = false;
        private bool isWaterHole = false;
        private bool isWeedHole = false;

        public Player(float x = 0, float y = 0) : base (0,0, null, null, "")
        {
            this.X = x;
            this.Y = y;
            // The hitbox has no tags and sits at (15,17) inside the 46x56 cell. Its position
            // relative to X and Y is what the Collide calls below test.
            this.SetHitbox(15, 20);
            Collider.X = 15;
            Collider.Y = 17;

            _sprite = new Spritemap<string>(Assets.PLAYERPHASEONE, 46, 56);
            addNewSprites();
            _sprite.Play("seed", true);
            Graphic = _sprite;
        }
       

        public override void Update()
        {
            base.Update();

            // The camera is centred only on the first Update, when the entity belongs to a scene,
            // and does not follow the seed afterwards.
            if(oneTime == true)
            {
                oneTime = false;
                moveCameraToPlayer();
            }

            // While an overlay is up, nothing below runs. Movement, timers and hole checks all
            // freeze with the sprite stopped.
            if(FailedPhase.isFailedActive == false && AchievedPhase.isAchievedActive == false)
            {
                if (Global.isPlanted == false)
                {
                    // Example: with the mouse at (100,100), X=75 and Y=65, so the hitbox spans
                    // about (90,82) to (105,102), slightly up and left of the cursor.
                    X = Scene.MouseX - 25;
                    Y = Scene.MouseY - 35;
                }
                // The position is published every update, including after planting when it no
                // longer changes.
                Global.PlayerX = X;
                Global.PlayerY = Y;

                if (Global.PlayerSession.Controller.Button("R").Pressed)
                {

                }

                //Collider List
                Collider holeSpot = Collider.Collide(X, Y, 3);
                // Each query returns a collider with that tag overlapping the hitbox at X,Y, or
                // null. Tags 3, 4, 5 and 6 match Holes, ClayHole, DirtPileHole and FlowerHole.
                Collider waterHoleSpot = Collider.Collide(X, Y, 10);
                Collider clayHoleSpot = Collider.Collide(X, Y, 4);
                Collider dirtPileHoleSpot = Collider.Collide(X, Y, 5);
                Collider flowerHoleSpot = Collider.Collide(X, Y, 6);
                Collider rockHoleSpot = Collider.Collide(X, Y, 7);
                Collider shadowHoleSpot = Collider.Collide(X, Y, 8);
                Collider sunshineHoleSpot = Collider.Collide(X, Y, 9);
                Collider weedHoleSpot = Collider.Collide(X, Y, 11);

                // The chain fixes priority: plain, water (10), clay, dirt pile, flower, rock,
                // shadow, sunshine, weed. Overlapping tags 3 and 4 at once takes the plain-hole
                // path.
                if (Global.isPlanted == false)
                {
                    //if they hover over hole
                    if (holeSpot != null)
                    {
                        // The gold tint marks a plantable spot. Since this whole chain is skipped
                        // once planted, the tint stays gold after planting.
                        _sprite.Color = new Color(Color.Gold);

                        if (Global.PlayerSession.Controller.Button("LeftMouseClick").Pressed)
                        {
                            // Setting the global flag stops mouse-following and the flare,
                            // switches every hole entity to its planted frame, and enables the
                            // animation blocks below in this same update.
                            Global.isPlanted = true;
                            isHole = true;
                            _plant.Play();
                            // Planting itself counts as one growth step before any per-frame
                            // growth rewards.
                            Global.PlayerGrowth += 1;
                            // In this same update the planted block restarts the sprite with
                            // holelife, so frame 47 is replaced at once.
                            _sprite.Play("planted");
                        }
                    }

                    //waterHole
                    else if (waterHoleSpot != null)
                    {
                        _sprite.Color = new Color(Color.Gold);

                        if (Global.PlayerSession.Controller.Button("LeftMouseClick").Pressed)
                        {
                            Global.isPlanted = true;
                            isWaterHole = true;
                            _plant.Play();
                            Global.PlayerGrowth += 1;
                            _sprite.Play("planted");
                        }
                    }

                    //clayHole
                    else if (clayHoleSpot != null)
                    {
                        _sprite.Color = new Color(Color.Gold);

                        if (Global.PlayerSession.Controller.Button("LeftMouseClick").Pressed)
                        {
                            Global.isPlanted = true;
                            isClayHole = true;
                            _plant.Play();
                            Global.PlayerGrowth += 1;
                            _sprite.Play("planted");
                        }
                    }

                    //dirtPileHole
                    else if (dirtPileHoleSpot != null)
                    {
                        _sprite.Color = new Color(Color.Gold);

                        if (Global.PlayerSession.Controller.Button("LeftMouseClick").Pressed)
                        {
                            Global.isPlanted = true;
                            isDirtPileHole = true;
                            _plant.Play();
                            Global.PlayerGrowth += 1;
                            _sprite.Play("planted");
                        }
                    }

                    //flowerHole
                    else if (flowerHoleSpot != null)
                    {
                        _sprite.Color = new Color(Color.Gold);

                        if (Global.PlayerSession.Controller.Button("LeftMouseClick").Pressed)
                        {
                            Global.isPlanted = true;
                            isFlowerHole = true;
                            _plant.Play();
                            Global.PlayerGrowth += 1;
                            _sprite.Play("planted");
                        }
                    }

                    //rockHole
                    else if (rockHoleSpot != null)
                    {
                        _sprite.Color = new Color(Color.Gold);

                        if (Global.PlayerSession.Controller.Button("LeftMouseClick").Pressed)
                        {
                            Global.isPlanted = true;
                            isRockHole = true;
                            _plant.Play();
                            Global.PlayerGrowth += 1;
                            _sprite.Play("planted");
                        }
                    }

                    //shadowHole
                    else if (shadowHoleSpot != null)
                    {
                        _sprite.Color = new Color(Color.Gold);

                        if (Global.PlayerSession.Controller.Button("LeftMouseClick").Pressed)
                        {
                            Global.isPlanted = true;
                            isShadowHole = true;
                            _plant.Play();
                            Global.PlayerGrowth += 1;
                            _sprite.Play("planted");
                        }
                    }

                    //sunshine
                    else if (sunshineHoleSpot != null)
                    {
                        _sprite.Color = new Color(Color.Gold);

                        if (Global.PlayerSession.Controller.Button("LeftMouseClick").Pressed)
                        {
                            Global.isPlanted = true;
                            _plant.Play();
                            Global.PlayerGrowth += 1;
                            // This branch plays no planted animation, but sunshineholedeath starts
                            // in the planted block during this same update anyway.
                            isSunshineHole = true;
                        }
                    }

                    //weedHole
                    else if (weedHoleSpot != null)
                    {
                        _sprite.Color = new Color(Color.Gold);

                        if (Global.PlayerSession.Controller.Button("LeftMouseClick").Pressed)
                        {
                            Global.isPlanted = true;
                            isWeedHole = true;
                            _plant.Play();
                            Global.PlayerGrowth += 1;
                            _sprite.Play("planted");
                        }
                    }

                    else
                    {
                        // White is restored only when the seed hovers over no spot at all.
                        _sprite.Color = new Color(Color.White);
                    }
                }

                //flare
                if (flareTimer <= 0)
                {
                    if (Global.isPlanted == false)
                    {
                        flareTimer = FLAREMAX;
                        // A planted seed never flares again because this reset needs isPlanted to
                        // be false.
                        _sprite.Play("flare", true);
                    }
                }

                if (flareTimer > 0)
                {
                    flareTimer -= 1;
                }

                // When the flare reaches its third entry (frame 31), the idle seed frame comes
                // back.
                if (_sprite.CurrentAnim == "flare" && _sprite.CurrentFrameIndex == 2)
                {
                    _sprite.Play("seed");
                }

                //for flare
                //when frame hit 24, 25, 26, 27, 28, 29, 30
                //show little eye
                if (_sprite.CurrentFrame == 24 || _sprite.CurrentFrame == 25 || _sprite.CurrentFrame == 26
                    || _sprite.CurrentFrame == 27 || _sprite.CurrentFrame == 28 || _sprite.CurrentFrame == 29 || _sprite.CurrentFrame == 30)
                {
                    // Every death animation passes through one of frames 24–30 (clay 26, rock 25,
                    // sunshine 24, dirt pile 29, flower 30, shadow 27, water 28, weed 26).
                    // Holelife, flare, seed and planted never do, so this sound marks any failure
                    // path.
                    if (isDeathReal == false)
                    {
                        isDeathReal = true;
                        _death.Play();
                    }
                }

                //for growth
                //when frame hit 0, 1, 2, 3, 4, 5, 6, 7
                //do the growth cool thing
                if (Global.isPlanted == true)
                {
                    // Holelife and the opening frames of the death animations use frames 0–7, so
                    // growth is rewarded during their early part.
                    if (_sprite.CurrentFrame == 0 || _sprite.CurrentFrame == 1 || _sprite.CurrentFrame == 2
                    || _sprite.CurrentFrame == 3 || _sprite.CurrentFrame == 4 || _sprite.CurrentFrame == 5 || _sprite.CurrentFrame == 6 || _sprite.CurrentFrame == 7)
                    {
                        // An award stores the next index. The first update at that index only
                        // re-arms the flag, and the award comes on the following update if the
                        // frame is still in range.
                        if (isGrowingByOne == true)
                        {
                            isGrowingByOne = false;
                            _growth.Play();
                            // Each award shows +10 at the seed, adds one growth step and ten
                            // points.
                            Scene.Add(new ScoreUI(X, Y, "+10", 16));
                            Global.PlayerGrowth += 1;
                            Global.Score += 10;
                            // Keyed to frame index, not frame number, so weedholedeath's repeated
                            // 1,1,2,2,3,3 earns a separate award for each index.
                            nextFrame = _sprite.CurrentFrameIndex + 1;
                        }
                        else if (_sprite.CurrentFrameIndex == nextFrame)
                        {
                            isGrowingByOne = true;
                        }
                    }
                }

                if (Global.isPlanted == true)
                {
                    //holeLife
                    if (isHole == true)
                    {
                        // Play with restart true on every update would reset to frame 0 and never
                        // reach the final index. The flag limits the call to one.
                        if (isAnimationStarted == false)
                        {
                            isAnimationStarted = true;
                            _sprite.Play("holelife", true);
                        }

                        // Index 6 is the seventh and last frame of holelife.
                        if (_sprite.CurrentAnim == "holelife" && _sprite.CurrentFrameIndex == 6)
                        {
                            // Phases 0 and 1 end with the achievement overlay. The flag is cleared
                            // so it is added once.
                            if (Global.Phase < 2)
                            {
                                isHole = false;
                                Scene.Add(new AchievedPhase(Global.Phase.ToString(), 13));
                                AchievedPhase.isAchievedActive = true;
                                // Offsetting from the camera places Pop at a fixed point on
                                // screen.
                                Scene.Add(new Pop(Scene.CameraX + 215, Scene.CameraY + 435));
                                // Stopping the sprite and setting isAchievedActive together freeze
                                // the seed on its final frame.
                                _sprite.Stop();
                                _phaseCompleted.Play();
                            }

                            // From phase 2 on there is no overlay. A Burst is drawn up and left of
                            // the seed and the Player removes itself.
                            if (Global.Phase >= 2)
                            {
                                Global.PlayerGrowth += 1;
                                Scene.Add(new Burst(X - 30, Y - 50));
                                destroy();
                            }
                        }
                    }


                    //clayHole

                    if (isClayHole == true)
                    {
                        if (isAnimationStarted == false)
                        {
                            isAnimationStarted = true;
                            _sprite.Play("clayholedeath", true);
                        }

                        // Each death check fires on its animation's final index; here it is 6 of
                        // clayholedeath's 7 frames.
                        if (_sprite.CurrentAnim == "clayholedeath" && _sprite.CurrentFrameIndex == 6)
                        {
                            // Clearing the flag and setting isFailedActive keep a second
                            // FailedPhase from being added.
                            isClayHole = false;
                            Scene.Add(new FailedPhase(Global.Phase.ToString(), 13));
                            FailedPhase.isFailedActive = true;
                            _sprite.Stop();
                            _phaseFailed.Play();
                        }
                    }

                    //dirtPileHole

                    if (isDirtPileHole == true)
                    {
                        if (isAnimationStarted == false)
                        {
                            isAnimationStarted = true;
                            _sprite.Play("dirtpileholedeath", true);
                        }

                        // Index 10 is the last of dirtpileholedeath's 11 frames.
                        if (_sprite.CurrentAnim == "dirtpileholedeath" && _sprite.CurrentFrameIndex == 10)
                        {
                            isDirtPileHole = false;
                            Scene.Add(new FailedPhase(Global.Phase.ToString(), 13));
                            FailedPhase.isFailedActive = true;
                            _sprite.Stop();
                            _phaseFailed.Play();
                        }
                    }

                    //flowerHole

                    if (isFlowerHole == true)
                    {
                        if (isAnimationStarted == false)
                        {
                            isAnimationStarted = true;
                            _sprite.Play("flowerholedeath", true);
                        }

                        // Index 11 is the last of flowerholedeath's 12 frames.
                        if (_sprite.CurrentAnim == "flowerholedeath" && _sprite.CurrentFrameIndex == 11)
                        {
                            isFlowerHole = false;
                            Scene.Add(new FailedPhase(Global.Phase.ToString(), 13));
                            FailedPhase.isFailedActive = true;
                            _sprite.Stop();
                            _phaseFailed.Play();
                        }
                    }

                    //rockHole

                    if (isRockHole == true)
                    {
                        if (isAnimationStarted == false)
                        {
                            isAnimationStarted = true;
                            _sprite.Play("rockholedeath", true);
                        }

                        // Index 6 is the last of rockholedeath's 7 frames.
                        if (_sprite.CurrentAnim == "rockholedeath" && _sprite.CurrentFrameIndex == 6)
                        {
                            isRockHole = false;
                            Scene.Add(new FailedPhase(Global.Phase.ToString(), 13));
                            FailedPhase.isFailedActive = true;
                            _sprite.Stop();
                            _phaseFailed.Play();
                        }
                    }

                    //shadowHole

                    if (isShadowHole == true)
                    {
                        if (isAnimationStarted == false)
                        {
                            isAnimationStarted = true;
                            _sprite.Play("shadowholedeath", true);
                        }

                        // Index 8 is the last of shadowholedeath's 9 frames.
                        if (_sprite.CurrentAnim == "shadowholedeath" && _sprite.CurrentFrameIndex == 8)
                        {
                            isShadowHole = false;
                            Scene.Add(new FailedPhase(Global.Phase.ToString(), 13));
                            FailedPhase.isFailedActive = true;
                            _sprite.Stop();
                            _phaseFailed.Play();
                        }
                    }
                    //sunshineHole

                    if (isSunshineHole == true)
                    {
                        if (isAnimationStarted == false)
                        {
                            isAnimationStarted = true;
                            _sprite.Play("sunshineholedeath", true);
                        }

                        // Index 4 is the last of sunshineholedeath's 5 frames.
                        if (_sprite.CurrentAnim == "sunshineholedeath" && _sprite.CurrentFrameIndex == 4)
                        {
                            isSunshineHole = false;
                            Scene.Add(new FailedPhase(Global.Phase.ToString(), 13));
                            FailedPhase.isFailedActive = true;
                            _sprite.Stop();
                            _phaseFailed.Play();
                        }
                    }
                    //wateHole

                    if (isWaterHole == true)
                    {
                        if (isAnimationStarted == false)
                        {
                            isAnimationStarted = true;
                            _sprite.Play("waterholedeath", true);
                        }

                        // Index 7 is the last of waterholedeath's 8 frames.
                        if (_sprite.CurrentAnim == "waterholedeath" && _sprite.CurrentFrameIndex == 7)
                        {
                            isWaterHole = false;
                            Scene.Add(new FailedPhase(Global.Phase.ToString(), 13));
                            FailedPhase.isFailedActive = true;
                            _sprite.Stop();
                            _phaseFailed.Play();
                        }
                    }

                    //weedHole

                    if (isWeedHole == true)
                    {
                        if (isAnimationStarted == false)
                        {
                            isAnimationStarted = true;
                            _sprite.Play("weedholedeath", true);
                        }

                        // Index 10 is the last of weedholedeath's 11 frames, counting the repeated
                        // entries.
                        if (_sprite.CurrentAnim == "weedholedeath" && _sprite.CurrentFrameIndex == 10)
                        {
                            isWeedHole = false;
                            Scene.Add(new FailedPhase(Global.Phase.ToString(), 13));
                            FailedPhase.isFailedActive = true;
                            _sprite.Stop();
                            _phaseFailed.Play();
                        }
                    }
                }
            }
        }

        public void moveCameraToPlayer()
        {
            // This puts the entity's origin, the sprite's top-left, at screen centre. Example:
            // X=400 with a half width of 320 gives CameraX=80.
            Scene.CameraX = X - Game.HalfWidth;
            Scene.CameraY = Y - Game.HalfHeight;
        }

        public void addNewSprites()
        {
            _sprite.Add("seed", new int[1] { 0 });
            // The flare has fewer timing units than the hole animations, so it flickers quickly
            // compared with them.
            _sprite.Add("flare", new int[3] { 15, 23,31 }, 7, 7);
            // This is frame 47 three times, a still pose shown for one update before holelife
            // replaces it.
            _sprite.Add("planted", new int[3] { 47, 47, 47 }, 100, 100);
            // The final-index checks in Update depend on these array lengths. Adding or removing a
            // frame here means updating the matching index there.
            _sprite.Add("holelife", new int[7] { 1, 2, 3, 4, 5, 6, 7 }, 100, 100);
            
            //clayHole
            _sprite.Add("clayholedeath", new int[7] { 1, 2, 3, 10, 18, 26, 42}, 100, 100);
            //dirtPileHole
            _sprite.Add("dirtpileholedeath", new int[11] { 1, 2, 3, 4, 5, 6, 13, 21, 29, 37, 45 }, 100, 100);
            //flower
            _sprite.Add("flowerholedeath", new int[12] { 1, 2, 3, 4, 5, 6, 7, 14, 22, 30, 38, 46 }, 100, 100);
            //rockHole
            _sprite.Add("rockholedeath", new int[7] { 1, 2, 9, 17, 25, 33, 41 }, 100, 100);
            //shadowHole
            _sprite.Add("shadowholedeath", new int[9] { 1, 2, 3, 4, 11, 19, 27, 35, 43 }, 100, 100);
            //sunshineHole
            _sprite.Add("sunshineholedeath", new int[5] { 0, 16, 24, 32, 40 }, 100, 100);
            //waterHole
            _sprite.Add("waterholedeath", new int[8] { 1, 3, 5, 12, 20, 28, 36, 44 }, 100, 100);
            //weedHole
            _sprite.Add("weedholedeath", new int[11] { 1, 1, 2, 2, 3, 3, 10, 18, 26, 34, 42 }, 100, 100);

        }

        public override void Render()
        {
            base.Render();
        }

        public void destroy()
        {
            // The entity is taken out of its scene; Update calls this from phase 2 on once
            // holelife ends.
            RemoveSelf();
        }
    }
}
