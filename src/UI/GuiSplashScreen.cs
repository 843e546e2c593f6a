/*
 * First splash screen: shows its bitmap with a two-second fade-in, hold and fade-out. It then
 * creates the intro splash and makes it the canvas content, forming the chain splash, intro,
 * controller select.
 */
using GarageGames.Torque.GUI;
using GarageGames.Torque.Core;
using GarageGames.Torque.MathUtil;
using GarageGames.Torque.Util;
using GarageGames.Torque.Sim;

namespace StarterGame2D.UI
{
    public class GuiSplashScreen : GUISplash, IGUIScreen
    {
        public GuiSplashScreen()
        {
            GUISplashStyle guiSplashStyle = new GUISplashStyle();
                guiSplashStyle.FadeInSec = 2.0f;
                guiSplashStyle.FadeOutSec = 2.0f;
                guiSplashStyle.FadeWaitSec = 2.0f;
                guiSplashStyle.Bitmap = GuiConstants.GUI_SPLASH_SCREEN_BITMAP_RESOURCE_REF;
                guiSplashStyle.PreserveAspectRatio = true;

            Name = GuiConstants.GUI_SPLASH_SCREEN_OBJECT_NAME_LABEL;
            Style = guiSplashStyle;
            Size = new Microsoft.Xna.Framework.Vector2(800, 600);     
            
            OnFadeFinished = new OnSplashFinished(this.OnSplashFinished);
        }

        public void OnSplashFinished()
        {
            // all done so now show the eldavia intro
            Game.splashEldavia = new GiuEldaviaIntro();
            // The new intro is kept in Game.splashEldavia and also handed to the canvas as its
            // content control, replacing this splash.
            GarageGames.Torque.GUI.GUICanvas.Instance.SetContentControl(Game.splashEldavia);
        }
    }

}
