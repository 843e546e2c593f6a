/*
 * Main in-game screen: a scene view that creates the HUD widgets, each attached to this screen as
 * its folder. It publishes them through static fields so other code can reach them without a
 * reference to the screen. Waking the screen restores game time scale to 1, undoing freezes set by
 * screens such as the campaign-complete summary, and doUnregister tears the widgets down.
 */
using GarageGames.Torque.Sim;
using GarageGames.Torque.XNA;
using GarageGames.Torque.Core;
using GarageGames.Torque.MathUtil;
using GarageGames.Torque.T2D;
using GarageGames.Torque.Util;
using GarageGames.Torque.GUI;
using Microsoft.Xna.Framework;

namespace StarterGame2D.UI
{
    public class GuiPlay : GUISceneview, IGUIScreen
    {
        /// <summary>
        /// Static, so building another GuiPlay replaces these references with the new screen's
        /// widgets.
        /// </summary>
        public static GuiScoreLabel scoreLabel;
        public static GuiPlayerScore playerScore;
        public static GuiPlayerLives lives;
        public static GuiLevelStatus levelStatus;
        public static GuiRespawnWarning respawnWarningCounter;
        public static GuiBubbleShieldPic bubbleShieldPic;
        public static GuiBubbleShieldUseText bubbleShieldUseCount;
        public static GuiShipPic guiShipPic;
        public GuiPlay()
        {         
            GUIStyle style = new GUIStyle();
            this.Name = "GuiPlayControl";
            this.Style = style;
            this.Size = new Vector2(800.0f, 600.0f);
            playerScore = new GuiPlayerScore(this);
            lives = new GuiPlayerLives(this);
            scoreLabel = new GuiScoreLabel(this);            
            levelStatus = new GuiLevelStatus(this);
            respawnWarningCounter = new GuiRespawnWarning(this);
            bubbleShieldPic = new GuiBubbleShieldPic(this);
            bubbleShieldUseCount = new GuiBubbleShieldUseText(this);
            guiShipPic = new GuiShipPic(this);

            
            this.OnGUIWake = OnMainScreenWake;
        }

        public void OnMainScreenWake(GUIControl mainGUI)
        {
            GarageGames.Torque.XNA.TorqueEngineComponent.Instance.GameTimeScale = 1.0f;
            Game._myGame.doWait();
        }
	    
        public void doUnregister()
        {
            // Widgets that have their own doUnregister are unregistered first; then the listed
            // widgets are flagged for deletion by the engine.
            lives.doUnregister();
            levelStatus.doUnregister();
            respawnWarningCounter.doUnregister();
            scoreLabel.MarkForDelete = true;
            playerScore.MarkForDelete = true;
            lives.MarkForDelete = true;
            respawnWarningCounter.MarkForDelete = true;
        }      
    }
}
