/*
 * Draws a radar panel: a background bitmap sized and placed to match this control, a blue marker
 * at its center, and a list of enemies near the player. OnWakeUp aligns the bitmap, computes the
 * center and starts ticking. ProcessTick fills enemiesList from the scene graph, and OnRender
 * reads that list. The player ship is found by name once and then cached.
 */
using System.Collections.Generic;
using GarageGames.Torque.GUI;
using GarageGames.Torque.Sim;
using GarageGames.Torque.SceneGraph;
using GarageGames.Torque.T2D;
using GarageGames.Torque.Core;
using GarageGames.Torque.MathUtil;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace StarterGame2D.UI
{
    class GuiRadarControl : GarageGames.Torque.GUI.GUIControl, ITickObject
    {
        /// <summary>
        /// Seconds that must accumulate in tickInterval before scanning starts. The counter is
        /// never reset, so after the first two seconds every tick scans.
        /// </summary>
        private const float maxTickDt = 2.0f;
        private float tickInterval;

        public GUIBitmap radarBitMap;
        private GUIBitmapStyle radarBitMapStyle;

        /// <summary>
        /// Search radius, in world units, around the player's position.
        /// </summary>
        private float radarDistance = 100.0f;
        private T2DSceneObject player;
        private Vector2 playerPosition;
        private Vector2 radarCenter;
        List<ISceneContainerObject> enemiesList = new List<ISceneContainerObject>();


        public GuiRadarControl(GarageGames.Torque.Core.TorqueFolder torqueFolder)
        {
            Name = "GuiRadarControl";


            radarBitMapStyle = new GUIBitmapStyle();
            radarBitMapStyle.HasBorder = false;

            radarBitMap = new GUIBitmap();
            radarBitMap.Style = radarBitMapStyle;
            radarBitMap.Bitmap = @"data\images\guiRadar";
            radarBitMap.Visible = true;

            GUIStyle guiStyle = new GUIStyle();
            Style = guiStyle;
            Visible = true;

            Folder = torqueFolder;
            Size = new Vector2(250.0f, 250.0f);
            Position = new Vector2(800.0f, 50.0f);
        }

        public void OnWakeUp(GUIControl control)
        {
            radarBitMap.Folder = Folder;
            radarBitMap.Size = Size;
            radarBitMap.Position = Position;

            // Center of the bitmap in screen coordinates; position (800, 50) and size (250, 250)
            // give (925, 175).
            radarCenter = radarBitMap.Position + radarBitMap.Size / 2.0f;

            ProcessList.Instance.AddTickCallback(this);
        }

        public void ProcessTick(Move move, float elapsedTime)
        {
            if (tickInterval >= maxTickDt)
            {
                if (player == null)
                {
                    player = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("playerShip");
                }

                playerPosition = player.Position;

                // A new list is built for each scan, so results from the previous scan are dropped
                // rather than accumulated.
                enemiesList = new List<ISceneContainerObject>();
                TorqueObjectType torqueObjectType = TorqueObjectDatabase.Instance.GetObjectType("objEnemy");

                T2DSceneGraph sceneGraph = (T2DSceneGraph)TorqueObjectDatabase.Instance.FindObject<T2DSceneCamera>().SceneGraph;
                



                // Only objects of the "objEnemy" type within radarDistance of the player are
                // collected; uint.MaxValue sets every bit of the layer mask.
                sceneGraph.FindObjects(playerPosition, radarDistance, torqueObjectType, uint.MaxValue, enemiesList);
                
            }
            else
            {
                tickInterval = tickInterval + elapsedTime;
            }
        }

        public void InterpolateTick(float k)
        {
        }

        public override void OnRender(Vector2 offset, RectangleF updateRect)
        {
            base.OnRender(offset, updateRect);

            // An 8 by 8 square centered on radarCenter; a center of (925, 175) gives a rectangle
            // starting at (921, 171).
            RectangleF bullsEye = new RectangleF(radarCenter.X - 4.0f, radarCenter.Y - 4.0f, 8.0f, 8.0f);

            DrawUtil.RectFill(bullsEye, Color.Blue);

            if(enemiesList.Count > 0)
            {

                foreach (ISceneContainerObject sceneContainerObject in enemiesList)

                {
                    T2DSceneObject enemyWithinArea = (T2DSceneObject)sceneContainerObject;

                    Vector2 normalizedPosition = (playerPosition - enemyWithinArea.Position) * 1.50f;

                    Vector2 drawPoint = radarCenter - normalizedPosition;
                     
                    ObjectTypeComponent enemyObjectTypeStatus = enemyWithinArea.Components.FindComponent<ObjectTypeComponent>();


                    


                }
            }

        }
    }
}
