using Otter;
using Saneedling.scenes;
using System;

namespace Saneedling.Util
{
    /// <summary>
    /// Moves the scene camera so the player stays in view on a map of mW by mH.
    /// </summary>
    internal class Camera : Entity
    {
        private float _camOffset;
        private float _camSpeed;
        private float _newCamX;
        private float _newCamY;
        public Camera(float cOffset, float cSpeed) : base()
        {
            this._camOffset = cOffset;
            this._camSpeed = cSpeed;
        }
        /// <summary>
        /// Places the camera so the player is centered, then clamps the camera to the map. Example
        /// for a 640-wide window and a 2000-wide map: player x 100 gives 100 - 320 = -220, which is
        /// clamped to 0. Player x 1900 gives 1580, which is clamped to 2000 - 640 = 1360.
        /// </summary>
        public void adjustToPlayer(int mW, int mH, float pX, float pY)
        {
            Scene.CenterCamera(mW / 2, mH / 2);
            this._newCamX = pX - (Global.GAME.Width / 2);
            this._newCamY = pY - (Global.GAME.Height / 2);

            if (_newCamX < 0)
            {
                _newCamX = 0;
            }
            if (_newCamY < 0)
            {
                _newCamY = 0;
            }
            // The upper clamp keeps the window's right and bottom edges from passing the map's
            // edges.
            if (_newCamX > mW - Global.GAME.Width)
            {
                _newCamX = mW - Global.GAME.Width;
            }
            if (_newCamY > mH - Global.GAME.Height)
            {
                _newCamY = mH - Global.GAME.Height;
            }

            Scene.CameraX = Math.Abs(_newCamX);
            Scene.CameraY = Math.Abs(_newCamY);
        }
        public void followPlayer(int mW, int mH, float pX, float pY, float pS)
        {
            // The camera steps by the player's speed. That way scrolling keeps pace with the
            // player, and every margin below shrinks as the player moves faster.
            if(_camSpeed != pS)
            {
                _camSpeed = pS;
            }
            //--HORIZONTAL--\\

            //is player close to the left outer boundary?
            if (pX - Scene.CameraX < 320 + _camOffset - _camSpeed)
            {
                //move camera with player, but don't go further than beyond the left edge of the map
                if (Scene.CameraX > 0)
                {
                    // This fires when the player is closer than 320 + offset - speed to the
                    // camera's left edge. The right margin is checked only when this one is not,
                    // so each call moves horizontally at most once.
                    Scene.CameraX -= _camSpeed;
                }
            }
            else
            {
                //is player close to the right outer boundary?
                if (Scene.CameraX + Global.GAME.Width - pX < 200 + _camOffset - _camSpeed &&
                    Scene.CameraX + Global.GAME.Width < mW)
                {
                    //move camera with player, but don't go further than beyond the right edge of the map
                    if (Scene.CameraX + Global.GAME.Width < mW)
                    {
                        // The right margin is 200 + offset - speed, measured from the camera's
                        // right edge.
                        Scene.CameraX += _camSpeed;
                    }
                }
            }

            //--VERTICAL--\\

            //is player close to the top outer boundary?
            if (pY - 180 - Scene.CameraY < 10 + _camOffset - _camSpeed)
            {
                //move camera with player, but don't go further than beyond the top edge of the map
                if (Scene.CameraY > 0)
                {
                    // The test pY - 180 - CameraY < 10 + offset - speed means the player is within
                    // 190 + offset - speed of the top edge.
                    Scene.CameraY -= _camSpeed;
                }

            }
            else
            {
                //is player close to the bottom outer boundary?
                if (Scene.CameraY + Global.GAME.Height - pY < 90 + _camOffset - _camSpeed &&
                    Scene.CameraY + Global.GAME.Height < mH)
                {
                    //move camera with player, but don't go further than beyond the bottom edge of the map
                    if (Scene.CameraY + Global.GAME.Height < mH)
                    {
                        // The bottom margin is 90 + offset - speed. Vertical tests run
                        // independently of horizontal ones, so one call can move the camera on
                        // both axes.
                        Scene.CameraY += _camSpeed;
                    }
                }
            }
        }
    }
}
