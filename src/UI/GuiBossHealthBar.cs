/*
 * Draws a boss's health as an orange-red bar on the play GUI, its length the ratio of current to
 * max health read from the owner's DestructableObjectComponent. The constructor places the control
 * and its bitmap and reads the first health values. OnRender moves both to follow the owner and
 * fills the bar each frame. doUpdateHealthBarInfo must be called again to refresh the cached
 * health. A static count shared by all bars resets the shared vertical offset when
 * doRemoveFromScene removes the last one.
 */
using System.Linq;
using GarageGames.Torque.T2D;
using GarageGames.Torque.Core;
using GarageGames.Torque.Sim;
using GarageGames.Torque.GUI;
using GarageGames.Torque.MathUtil;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace StarterGame2D.UI
{
    public class GuiBossHealthBar:GUIControl
    {
#region Variables
        GUIBitmap healthBarBitMap;
        GUIBitmapStyle healthBarBitMapStyle;
        T2DSceneObject ownerSceneObject;
        int curHealth, maxHealth;
        /// <summary>
        /// Added to each new bar's starting y and shared by all instances; it is reset to zero only
        /// when instanceCount reaches zero.
        /// </summary>
        static int healthBarPositionoOffset=0;
        static int instanceCount;
        float healthBarDrawLength;
#endregion Variables

        public GuiBossHealthBar(T2DSceneObject owner)
        {
            ownerSceneObject = owner;

            float x, y;
            Viewport viewPort;

            // get center screen for health bars across all screen resolutions
            // set desired health bar position in play area not screen space
            // -500 x small bar offset
            viewPort = Game.Instance.GraphicsDevice.Viewport;
            // Integer division on the viewport size: on a 1280x720 viewport, x = 640 - 500 = 140
            // and y = 360 - 350 + offset = 10 + offset. OnRender overwrites this whenever the
            // owner is set.
            x = (viewPort.Width / 2) - 500;
            y = ((Game.Instance.GraphicsDevice.Viewport.Height) / 2) - 350 + healthBarPositionoOffset;

            Name = "GuiHealthBar";
            healthBarBitMapStyle = new GUIBitmapStyle();
            healthBarBitMapStyle.HasBorder = false;

            healthBarBitMap = new GUIBitmap();
            healthBarBitMap.Style = healthBarBitMapStyle;
            healthBarBitMap.Bitmap = GuiConstants.GUI_HEALTH_BAR_BITAMP;
            healthBarBitMap.Visible = true;
            healthBarBitMap.Folder = Game._myGame.pGuiPlay;
            healthBarBitMap.Size = new Vector2(360, 8);
            healthBarBitMap.Position = new Vector2(x, y);

            GUIStyle guiStyle = new GUIStyle();
            Style = guiStyle;
            Visible = true;
            Folder = Game._myGame.pGuiPlay;
            Size = new Vector2(360, 8);
            Position = new Vector2(x, y);
            // Loads the starting health so the first render has values; before this call maxHealth
            // is still zero.
            doUpdateHealthBarInfo();

            instanceCount++;
        }

        public void doRemoveFromScene()
        {
            // Undoes the constructor's increment, so the shared offset is cleared only once every
            // bar is gone.
            instanceCount--;

            if( instanceCount == 0)
                healthBarPositionoOffset = 0;

            // Remove health bar control from scene
            healthBarBitMap.Visible = false;
            Visible = false;
            // Clearing the folder and marking for delete removes the control and its bitmap from
            // the play GUI.
            healthBarBitMap.Folder = null;
            healthBarBitMap.MarkForDelete = true;
            Folder = null;
            MarkForDelete = true;
        }


        public void doUpdateHealthBarInfo()
        {
            DestructableObjectComponent destructObjComponent;

            if (ownerSceneObject != null)
            {
                destructObjComponent = ownerSceneObject.Components.FindComponent<DestructableObjectComponent>();

                // With no component found, the previously cached health values stay as they were.
                if (destructObjComponent != null)
                {
                    this.maxHealth = destructObjComponent.pMaxHealth;
                    this.curHealth = destructObjComponent.pCurrentHealth;
                }
            }
        }


        public override void OnRender(Vector2 offset, RectangleF updateRect)
        {
            if (ownerSceneObject != null)
            {
               // The control and its bitmap both move to ten times the owner's scene coordinates;
               // with no owner they keep their last positions.
               this.Position = new Vector2(
                    ownerSceneObject.Position.X * 10f, ownerSceneObject.Position.Y * 10f);

               healthBarBitMap.Position = new Vector2(
                   ownerSceneObject.Position.X * 10f, ownerSceneObject.Position.Y * 10f);
            }

            // Example: 30 of 120 health on the 360-wide control gives 0.25 * 360 = 90 pixels of
            // filled bar.
            healthBarDrawLength = (((float)curHealth) / ((float)maxHealth)) * Size.X;

             DrawUtil.RectFill(
                 new RectangleF(healthBarBitMap.Position.X, healthBarBitMap.Position.Y, healthBarDrawLength, healthBarBitMap.Size.Y), Color.OrangeRed);
        }
    }
}
