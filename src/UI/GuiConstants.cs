/*
 * Collects the string resource paths, control names, colours and build flags that the GUI screens
 * read, all as static readonly fields of one internal class. Screens assign a bitmap reference to
 * Bitmap, a name label to Name, a font reference to a style's FontType and a colour to a style's
 * TextColor slot. The two build flags decide which input bindings each screen makes.
 */
#region
using GarageGames.Torque.GUI;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GarageGames.Torque.Core;
using GarageGames.Torque.XNA;
using GarageGames.Torque.Sim;
#endregion
namespace StarterGame2D.UI
{
    /// <summary>
    ///     Constant for references resources
    /// </summary>
    internal static class GuiConstants
    {
        #region Resource References for the BackDrops

        /// <summary>
        /// Image paths are relative resource references. Each doubled backslash in source yields
        /// one separator. Unlike the font paths below, they carry no file extension.
        /// </summary>
        public static readonly string GUI_SPLASH_SCREEN_BITMAP_RESOURCE_REF =
            "data\\images\\guiSplashScreen";

        /// <summary>
        /// Name labels are assigned to a control's Name and are kept apart from the bitmap
        /// reference, even where the text matches, as with the main menu pair below.
        /// </summary>
        public static readonly string GUI_SPLASH_SCREEN_OBJECT_NAME_LABEL =
            "GuiSplashScreen";

       

        public static readonly string GUI_SPLASH_BURN_1420_INTRO_REF =
            "data\\images\\GiuEldaviaIntro";

        public static readonly string GUI_BURN_SPLASH_SCREEN_OBJECT_NAME_LABEL =
            "GuiBurnSplashScreen";

        #endregion

        #region Resource References for the Menu Screens

        public static readonly string GUI_MAIN_MENU_SCREEN_OBJECT_NAME_LABEL =
            "GuiMainMenu2";
        public static readonly string GUI_MAIN_MENU_BITMAP_RESOURCE_REF =
           "data\\images\\GuiMainMenu2";


        /// <summary>
        /// The name label and the bitmap path of a screen need not match, as this pair shows.
        /// </summary>
        public static readonly string GUI_PRATICE_MODE_MENU_OBJECT_LABEL_NAME =
            "GuiLevelSelect";

        public static readonly string GUI_PRACTICE_MODE_MENU_BITMAP_RESOURCE_REF =
             "data\\images\\guiLevelPracticeMenu";

        public static readonly string GUI_PAUSE_MENU_SCREEN_OBJECT_NAME_LABEL =
        "GuiPauseMenu";

        public static readonly string GUI_PAUSE_MODE_MENU_BITMAP_RESOURCE_REF =
            "data\\images\\guiPauseMenu";

        public static readonly string GUI_INSTRUCTIONS_SCREEN_OBJECT_NAME_LABEL =
         "GuiInstructionMenu";
        public static readonly string GUI_INSTRUCTIONS_MENU_BITMAP_RESOURCE_REF =
                "data\\images\\guiInstructions";

        public static readonly string GUI_CREDITS_SCREEN_OBJECT_NAME_LABEL =
         "GuiCreditsMenu";
        public static readonly string GUI_CREDITS_MENU_BITMAP_RESOURCE_REF =
                 "data\\images\\guiCreditsMenu";


      
        #endregion


       

        #region GUI Other Image Refs

        public static readonly string GUI_SPECIAL_WEAPON_BUBBLE_RESOURCE_REF =
                        "data\\images\\playerShipBubble";



        public static readonly string GUI_SHIP_PIC_RESOURCE_REF =
                                "data\\images\\playerShip";


        public static readonly string GUI_GGLOGO_SPLASH_PIC_RESOURCE_REF =
                                        "data\\images\\GGLogo";


        public static readonly string GUI_PURCHASE_RESOURCE_REF =
                                 "data\\images\\GuiPurchaseScreen";
        #endregion


        #region Boron SpriteFonts
        /// <summary>
        ///     SpriteFont used for Display
        /// </summary>
        public static readonly string GUI_SPRITE_FONT_LARGE_BORON_RESOURCE_REF =
            "data\\fonts\\Boron.spritefont";

        /// <summary>
        ///     SpriteFont used for Console, etc
        /// </summary>
        public static readonly string GUI_SPRITE_FONT_SMALL_BORON_RESOURCE_REF =
                  "data\\fonts\\Boron28.spritefont";





        /// <summary>
        /// GuiGameOverScreen uses this as its backdrop, with an explicit 800 by 600 size.
        /// </summary>
        public static readonly string GUI_LEVEL_STATS_SUMMARY_MODE_MENU_BITMAP_RESOURCE_REF =
            "data\\images\\guiLevelStatsSummary";


        public static readonly string GUI_PLAY_SCREEN_OBJECT_NAME_LABEL =
             "GuiPlayControl";

        

        /// <summary>
        /// The BattleStar sizes serve GuiGameOverScreen's title (72), GuiInstructions' button (36)
        /// and the game-over prompt (24).
        /// </summary>
        public static readonly string GUI_SPRITE_FONT_BATTLESTAR_72_RESOURCE_REF =
          "data\\fonts\\BattleStar72.spritefont";

        public static readonly string GUI_SPRITE_FONT_BATTLESTAR_36_RESOURCE_REF =
          "data\\fonts\\BattleStar36.spritefont";

        public static readonly string GUI_SPRITE_FONT_BATTLESTAR_24_RESOURCE_REF =
         "data\\fonts\\BattleStar24.spritefont";

        /// <summary>
        /// Every stat line on the game-over screen shares one style built from this 48-point font.
        /// </summary>
        public static readonly string GUI_SPRITE_FONT_BAD_FILMS_48_RESOURCE_REF =
        "data\\fonts\\BadFilms48.spritefont";

        public static readonly string GUI_SPRITE_FONT_BAD_FILMS_24_RESOURCE_REF =
        "data\\fonts\\BadFilms24.spritefont";


        #endregion



       

       
        #region Colors
       
        /// <summary>
        /// These fill the Color3, Color2 and Color1 text slots of the instructions button style,
        /// and GUI_MENU_ITEM_BASE_COLOR fills Color0.
        /// </summary>
        public static readonly Color GUI_MENU_ITEM_FOCUS =
            Color.Blue;
        public static readonly Color GUI_MENU_ITEM_NONFOCUS =
            Color.Silver;
        public static readonly Color GUI_MENU_ITEM_SELECTED =
            Color.White;

        /// <summary>
        /// The four-argument constructor sets alpha to 100 of 255, so this light grey is partly
        /// transparent.
        /// </summary>
        public static readonly Color GUI_MENU_ITEM_BASE_COLOR =
                        new Color(200, 200, 200, 100);
        /// <summary>
        /// The three-argument constructor leaves alpha at 255. The game-over title and prompt use
        /// this colour.
        /// </summary>
        public static readonly Color GUI_ELECTRIC_BLUE =
                                new Color(48, 138, 255);


        #endregion

        public static readonly string GUI_HEALTH_BAR_BITAMP =
           "data\\images\\guiEnemyBossHealthBar";


        /// <summary>
        /// These are static readonly rather than const, so screens test them at run time. With
        /// these values, only gamepad bindings are made, keyboard branches are skipped, and the
        /// instructions button gets FocusOnWake.
        /// </summary>
        public static readonly bool KEYBOARD_BUILD = false;
        public static readonly bool XBOX360_BUILD = true;






        
    }//eoc

    
}//eo namespace
