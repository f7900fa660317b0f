/*
 * Relative paths for the game's images, tile map, music and sound effects, kept as string
 * constants so entities load resources by name. For example, Player builds its Sound objects from
 * the SFX constants, and every hole entity cuts its sprite from HOLES. Images and the map live
 * under assets/gfx, music under assets/music as WAV, and effects under assets/sfx as OGG.
 */
namespace Saneedling
{
    class Assets
    {


        /*------------------GRAPHICS---------------------*/

        public const string TITLEIMAGE1 = "assets/gfx/titleImages/titleImage1.png";

        /// <summary>
        /// Player loads this sheet as a Spritemap of 46x56 cells, and the frame numbers in its
        /// animations index into those cells.
        /// </summary>
        public const string PLAYERPHASEONE = "assets/gfx/player_seed_phase_one.png";

        public const string PLAYERPHASETWO = "assets/gfx/player_seed_phase_two.png";

        /// <summary>
        /// This is a .tmx tile map, and the next constant is the tile image it draws from.
        /// </summary>
        public const string GARDEN = "assets/gfx/maps/garden.tmx";

        public const string GARDENTILESET = "assets/gfx/maps/gardenTiles.png";

        /// <summary>
        /// The hole sheet is shared by Holes, ClayHole, DirtPileHole and FlowerHole. Each cuts it
        /// into 64x64 cells and picks its own two frame numbers, so a new hole kind only needs new
        /// frame indices here.
        /// </summary>
        public const string HOLES = "assets/gfx/holes.png";

        public const string BURST = "assets/gfx/burst.png";

        public const string PARKSTUFF = "assets/gfx/parkstuff.png";

        public const string NUMBERS = "assets/gfx/onethroughzero.png";

        public const string GROWTHMETER = "assets/gfx/growthmeter.png";

        public const string ACHIEVEMENTBACKGROUND = "assets/gfx/AchievementBackground.png";

        public const string FAILEDBACKGROUND = "assets/gfx/FailedBackground.png";

        public const string INTROGO = "assets/gfx/IntroGo.png";

        public const string COMPLETE = "assets/gfx/CompleteBackground.png";

        public const string EAT = "assets/gfx/eat.png";

        public const string POP = "assets/gfx/pop.png";


        /*-----------------AUDIO---------------------*/
        public const string MENU_MUSIC = "assets/music/MenuSong.wav";

        public const string GARDEN_MUSIC = "assets/music/GardenSong.wav";

        /*-------------------SFX----------------------*/
        public const string SFX_DEATH = "assets/sfx/death.ogg";

        public const string SFX_PLANT = "assets/sfx/plant.ogg";

        public const string SFX_GROWTH = "assets/sfx/growth.ogg";

        public const string SFX_PHASECOMPLETED = "assets/sfx/phaseComplete.ogg";

        public const string SFX_PHASEFAILED = "assets/sfx/phaseFailed.ogg";

        public const string SFX_BURST = "assets/sfx/burst.ogg";

        public const string SFX_CHUCKLE = "assets/sfx/chuckle.ogg";

        public const string SFX_EAT1 = "assets/sfx/eat1.ogg";

        public const string SFX_EAT2 = "assets/sfx/eat2.ogg";

        public const string SFX_EAT3 = "assets/sfx/eat3.ogg";

        public const string SFX_EAT4 = "assets/sfx/eat4.ogg";

        public const string SFX_EAT5 = "assets/sfx/eat5.ogg";

        public const string SFX_EAT6 = "assets/sfx/eat6.ogg";

        public const string SFX_SOFTPOP = "assets/sfx/softpop.ogg";

        public const string SFX_STRANGESOUND1 = "assets/sfx/strangesound1.ogg";

        public const string SFX_STRANGESOUND2 = "assets/sfx/strangesound2.ogg";
    }
}
