/*
 * A loading-status text line that starts hidden and, on construction, subscribes to the game
 * state's level-status event. It then shows or hides itself according to each event's string.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using GarageGames.Torque.Core;
using GarageGames.Torque.GUI;

namespace StarterGame2D.UI
{
    /// <summary>
    /// Text that shows the level loading status.
    /// </summary>
    public class GuiLevelStatus : GUIText, IGUIScreen
    {
        public GuiLevelStatus(TorqueFolder ownerFolder)
        {
            GUITextStyle loTextStyle = new GUITextStyle();
            loTextStyle.FontType = GuiConstants.GUI_SPRITE_FONT_BATTLESTAR_36_RESOURCE_REF; 
            loTextStyle.TextColor[CustomColor.Base] = Color.LimeGreen;
            loTextStyle.SizeToText = true;

            float lX = 0;
            float lY = 0; 
           
            Viewport viewport = Game.Instance.GraphicsDevice.Viewport;
            // Viewport sizes are ints, so this is integer division: a 1280-wide viewport gives
            // 240, and one narrower than 800 gives a negative X.
            lX = (viewport.Width - 800) / 2;
            // With a viewport 720 high, this gives 240 − 25 = 215.
            lY = Game.Instance.GraphicsDevice.Viewport.Height / 3 - 25;
            
            Style = loTextStyle;
            Position = new Vector2(lX, lY);
            Text = string.Format("Loading....");
            Name = string.Format("GuiLevelStatus");
            Visible = false; 
            Folder = ownerFolder;
            TorqueEventManager.Instance.MgrListenEvents<String>(Game.GameState.pOnLevelStatusUpdateEvent, doUpdateGuiLevelStatus, this); // <-- register
        }

        /// <summary>
        /// The constructor's listener is removed only here, so this must be called before the text
        /// is discarded.
        /// </summary>
        public void doUnregister()
        {
            TorqueEventManager.Instance.MgrSilenceEvents<string>(Game.GameState.pOnLevelStatusUpdateEvent, doUpdateGuiLevelStatus, this); // <-- unregister
        }

        public void doUpdateGuiLevelStatus(string eventName, string levelStatus)
        {
            // Only the hide constant hides the text; any other string, including an empty one, is
            // appended to the fixed prefix and shown.
            if (levelStatus == GameConstants.GUI_LEVEL_LOADING_HIDE_EVENT_STRING)
            {
                Visible = false;
            }
            else
            {
                
                Text = string.Format("Loading...." + levelStatus);            
                Visible = true;
               
            }
        }
    }
}
