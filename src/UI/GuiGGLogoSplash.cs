using GarageGames.Torque.Core;
using GarageGames.Torque.GUI;
using GarageGames.Torque.MathUtil;
using Microsoft.Xna.Framework;

namespace StarterGame2D.UI
{
    /// <summary>
    /// Splash shown at startup; when its fade-out ends it hands the canvas over to the next splash
    /// screen.
    /// </summary>
    public class GuiGGLogoSplash : GUISplash, IGUIScreen
    {
        /// <summary>
        /// The size is fixed at 800x600, so the image is scaled into that area with its aspect
        /// ratio kept rather than into the real window size.
        /// </summary>
        public GuiGGLogoSplash()
        {
            GUISplashStyle style = new GUISplashStyle();
            style.FadeInSec = 2;  // how many seconds the fade takes
            style.FadeOutSec = 2;
            // Together with the 2-second fade in and fade out, a splash left alone stays up about
            // 6 seconds.
            style.FadeWaitSec = 2;  // mimimum amount of time (seconds) that the splash is displayed for
            // this is the minimum time later in case the user clicks on the splash to dismiss it

            // let's tell the splash screen what image to show
            style.Bitmap = GuiConstants.GUI_GGLOGO_SPLASH_PIC_RESOURCE_REF;
            // and that we want to always show the entire image (preserve the aspect ratio) rather than cutting off edges
            style.PreserveAspectRatio = true;

            // now, let's tell our GUIControl which controls we'd like to have
            // the name is how other controls can refer to it; things like buttons need to call other controls somehow
            Name = "GGLOGOSPLASH";

            // we're going to want the style we just set up to apply to this control
            Style = style;

            // we're going to give it a size, 800x600.
            // this is the actual size of the gui, so here it is the screensize
            Size = new Vector2(800, 600);


            // this is a delegate that will get called when the fadeout is complete.
            // you can omit it if there's nothing you need to do right away and you just want to let the user click the image when they're done with it
            OnFadeFinished = OnSplashFinished;
        }

        // this gets called when the fade out is done
        public void OnSplashFinished()
        {
            // now we're going to load the next splash screen
            Game.splashJallafen = new GuiSplashScreen();
            // and ask the master GUICanvas to make it the control for the canvas
            GUICanvas.Instance.SetContentControl(Game.splashJallafen);

            // the GUIScreen will handle the rest on its own
        }


    }
}
