/*
 * Second splash screen: fades its bitmap in over two seconds, holds it for two seconds and fades
 * it out over two seconds. It then hands control to player controller selection.
 */
using GarageGames.Torque.GUI;
using GarageGames.Torque.Core;
using GarageGames.Torque.MathUtil;
using GarageGames.Torque.Util;
using GarageGames.Torque.Sim;

namespace StarterGame2D.UI
{
    public class GiuEldaviaIntro : GUISplash, IGUIScreen
    {
        public GiuEldaviaIntro()
        {
            GUISplashStyle guiSplashStyle = new GUISplashStyle();
                guiSplashStyle.FadeInSec = 2.0f;
                guiSplashStyle.FadeOutSec = 2.0f;
                guiSplashStyle.FadeWaitSec = 2.0f;
                guiSplashStyle.Bitmap = GuiConstants.GUI_SPLASH_BURN_1420_INTRO_REF;
                guiSplashStyle.PreserveAspectRatio = true;

            Name = GuiConstants.GUI_BURN_SPLASH_SCREEN_OBJECT_NAME_LABEL;
            Style = guiSplashStyle;
            Size = new Microsoft.Xna.Framework.Vector2(800, 600);     
            
            // Fires once the fade-out completes, which is what advances the game to the controller
            // select step.
            OnFadeFinished = new OnSplashFinished(this.OnSplashFinished);
        }

        public void OnSplashFinished()
        {
            // all done so now show the player select screen
            Game._myGame.doPlayerControllerSelect();
        }
    }
}
