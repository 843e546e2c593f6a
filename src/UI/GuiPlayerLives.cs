/*
 * Shows the player's remaining lives as an "x"-prefixed count, attached to the folder passed in.
 * The constructor subscribes to the player-died and lives-increased events, and doUnregister must
 * be called to drop both subscriptions.
 */
using GarageGames.Torque.T2D;
using GarageGames.Torque.Core;
using GarageGames.Torque.GUI;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GarageGames.Torque.Sim;
using GarageGames.Torque.MathUtil;
using GarageGames.Torque.XNA;
using StarterGame2D;

namespace StarterGame2D.UI
{
    public class GuiPlayerLives : GUIText, IGUIScreen
    {
		public GuiPlayerLives(TorqueFolder ownerFolder)
			: base()
		{
			GUITextStyle textStyle = new GUITextStyle();
            textStyle.FontType = GuiConstants.GUI_SPRITE_FONT_BAD_FILMS_24_RESOURCE_REF;
            textStyle.TextColor[CustomColor.DefaultColor] = Microsoft.Xna.Framework.Graphics.Color.White;
            textStyle.SizeToText = true;

            this.Style = textStyle;
            this.Position = new Vector2(110, 70);

            // This text shows until the first event updates it; it is not read from the game
            // state.
            this.Text = string.Format("x5");
            this.Name = string.Format("GuiPlayeLives");
            this.Visible = true;
            this.Folder = ownerFolder;
						
			TorqueEventManager.Instance.MgrListenEvents<string>(Game.GameState.pOnPlayerDiedEvent, doUpdateGuiLives, this);
			TorqueEventManager.Instance.MgrListenEvents<string>(Game.GameState.pOnPlayerLivesIncreasedEvent, doUpdateGuiLives, this);
		}

        public void doUnregister()
        {
			TorqueEventManager.Instance.MgrSilenceEvents<string>(Game.GameState.pOnPlayerDiedEvent, doUpdateGuiLives, this);
			TorqueEventManager.Instance.MgrSilenceEvents<string>(Game.GameState.pOnPlayerLivesIncreasedEvent, doUpdateGuiLives, this);	
        }

		public void doUpdateGuiLives(string eventName, string addValue)
        {
            // The count is read from the game state rather than from the event value, so both
            // events can share this one handler.
            this.Text = string.Format("x" + Game.GameState.pPlayerLivesRemaining);
        }
    }
}
