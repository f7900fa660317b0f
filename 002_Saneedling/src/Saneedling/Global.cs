/*
 * Game-wide static state shared across scenes and entities: the game, player session, camera,
 * score, growth and phase, player position and speed, and flags that the holes read and the burst
 * sets.
 */
using Otter;
using Saneedling.entities;
using Saneedling.Util;

namespace Saneedling
{
    class Global
    {
        public static Game GAME;

        public static Session PlayerSession;

        public static Player player;

        public static Camera cam;

        public static int Score;

        public static int PlayerGrowth;

        public static int Phase;

        public static float PlayerX;

        public static float PlayerY;

        public static float PlayerSpeed;

        public static bool isPlanted;

        public static bool isBurstOver;

        public static bool onlytime;
    }
}
