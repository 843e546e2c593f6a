/*
 * Countdown label shown while the player waits to respawn. It listens for the respawn-update
 * event, whose string value is either a hide marker or a whole number of seconds, and recolours
 * and rewrites itself on each update. doUnregister drops the subscription.
 */
using System;
using GarageGames.Torque.T2D;
using GarageGames.Torque.Core;
using GarageGames.Torque.GUI;
using Microsoft.Xna.Framework;
using GarageGames.Torque.Sim;
using GarageGames.Torque.MathUtil;
using StarterGame2D;

namespace StarterGame2D.UI
{
    public class GuiRespawnWarning : GUIText, IGUIScreen
    {
        GUITextStyle textStyle;

        public GuiRespawnWarning(TorqueFolder ownerFolder) : base()
        {
            this.textStyle = new GUITextStyle();
            this.textStyle.FontType = GuiConstants.GUI_SPRITE_FONT_BAD_FILMS_24_RESOURCE_REF;
            this.textStyle.TextColor[CustomColor.DefaultColor] = Microsoft.Xna.Framework.Graphics.Color.White;
            this.textStyle.SizeToText = true;

			float positionX, positionY;
			
			var viewport = Game.Instance.GraphicsDevice.Viewport;
			// Integer halves of the viewport, offset from its centre: a 1280 by 720 viewport puts
			// the label at 515, 635.
			positionX = (viewport.Width / 2) - 125;
			positionY = (Game.Instance.GraphicsDevice.Viewport.Height / 2) + 275;
			
			this.Style = this.textStyle;
			this.Position = new Vector2(positionX, positionY);
			
			this.Text = string.Format("Respawn In...");
			this.Name = string.Format("GuiRespawnWarning");
			this.Visible = true;
			this.Folder = ownerFolder;
			
			TorqueEventManager.Instance.MgrListenEvents<string>(Game.GameState.pOnPlayerRespawnUpdateEvent, doUpdateRespawnStatus, this);
		}

        public void doUnregister()
        {
			TorqueEventManager.Instance.MgrSilenceEvents<string>(Game.GameState.pOnPlayerRespawnUpdateEvent, doUpdateRespawnStatus, this);
		}

		public void doUpdateRespawnStatus(string eventName, string respawnTimer)
		{
			// The hide marker only hides the label; the next numeric update shows it again.
			if (respawnTimer == GameConstants.GUI_LEVEL_LOADING_HIDE_EVENT_STRING)
            {
                this.Visible = false;

                return;
            }

            int displayTimer = Convert.ToInt32(respawnTimer);

            // Colour bands are lime green above 7, yellow for 4 to 6 and red for 1 to 2. A value
            // of 7, 3, or 0 and below keeps the colour from the previous update. The style is the
            // one assigned to this label, so changing its colour recolours the text.
            if (displayTimer > 7)
            {
                this.textStyle.TextColor[CustomColor.DefaultColor] = Microsoft.Xna.Framework.Graphics.Color.LimeGreen;
            }
            else if(displayTimer <= 6 && displayTimer > 3)
            {
                this.textStyle.TextColor[CustomColor.DefaultColor] = Microsoft.Xna.Framework.Graphics.Color.Yellow;
            }
            else if (displayTimer <= 2 && displayTimer > 0)
            {
                this.textStyle.TextColor[CustomColor.DefaultColor] = Microsoft.Xna.Framework.Graphics.Color.Red;
            }

			this.Text = string.Format("Respawn In..." + displayTimer);
			this.Visible = true;
		}
    }
}
