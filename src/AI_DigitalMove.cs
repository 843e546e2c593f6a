/*
 * Steps a two-dimensional grid of scene objects in discrete jumps on a timer, one row or column
 * per step, and deletes the owning object once its lifetime runs out. ProcessTick adds up frame
 * time and, each time the interval is reached, uses the chosen move type to pick one of sixteen
 * step methods. Each step method shifts every non-null cell in the current row or column by the
 * configured X or Y size, then moves that index on with wraparound. The grid and move type must be
 * set before the component registers, because registration walks the grid and subscribes to ticks.
 * Unregistering or calling doReset marks the grid's registered objects for deletion, drops the
 * grid and returns every index and flag to its start, with the type at NONE. Three further methods
 * shift a growing band of columns back and forth, driven by a small set of phase flags.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using GarageGames.Torque.Core;
using GarageGames.Torque.MathUtil;
using GarageGames.Torque.GUI;
using GarageGames.Torque.Util;
using GarageGames.Torque.SceneGraph;
using GarageGames.Torque.Sim;
using GarageGames.Torque.XNA;
using GarageGames.Torque.T2D;
using Microsoft.Xna.Framework;
using GarageGames.Torque.Platform;

namespace StarterGame2D
{
    [TorqueXmlSchemaType]
    public class AI_DigitalMove: TorqueComponent, ITickObject
    {
       
        /// <summary>
        /// Yields null when the owner is not a T2DSceneObject; _OnRegister refuses such owners, so
        /// once registered this is non-null when ProcessTick reads it for deletion.
        /// </summary>
        public T2DSceneObject SceneObject { get { return Owner as T2DSceneObject; } }

        /// <summary>
        /// The first index is what the column step methods walk and the second is what the row step
        /// methods walk: column methods touch enemyArray[column, j] and row methods touch
        /// enemyArray[j, row]. Cells may be null and are then skipped.
        /// </summary>
        T2DSceneObject[,] enemyArray;
        
        /// <summary>
        /// Progress markers used only by the rocking methods doMoveArrayDown, doMoveArrayUp and
        /// doMoveArrayRight; both are put back to 0 on reset and unregister.
        /// </summary>
        private int lastYIndexRocked;
        private int lastXIndexRocked;

        /// <summary>
        /// Every assignment in this class sets these two flags to opposite values, so exactly one
        /// is true and at most one of the two loops in a rocking method runs per call.
        /// </summary>
        private bool rockLeftToRight = true;
        private bool rockRightToLeft = false;

        /// <summary>
        /// Phase flags of the rocking methods: together with the direction flags they choose which
        /// loop runs and which end index triggers the next phase.
        /// </summary>
        private bool isLine = true;
        private bool isDiagonalRight = false;
        private bool isDiagnalLeft = false;
        private bool isMoving = false;
        /// <summary>
        /// Copied by CopyTo and cleared on reset and unregister; no method shown here reads them.
        /// </summary>
        private bool moveArrayDown = false;
        private bool moveArrayUp = false;
        private bool moveArrayRight = false;
       
        /// <summary>
        /// Excluded from XML serialization, so the grid is assigned from code. CopyTo hands the
        /// same array instance to the copy, so both components move the same objects.
        /// </summary>
        [XmlIgnore]
        public T2DSceneObject[,] pEnemyArray
        {
            get { return enemyArray; }
            set { enemyArray = value; }
        }

        /// <summary>
        /// Current index for each row step direction. The bottom-to-top methods count it up from 0
        /// and the top-to-bottom methods count it down, each wrapping at the grid's second
        /// dimension.
        /// </summary>
        private int rowToMoveDown;
        private int rowToMoveUp;
        private int rowToMoveLeft;
        private int rowToMoveRight;

        private int columnToMoveDown;
        private int columnToMoveUp;
        private int columnToMoveLeft;
        private int columnToMoveRight;

        /// <summary>
        /// elapsedTime counts seconds since the last step and is compared with maxElapsedTime in
        /// ProcessTick; it is zeroed after each step, and any overshoot is dropped.
        /// </summary>
        float elapsedTime;
        float maxElapsedTime;

        /// <summary>
        /// Seconds since registration or the last reset. Once it passes maxLiveTime the owner is
        /// marked for deletion.
        /// </summary>
        float totalTimeAlive;
        float maxLiveTime;

        public float pMaxLiveTime
        {
            get { return maxLiveTime; }
            set { maxLiveTime = value; }
        }

        //X/Y move sizes
        private float yMoveSize;
        /// <summary>
        /// Distances added to or subtracted from an object's position on each step; Down and Up use
        /// the Y size, Left and Right the X size.
        /// </summary>
        private float xMoveSize;

        public bool pMoveArrayDown
        {
            get { return moveArrayDown; }
            set { moveArrayDown = value; }
        }

        public bool pMoveArrayUp
        {
            get { return moveArrayUp; }
            set { moveArrayUp = value; }
        }

        public bool pMoveArrayRight
        {
            get { return moveArrayRight; }
            set { moveArrayRight = value; }
        }

        /// <summary>
        /// All eight start indices default to 0 in the schema. For the top-to-bottom and
        /// left-to-right methods, a start of 0 moves index 0 first and then wraps straight to the
        /// last index.
        /// </summary>
        [TorqueXmlSchemaType(DefaultValue = "0")]
        public int pRowToMoveDown
        {
            get { return rowToMoveDown; }
            set { rowToMoveDown = value; }
        }

        [TorqueXmlSchemaType(DefaultValue = "0")]
        public int pRowToMoveUp
        {
            get { return rowToMoveUp; }
            set { rowToMoveUp = value; }
        }

        [TorqueXmlSchemaType(DefaultValue = "0")]
        public int pRowToMoveRight
        {
            get { return rowToMoveRight; }
            set { rowToMoveRight = value; }
        }

        [TorqueXmlSchemaType(DefaultValue = "0")]
        public int pRowToMoveLeft
        {
            get { return rowToMoveLeft; }
            set { rowToMoveLeft = value; }
        }

        [TorqueXmlSchemaType(DefaultValue = "0")]
        public int pColumnToMoveDown
        {
            get { return columnToMoveDown; }
            set { columnToMoveDown = value; }
        }

        [TorqueXmlSchemaType(DefaultValue = "0")]
        public int pColumnToMoveUp
        {
            get { return columnToMoveUp; }
            set { columnToMoveUp = value; }
        }

        [TorqueXmlSchemaType(DefaultValue = "0")]
        public int pColumnToMoveRight
        {
            get { return columnToMoveRight; }
            set { columnToMoveRight = value; }
        }

        [TorqueXmlSchemaType(DefaultValue = "0")]
        public int pColumnToMoveLeft
        {
            get { return columnToMoveLeft; }
            set { columnToMoveLeft = value; }
        }


        /// <summary>
        /// Selects the step method ProcessTick calls. NONE makes ProcessTick return before any
        /// timing or lifetime check. The row names go with the row index fields and the column
        /// names with the column index fields for the matching direction.
        /// </summary>
        public enum DIGITAL_MOVE_TYPES_ENUM
        {
            // MOVE IT BOTTOM TO TOP
            NONE,
            /// <summary>
            /// These four walk their row index upward from its start (0, 1, 2, ...) and wrap to 0
            /// after the last index of the second dimension.
            /// </summary>
            MOVE_DOWN_ROW_BY_ROW_BOTTOM_TO_TOP,
            MOVE_UP_ROW_BY_ROW_BOTTOM_TO_TOP,
            MOVE_LEFT_ROW_BY_ROW_BOTTOM_TO_TOP,
            MOVE_RIGHT_ROW_BY_ROW_BOTTOM_TO_TOP,

            /// <summary>
            /// Despite the group label, these four walk their column index upward and wrap to 0
            /// after the last index of the first dimension.
            /// </summary>
            MOVE_DOWN_COLUMN_BY_COLUMN_RIGHT_TO_LEFT,
            MOVE_UP_COLUMN_BY_COLUMN_RIGHT_TO_LEFT,
            MOVE_LEFT_COLUMN_BY_COLUMN_RIGHT_TO_LEFT,
            MOVE_RIGHT_COLUMN_BY_COLUMN_RIGHT_TO_LEFT,

            // MOVE IT TOP TO BOTTOM
            MOVE_DOWN_ROW_BY_ROW_TOP_TO_BOTTOM,
            MOVE_UP_ROW_BY_ROW_TOP_TO_BOTTOM,
            MOVE_LEFT_ROW_BY_ROW_TOP_TO_BOTTOM,
            MOVE_RIGHT_ROW_BY_ROW_TOP_TO_BOTTOM,

            /// <summary>
            /// These four walk their column index downward and wrap to the last index of the first
            /// dimension after 0.
            /// </summary>
            MOVE_DOWN_COLUMN_BY_COLUMN_LEFT_TO_RIGHT,
            MOVE_UP_COLUMN_BY_COLUMN_LEFT_TO_RIGHT,
            MOVE_LEFT_COLUMN_BY_COLUMN_LEFT_TO_RIGHT,
            MOVE_RIGHT_COLUMN_BY_COLUMN_LEFT_TO_RIGHT

        };

        DIGITAL_MOVE_TYPES_ENUM enemyMoveTypesStateEnum;

        /// <summary>
        /// Excluded from XML serialization like the grid; doReset and _OnUnregister force it back
        /// to NONE.
        /// </summary>
        [XmlIgnore]
        public DIGITAL_MOVE_TYPES_ENUM pEnemyMoveTypeStateEnum
        {
            get { return enemyMoveTypesStateEnum; }
            set { enemyMoveTypesStateEnum = value; }
        }

        [TorqueXmlSchemaType(DefaultValue = "1")]
        public float pYMoveSize
        {
            get { return yMoveSize; }
            set { yMoveSize = value; }
        }

        [TorqueXmlSchemaType(DefaultValue = "1")]
        public float pXMoveSize
        {
            get { return xMoveSize; }
            set { xMoveSize = value; }
        }

        /// <summary>
        /// Seconds between steps. With 0.5 and a steady dt of 0.2, elapsedTime reads 0.2, 0.4 and
        /// then 0.6, which steps and zeroes it, so a step lands every third tick, roughly every 0.6
        /// seconds.
        /// </summary>
        [TorqueXmlSchemaType(DefaultValue = "1")]
        public float pMaxElapsedTime
        {
            get { return maxElapsedTime; }
            set { maxElapsedTime = value; }
        }

        #region ITickObject Members

		/// <summary>
		/// Called by the process list once per tick after _OnRegister subscribes it. Both timers
		/// only advance while a move type other than NONE is set.
		/// </summary>
		public void ProcessTick(GarageGames.Torque.Sim.Move move, float dt)
		{
            // Returning here also skips the lifetime check, so an owner left at NONE is never
            // deleted by this component.
            if (enemyMoveTypesStateEnum == DIGITAL_MOVE_TYPES_ENUM.NONE)
            {
                return;
            }

            elapsedTime += dt;
            totalTimeAlive += dt;

            //move the array every max elaps time
            if (elapsedTime >= maxElapsedTime)
            {

                // Exactly one step method runs per interval. A type not listed falls through
                // without moving anything, but elapsedTime is still zeroed below.
                switch (enemyMoveTypesStateEnum)
                {
                    #region BOTTOM TO TOP
                    case DIGITAL_MOVE_TYPES_ENUM.MOVE_DOWN_ROW_BY_ROW_BOTTOM_TO_TOP:

                        doMoveArrayDown_RowByRow_BottomToTop();

                        break;

                    case DIGITAL_MOVE_TYPES_ENUM.MOVE_UP_ROW_BY_ROW_BOTTOM_TO_TOP:

                        doMoveArrayUp_RowByRow_BottomToTop();

                        break;

                    case DIGITAL_MOVE_TYPES_ENUM.MOVE_RIGHT_ROW_BY_ROW_BOTTOM_TO_TOP:

                        doMoveArrayRight_RowByRow_BottomToTop();

                        break;

                    case DIGITAL_MOVE_TYPES_ENUM.MOVE_LEFT_ROW_BY_ROW_BOTTOM_TO_TOP:

                        doMoveArrayLeft_RowByRow_BottomToTop();
                        break;
                    #endregion

                    #region TOP TO BOTTOM
                    case DIGITAL_MOVE_TYPES_ENUM.MOVE_DOWN_ROW_BY_ROW_TOP_TO_BOTTOM:

                        doMoveArrayDown_RowByRow_TopToBottom();

                        break;

                    case DIGITAL_MOVE_TYPES_ENUM.MOVE_UP_ROW_BY_ROW_TOP_TO_BOTTOM:

                        doMoveArrayUp_RowByRow_TopToBottom();

                        break;

                    case DIGITAL_MOVE_TYPES_ENUM.MOVE_RIGHT_ROW_BY_ROW_TOP_TO_BOTTOM:

                        doMoveArrayRight_RowByRow_TopToBottom();

                        break;

                    case DIGITAL_MOVE_TYPES_ENUM.MOVE_LEFT_ROW_BY_ROW_TOP_TO_BOTTOM:

                        doMoveArrayLeft_RowByRow_TopToBottom();

                        break;
			        #endregion

                    #region RIGHT TO LEFT
                    case DIGITAL_MOVE_TYPES_ENUM.MOVE_DOWN_COLUMN_BY_COLUMN_RIGHT_TO_LEFT:

                        doMoveArrayDown_ColumnByColumn_RightToLeft();

                        break;

                    case DIGITAL_MOVE_TYPES_ENUM.MOVE_UP_COLUMN_BY_COLUMN_RIGHT_TO_LEFT:

                        doMoveArrayUp_ColumnByColumn_RightToLeft();

                        break;

                    case DIGITAL_MOVE_TYPES_ENUM.MOVE_RIGHT_COLUMN_BY_COLUMN_RIGHT_TO_LEFT:

                        doMoveArrayRight_ColumnByColumn_RightToLeft();

                        break;

                    case DIGITAL_MOVE_TYPES_ENUM.MOVE_LEFT_COLUMN_BY_COLUMN_RIGHT_TO_LEFT:

                        doMoveArrayLeft_ColumnByColumn_RightToLeft();
                        break;

			        #endregion

                    #region LEFT TO RIGHT
                    case DIGITAL_MOVE_TYPES_ENUM.MOVE_DOWN_COLUMN_BY_COLUMN_LEFT_TO_RIGHT:

                        doMoveArrayDown_ColumnByColumn_LeftToRight();

                        break;

                    case DIGITAL_MOVE_TYPES_ENUM.MOVE_UP_COLUMN_BY_COLUMN_LEFT_TO_RIGHT:

                        doMoveArrayUp_ColumnByColumn_LeftToRight();

                        break;

                    case DIGITAL_MOVE_TYPES_ENUM.MOVE_RIGHT_COLUMN_BY_COLUMN_LEFT_TO_RIGHT:

                        doMoveArrayRight_ColumnByColumn_LeftToRight();

                        break;

                    case DIGITAL_MOVE_TYPES_ENUM.MOVE_LEFT_COLUMN_BY_COLUMN_LEFT_TO_RIGHT:

                        doMoveArrayLeft_ColumnByColumn_LeftToRight();
                        break;

			        #endregion
                }

                // Zeroing instead of subtracting the interval drops any overshoot, so steps stay
                // at least maxElapsedTime apart.
                elapsedTime = 0;
            }

            // maxLiveTime has no schema default, so if it is never set it stays 0 and the first
            // tick with a positive dt marks the owner for deletion.
            if (totalTimeAlive > maxLiveTime)
            {
                SceneObject.MarkForDelete = true;
            }
		}

		/// <summary>
		/// Positions change only in whole steps inside ProcessTick, so there is nothing to blend
		/// between ticks.
		/// </summary>
		public void InterpolateTick(float k)
		{
			// Empty.
		}

		#endregion

        /// <summary>
        /// Copies configuration, the shared grid reference and the move type. Timers and rocking
        /// phase are not copied, so the copy's own values stay in place.
        /// </summary>
        public override void CopyTo(TorqueComponent obj)
        {
            base.CopyTo(obj);
            // obj must be an AI_DigitalMove; otherwise the as-cast yields null and the first
            // assignment below throws.
            AI_DigitalMove move = obj as AI_DigitalMove;

            move.pYMoveSize = yMoveSize;
            move.pXMoveSize = xMoveSize;
            move.pMaxLiveTime = maxLiveTime;
            move.pMaxElapsedTime = maxElapsedTime;

            move.pMoveArrayDown = moveArrayDown;
            move.pMoveArrayUp = moveArrayUp;
            move.pEnemyArray = enemyArray;

            move.pColumnToMoveDown = columnToMoveDown;
            move.pColumnToMoveLeft = columnToMoveLeft;
            move.pColumnToMoveRight = columnToMoveRight;
            move.pColumnToMoveUp = columnToMoveUp;
            move.pRowToMoveDown = rowToMoveDown;
            move.pRowToMoveLeft = rowToMoveLeft;
            move.pRowToMoveRight = rowToMoveRight;
            move.pRowToMoveUp = rowToMoveUp;
         
            // Set through the field rather than the property; both do the same thing here.
            move.enemyMoveTypesStateEnum = enemyMoveTypesStateEnum;
            
        }

        /// <summary>
        /// enemyArray must already be assigned, since GetLength is called on it; a null grid throws
        /// here.
        /// </summary>
        protected override bool _OnRegister(TorqueObject owner)
        {
            // Stops before touching the grid when the base registration fails or the owner is not
            // a scene object.
            if (!base._OnRegister(owner) || !(owner is T2DSceneObject))
                return false;

            for (int i = 0; i < enemyArray.GetLength(0); i++)
            {
                for (int j = 0; j < enemyArray.GetLength(1); j++)
                {

                    if (enemyArray[i, j] != null)
                    {
                        // Cells that are already registered are left alone, so one object can
                        // appear in the grid, or in several grids, without being registered twice.
                        if (!enemyArray[i, j].IsRegistered)
                        {
                            TorqueObjectDatabase.Instance.Register(enemyArray[i, j]);
                        }
                    }
                }
            }


            //register for ticks with the proc list
            ProcessList.Instance.AddTickCallback(Owner, this, .8f);

            // Only reached after every grid object is registered and the tick callback is added.
            return true;
        }

        /// <summary>
        /// Mirrors doReset and then calls the base. Size and timing settings are left as they are,
        /// so a re-registered component keeps its configuration but needs a new grid and move type.
        /// </summary>
        protected override void _OnUnregister()
        {
            // Only the lifetime timer is cleared here; the grid itself is discarded just below.
            totalTimeAlive = 0.0f;

            // Only objects that are still registered are marked for deletion; unregistered cells
            // and nulls are skipped.
            for (int i = 0; i < enemyArray.GetLength(0); i++)
            {
                for (int j = 0; j < enemyArray.GetLength(1); j++)
                {

                    if (enemyArray[i, j] != null)
                    {
                        if (enemyArray[i, j].IsRegistered)
                        {
                            enemyArray[i, j].MarkForDelete = true;
                        }
                    }
                }
            }

            // Dropping the reference means a new grid must be assigned before the next
            // registration, which calls GetLength on it.
            enemyArray = null;

            // Rocking state goes back to its initial line, left-to-right phase so a new grid
            // starts from index 0.
            lastYIndexRocked = 0;
            lastXIndexRocked = 0;

            rockLeftToRight = true;
            rockRightToLeft = false;

            isLine = true;
            isDiagonalRight = false;
            isDiagnalLeft = false;
            isMoving = false;
            moveArrayDown = false;
            moveArrayUp = false;
            moveArrayRight = false;

            rowToMoveDown = 0;
            rowToMoveUp = 0;
            rowToMoveLeft = 0;
            rowToMoveRight = 0;

            columnToMoveDown = 0;
            columnToMoveUp = 0;
            columnToMoveLeft = 0;
            columnToMoveRight = 0;

            // With NONE set, ProcessTick returns at once, so the null grid is never indexed by a
            // step method.
            enemyMoveTypesStateEnum = DIGITAL_MOVE_TYPES_ENUM.NONE;

            // Base unregistration comes last, after the grid objects have been flagged.
            base._OnUnregister();
        }

        /// <summary>
        /// Same teardown as _OnUnregister without unregistering the component, so ticks keep
        /// arriving but do nothing until a new grid and move type are set. The grid must be
        /// non-null when this is called.
        /// </summary>
        public void doReset()
        {
            // Restarts the lifetime count so a newly assigned grid gets the full maxLiveTime.
            totalTimeAlive = 0.0f;

            for (int i = 0; i < enemyArray.GetLength(0); i++)
            {
                for (int j = 0; j < enemyArray.GetLength(1); j++)
                {

                    if (enemyArray[i, j] != null)
                    {
                        if (enemyArray[i, j].IsRegistered)
                        {
                            enemyArray[i, j].MarkForDelete = true;
                        }
                    }
                }
            }

            // After this, assign pEnemyArray before setting a move type, or the next step will
            // index a null grid.
            enemyArray = null;

            lastYIndexRocked = 0;
            lastXIndexRocked = 0;

            rockLeftToRight = true;
            rockRightToLeft = false;

            isLine = true;
            isDiagonalRight = false;
            isDiagnalLeft = false;
            isMoving = false;
            moveArrayDown = false;
            moveArrayUp = false;
            moveArrayRight = false;

            rowToMoveDown = 0;
            rowToMoveUp = 0;
            rowToMoveLeft = 0;
            rowToMoveRight = 0;

            columnToMoveDown = 0;
            columnToMoveUp = 0;
            columnToMoveLeft = 0;
            columnToMoveRight = 0;

            // Leaving NONE here keeps ProcessTick from reaching any step method while the grid is
            // null.
            enemyMoveTypesStateEnum = DIGITAL_MOVE_TYPES_ENUM.NONE;
        }

        /// <summary>
        /// Adds no interfaces of its own; it only defers to the base.
        /// </summary>
        protected override void _RegisterInterfaces(TorqueObject owner)
        {
            base._RegisterInterfaces(owner);
        }

        /// <summary>
        /// Each call moves a band of columns starting at one end of the grid, and the band grows by
        /// one column per call. In the forward phase, columns 0 through the previous
        /// lastXIndexRocked move by both sizes and lastXIndexRocked goes up by one. In the backward
        /// phase, columns move from the last index downward by the Y size only. Checks after the
        /// loops switch phases when the band reaches an end.
        /// </summary>
        void doMoveArrayDown()
        {
            // Raised for the length of the call and lowered at the end.
            isMoving = true;

            bool foundYIndex = false;
            bool foundXIndex = false;



            // Forward phase: the first column with i + 1 above lastXIndexRocked is the last one
            // moved. With 3 columns and lastXIndexRocked at 0, the first call moves column 0 and
            // sets it to 1. The second call moves columns 0 and 1 and sets it to 2.
            if (isLine && rockLeftToRight || isDiagnalLeft && rockLeftToRight)
            {
                for (int i = 0; i < enemyArray.GetLength(0); i++)
                {
                    for (int j = 0; j < enemyArray.GetLength(1); j++)
                    {
                        // Once foundXIndex is set, the remaining columns are skipped, so every
                        // moved column lies between the start and the new marker.
                        if (!foundXIndex)
                        {
                            if(enemyArray[i, j]!=null)
                                enemyArray[i, j].Position = new Vector2(enemyArray[i, j].Position.X + xMoveSize, enemyArray[i, j].Position.Y+yMoveSize);

                            if (!foundYIndex)
                            {
                                // lastYIndexRocked is raised at most once per call, at the first
                                // cell of the first moved column that passes the test.
                                if (j + 1 > lastYIndexRocked)
                                {
                                    lastYIndexRocked = j + 1;
                                    foundYIndex = true;
                                }
                            }
                        }
                    }

                    // Checked after a whole column has moved, so the column that sets the marker
                    // is itself moved.
                    if (!foundXIndex)
                    {
                        if (i + 1 > lastXIndexRocked)
                        {
                            lastXIndexRocked = i + 1;
                            foundXIndex = true;
                        }

                    }
                }
            }
            // Backward phase: walks from the last column down and stops after the first column
            // with i - 1 below lastXIndexRocked. With 3 columns and a marker of 2, column 2 moves
            // and the marker becomes 1; the next call moves columns 2 and 1 and the marker becomes
            // 0.
            if (isDiagonalRight && rockRightToLeft || isLine && rockRightToLeft)
            {
                for (int i = enemyArray.GetLength(0) - 1; i >= 0; i--)
                {
                    for (int j = enemyArray.GetLength(1) - 1; j >= 0; j--)
                    {
                        if (!foundXIndex)
                        {
                            if(enemyArray[i, j]!=null)
                                enemyArray[i, j].Position = new Vector2(enemyArray[i, j].Position.X, enemyArray[i, j].Position.Y+yMoveSize);

                            if (!foundYIndex)
                            {
                                // The row marker is lowered at most once per call, at the highest
                                // row index below it in the first moved column.
                                if (j < lastYIndexRocked)
                                {
                                    lastYIndexRocked = j;
                                    foundYIndex = true;
                                }
                            }
                        }
                    }

                    if (!foundXIndex)
                    {
                        // The marker ends one below the last moved column, so reaching 0 means
                        // column 1 was the last column moved.
                        if (i - 1 < lastXIndexRocked)
                        {
                            lastXIndexRocked = i - 1;
                            foundXIndex = true;
                        }

                    }
                }
            }

            //top left to lower right
            if (isLine && rockLeftToRight && enemyArray.GetLength(0)-1 == lastXIndexRocked)
            {
                // The grid's 3-column trace reaches here on the second call, with lastXIndexRocked
                // at 2, which equals GetLength(0) - 1; the next calls run the backward loop.
                isLine = false;
            
                isDiagnalLeft = false;
                isDiagonalRight = true;

                rockLeftToRight = false;
                rockRightToLeft = true;

            }
            else if (isDiagonalRight && rockRightToLeft && lastXIndexRocked == 0)
            {
                // The marker is pushed to the column count so the next backward pass starts again
                // from the last column.
                isLine = true;
                isDiagnalLeft = false;
                isDiagonalRight = false;
                rockLeftToRight = false;
                rockRightToLeft = true;
                lastXIndexRocked = enemyArray.GetLength(0);
            }
            else if (isLine && rockRightToLeft && lastXIndexRocked == 0)
            {
                // After the backward line phase reaches 0, rocking turns forward again in the
                // diagonal phase, starting from column 0.
                isLine = false;
                isDiagnalLeft = true;
                isDiagonalRight = false;
                rockLeftToRight = true;
                rockRightToLeft = false;
                lastXIndexRocked = 0;
            }

            //bottom left to up right
            else if (isDiagnalLeft && rockLeftToRight && enemyArray.GetLength(0)-1 == lastXIndexRocked)
            {
                // The forward diagonal phase ends back in the forward line phase with the marker
                // at 0, closing the cycle of four phases.
                isLine = true;
                isDiagnalLeft = false;
                isDiagonalRight = false;
                rockLeftToRight = true;
                rockRightToLeft = false;
                lastXIndexRocked = 0;
            }
            // Cleared on every path, including calls where no phase changes.
            isMoving = false;
        }

        /// <summary>
        /// Follows the same four-phase band logic as doMoveArrayDown; the shifts match it line for
        /// line, and the backward row marker test uses j - 1 instead of j.
        /// </summary>
        void doMoveArrayUp()
        {

            isMoving = true;

            bool foundYIndex = false;
            bool foundXIndex = false;


            // Forward phase, with the same band growth as doMoveArrayDown: 3 columns take two
            // calls to reach a marker of 2 and switch phase.
            if (isLine && rockLeftToRight || isDiagnalLeft && rockLeftToRight)
            {
                for (int i = 0; i < enemyArray.GetLength(0); i++)
                {
                    for (int j = 0; j < enemyArray.GetLength(1); j++)
                    {
                        if (!foundXIndex)
                        {
                            if(enemyArray[i, j]!=null)
                                enemyArray[i, j].Position = new Vector2(enemyArray[i, j].Position.X + xMoveSize, enemyArray[i, j].Position.Y+yMoveSize);

                            if (!foundYIndex)
                            {
                                if (j + 1 > lastYIndexRocked)
                                {
                                    lastYIndexRocked = j + 1;
                                    foundYIndex = true;
                                }
                            }
                        }
                    }

                    if (!foundXIndex)
                    {
                        if (i + 1 > lastXIndexRocked)
                        {
                            lastXIndexRocked = i + 1;
                            foundXIndex = true;
                        }

                    }
                }
            }
            // Backward phase: from the last column down, one more column per call until the marker
            // reaches 0.
            if (isDiagonalRight && rockRightToLeft || isLine && rockRightToLeft)
            {
                for (int i = enemyArray.GetLength(0) - 1; i >= 0; i--)
                {
                    for (int j = enemyArray.GetLength(1) - 1; j >= 0; j--)
                    {
                        if (!foundXIndex)
                        {
                            if(enemyArray[i, j]!=null)
                                enemyArray[i, j].Position = new Vector2(enemyArray[i, j].Position.X, enemyArray[i, j].Position.Y+yMoveSize);

                            if (!foundYIndex)
                            {
                                // With the j - 1 test, the row marker can end at -1 when the scan
                                // reaches row 0.
                                if (j-1 < lastYIndexRocked)
                                {
                                    lastYIndexRocked = j-1;
                                    foundYIndex = true;
                                }
                            }
                        }
                    }

                    if (!foundXIndex)
                    {
                        if (i - 1 < lastXIndexRocked)
                        {
                            lastXIndexRocked = i - 1;
                            foundXIndex = true;
                        }

                    }
                }
            }

            //top left to lower right
            if (isLine && rockLeftToRight && enemyArray.GetLength(0) - 1 == lastXIndexRocked)
            {
                // Same transition table as doMoveArrayDown, keyed on the first dimension and the
                // column marker.
                isLine = false;

                isDiagnalLeft = false;
                isDiagonalRight = true;

                rockLeftToRight = false;
                rockRightToLeft = true;

            }
            else if (isDiagonalRight && rockRightToLeft && lastXIndexRocked == 0)
            {
                isLine = true;
                isDiagnalLeft = false;
                isDiagonalRight = false;
                rockLeftToRight = false;
                rockRightToLeft = true;
                lastXIndexRocked = enemyArray.GetLength(0);
            }
            else if (isLine && rockRightToLeft && lastXIndexRocked == 0)
            {
                isLine = false;
                isDiagnalLeft = true;
                isDiagonalRight = false;
                rockLeftToRight = true;
                rockRightToLeft = false;
                lastXIndexRocked = 0;
            }

            //bottom left to up right
            else if (isDiagnalLeft && rockLeftToRight && enemyArray.GetLength(0) - 1 == lastXIndexRocked)
            {
                isLine = true;
                isDiagnalLeft = false;
                isDiagonalRight = false;
                rockLeftToRight = true;
                rockRightToLeft = false;
                lastXIndexRocked = 0;
            }
            isMoving = false;
        }

        /// <summary>
        /// Rocking over the second dimension instead of the first. Each call shifts a growing band
        /// of rows by xMoveSize, and phase changes are keyed on lastYIndexRocked against
        /// GetLength(1), not GetLength(1) - 1.
        /// </summary>
        void doMoveArrayRight()
        {
            isMoving = true;

            bool foundYIndex = false;
            bool foundXIndex = false;


            // Forward phase: rows 0 through the previous lastYIndexRocked move right, and the
            // marker then goes up by one. With 2 rows, the first call moves row 0 and sets 1, and
            // the second moves rows 0 and 1 and sets 2, which equals GetLength(1) and switches
            // phase.
            if (isLine && rockLeftToRight || isDiagnalLeft && rockLeftToRight)
            {
                //move right
                for (int i = 0; i < enemyArray.GetLength(1); i++)
                {
                    // The inner index runs over the first dimension, so cells are read as
                    // enemyArray[j, i] with i as the row.
                    for (int j = 0; j < enemyArray.GetLength(0); j++)
                    {
                        // Rows after the one that set foundYIndex are skipped for the rest of the
                        // call.
                        if (!foundYIndex)
                        {
                            if(enemyArray[j, i]!=null)
                                enemyArray[j, i].Position = new Vector2(enemyArray[j, i].Position.X + xMoveSize, enemyArray[j, i].Position.Y);

                            if (!foundXIndex)
                            {
                                if (j + 1 > lastXIndexRocked)
                                {
                                    lastXIndexRocked = j + 1;
                                    foundXIndex = true;
                                }
                            }
                        }
                    }

                    if (!foundYIndex)
                    {
                        if (i + 1 > lastYIndexRocked)
                        {
                            lastYIndexRocked = i + 1;
                            foundYIndex = true;
                        }

                    }
                }
            }
            // Backward phase: starts at the last row, and both phases shift by +xMoveSize.
            if (isDiagonalRight && rockRightToLeft || isLine && rockRightToLeft)
            {
                //move right
                for (int i = enemyArray.GetLength(1) - 1; i >= 0; i--)
                {
                    for (int j = enemyArray.GetLength(0) - 1; j >= 0; j--)
                    {
                        if (!foundYIndex)
                        {
                            if(enemyArray[j, i]!=null)
                                enemyArray[j, i].Position = new Vector2(enemyArray[j, i].Position.X + xMoveSize, enemyArray[j, i].Position.Y);

                            if (!foundXIndex)
                            {
                                // The first-dimension marker is lowered at most once per call, in
                                // the first moved row.
                                if (j - 1 < lastXIndexRocked)
                                {
                                    lastXIndexRocked = j - 1;
                                    foundXIndex = true;
                                }
                            }
                        }
                    }

                    if (!foundYIndex)
                    {
                        // Stops at the first row index below the marker, so the marker lands on
                        // the last moved row itself, not one below it.
                        if (i < lastYIndexRocked)
                        {
                            lastYIndexRocked = i;
                            foundYIndex = true;
                        }

                    }
                }
            }

            //top left to lower right
            if (isLine && rockLeftToRight && enemyArray.GetLength(1) == lastYIndexRocked)
            {
                // Leaves the forward line phase once the band covers every row.
                isLine = false;

                isDiagnalLeft = false;
                isDiagonalRight = true;

                rockLeftToRight = false;
                rockRightToLeft = true;

            }
            else if (isDiagonalRight && rockRightToLeft && lastYIndexRocked == 0)
            {
                // The marker goes back to the row count so the next backward line pass starts from
                // the last row again.
                isLine = true;
                isDiagnalLeft = false;
                isDiagonalRight = false;
                rockLeftToRight = false;
                rockRightToLeft = true;
                lastYIndexRocked = enemyArray.GetLength(1);
            }
            else if (isLine && rockRightToLeft && lastYIndexRocked == 0)
            {
                // Turns forward again in the diagonal phase, from row 0.
                isLine = false;
                isDiagnalLeft = true;
                isDiagonalRight = false;
                rockLeftToRight = true;
                rockRightToLeft = false;
                lastYIndexRocked = 0;
            }

            //bottom left to up right
            else if (isDiagnalLeft && rockLeftToRight && enemyArray.GetLength(1) == lastYIndexRocked)
            {
                // Returns to the forward line phase with the marker at 0, completing the cycle.
                isLine = true;
                isDiagnalLeft = false;
                isDiagonalRight = false;
                rockLeftToRight = true;
                rockRightToLeft = false;
                lastYIndexRocked = 0;
            }
            isMoving = false;
        }

        #region RIGHT TO LEFT
        /// <summary>
        /// Scans the whole grid but moves only cells whose first index equals columnToMoveDown,
        /// adding yMoveSize to Y. The index then goes up by one and wraps to 0 after the last
        /// column.
        /// </summary>
        void doMoveArrayDown_ColumnByColumn_RightToLeft()
        {
            for (int i = 0; i < enemyArray.GetLength(0); i++)
            {
                for (int j = 0; j < enemyArray.GetLength(1); j++)
                {
                    // The index must start within 0 to GetLength(0) - 1. A value outside matches
                    // no column and, since only equality with the last index wraps it, never comes
                    // back into range.
                    if (i == columnToMoveDown)
                    {
                        //first slide all the bricks down
                        if (enemyArray[i, j] != null)
                            enemyArray[i, j].Position = new Vector2(enemyArray[i, j].Position.X, enemyArray[i, j].Position.Y + yMoveSize);
                    }
                }
            }
            // With 4 columns, a current index of 3 moves column 3 and then resets to 0. An index
            // of 1 moves column 1 and becomes 2.
            if (columnToMoveDown == enemyArray.GetLength(0) - 1)
            {
                //reset slide the index
                columnToMoveDown = 0;
            }
            else
            {
                columnToMoveDown += 1;
            }
        }

        /// <summary>
        /// Like the downward column step but subtracts yMoveSize, and it keeps its own index, so up
        /// and down sequences do not disturb each other.
        /// </summary>
        void doMoveArrayUp_ColumnByColumn_RightToLeft()
        {
            for (int i = 0; i < enemyArray.GetLength(0); i++)
            {
                for (int j = 0; j < enemyArray.GetLength(1); j++)
                {
                    if (i == columnToMoveUp)
                    {
                        if (enemyArray[i, j] != null)
                            enemyArray[i, j].Position = new Vector2(enemyArray[i, j].Position.X, enemyArray[i, j].Position.Y - yMoveSize);
                    }
                }
            }
            if (columnToMoveUp == enemyArray.GetLength(0) - 1)
            {
                //reset slide the index
                columnToMoveUp = 0;
            }
            else
            {
                columnToMoveUp += 1;
            }
        }

        /// <summary>
        /// Shifts the current column by +xMoveSize, then moves columnToMoveRight on with the same
        /// wrap at the last column.
        /// </summary>
        void doMoveArrayRight_ColumnByColumn_RightToLeft()
        {
            //move right
            for (int i = 0; i < enemyArray.GetLength(0); i++)
            {
                for (int j = 0; j < enemyArray.GetLength(1); j++)
                {
                    if (i == columnToMoveRight)
                    {
                        if (enemyArray[i, j] != null)
                            enemyArray[i, j].Position = new Vector2(enemyArray[i, j].Position.X + xMoveSize, enemyArray[i, j].Position.Y);
                    }
                }
            }
            if (columnToMoveRight == enemyArray.GetLength(0) - 1)
            {
                //reset slide the index
                columnToMoveRight = 0;
            }
            else
            {
                columnToMoveRight += 1;
            }
        }

        /// <summary>
        /// Shifts the current column by -xMoveSize, written as an added negative, then wraps its
        /// index the same way.
        /// </summary>
        void doMoveArrayLeft_ColumnByColumn_RightToLeft()
        {
            for (int i = 0; i < enemyArray.GetLength(0); i++)
            {
                for (int j = 0; j < enemyArray.GetLength(1); j++)
                {
                    if (i == columnToMoveLeft)
                    {
                        if (enemyArray[i, j] != null)
                            enemyArray[i, j].Position = new Vector2(enemyArray[i, j].Position.X + -xMoveSize, enemyArray[i, j].Position.Y);
                    }
                }
            }
            if (columnToMoveLeft == enemyArray.GetLength(0) - 1)
            {
                //reset slide the index
                columnToMoveLeft = 0;
            }
            else
            {
                columnToMoveLeft += 1;
            }
        }

        #endregion

        #region BOTTOM TO TOP
        /// <summary>
        /// Walks the second dimension: moves cells enemyArray[j, rowToMoveDown] by +yMoveSize, then
        /// raises the row index and wraps it to 0 after GetLength(1) - 1.
        /// </summary>
        void doMoveArrayDown_RowByRow_BottomToTop()
        {
            // The outer loop covers every row but only the matching one changes, so the cost is
            // the full grid size each step.
            for (int i = 0; i < enemyArray.GetLength(1); i++)
            {
                for (int j = 0; j < enemyArray.GetLength(0); j++)
                {
                    // A row index outside 0 to GetLength(1) - 1 moves nothing, and it is never
                    // brought back by the equality-only wrap below.
                    if (i == rowToMoveDown)
                    {
                        //first slide all the bricks down
                        if (enemyArray[j, i] != null)
                            enemyArray[j, i].Position = new Vector2(enemyArray[j, i].Position.X, enemyArray[j, i].Position.Y + yMoveSize);
                    }
                }
            }

            // With 5 rows, index 4 moves row 4 and resets to 0, so row 0 moves on the next step.
            if (rowToMoveDown == enemyArray.GetLength(1) - 1)
            {
                //reset slide the index
                rowToMoveDown = 0;
            }
            else
            {
                rowToMoveDown += 1;
            }
        }

        /// <summary>
        /// Same row walk as the downward step, subtracting yMoveSize, with its own rowToMoveUp
        /// index.
        /// </summary>
        void doMoveArrayUp_RowByRow_BottomToTop()
        {
            for (int i = 0; i < enemyArray.GetLength(1); i++)
            {
                for (int j = 0; j < enemyArray.GetLength(0); j++)
                {
                    if (i == rowToMoveUp)
                    {
                        if (enemyArray[j, i] != null)
                            enemyArray[j, i].Position = new Vector2(enemyArray[j, i].Position.X, enemyArray[j, i].Position.Y - yMoveSize);
                    }
                }
            }

            if (rowToMoveUp == enemyArray.GetLength(1) - 1)
            {
                //reset slide the index
                rowToMoveUp = 0;
            }
            else
            {
                rowToMoveUp += 1;
            }
        }

        /// <summary>
        /// Shifts the current row by +xMoveSize and wraps rowToMoveRight after the last row.
        /// </summary>
        void doMoveArrayRight_RowByRow_BottomToTop()
        {
            //move right
            for (int i = 0; i < enemyArray.GetLength(1); i++)
            {
                for (int j = 0; j < enemyArray.GetLength(0); j++)
                {
                    if (i == rowToMoveRight)
                    {
                        if (enemyArray[j, i] != null)
                            enemyArray[j, i].Position = new Vector2(enemyArray[j, i].Position.X + xMoveSize, enemyArray[j, i].Position.Y);
                    }
                }
            }

            if (rowToMoveRight == enemyArray.GetLength(1) - 1)
            {
                //reset slide the index
                rowToMoveRight = 0;
            }
            else
            {
                rowToMoveRight += 1;
            }
        }

        /// <summary>
        /// Shifts the current row by -xMoveSize and wraps rowToMoveLeft after the last row.
        /// </summary>
        void doMoveArrayLeft_RowByRow_BottomToTop()
        {
            for (int i = 0; i < enemyArray.GetLength(1); i++)
            {
                for (int j = 0; j < enemyArray.GetLength(0); j++)
                {
                    if (i == rowToMoveLeft)
                    {
                        if (enemyArray[j, i] != null)
                            enemyArray[j, i].Position = new Vector2(enemyArray[j, i].Position.X - xMoveSize, enemyArray[j, i].Position.Y);
                    }
                }
            }

            if (rowToMoveLeft == enemyArray.GetLength(1) - 1)
            {
                //reset slide the index
                rowToMoveLeft = 0;
            }
            else
            {
                rowToMoveLeft += 1;
            }
        }
        #endregion


        #region LEFT TO RIGHT
        /// <summary>
        /// The reverse column walk: moves the current column by +yMoveSize, then lowers
        /// columnToMoveDown and wraps it to the last column after 0. The loops run backward, but
        /// with one column changed the visit order has no effect.
        /// </summary>
        void doMoveArrayDown_ColumnByColumn_LeftToRight()
        {
            for (int i = enemyArray.GetLength(0) - 1; i >= 0; i--)
            {
                for (int j = enemyArray.GetLength(1) - 1; j >= 0; j--)
                {
                    if (i == columnToMoveDown)
                    {
                        //first slide all the bricks down
                        if (enemyArray[i, j] != null)
                            enemyArray[i, j].Position = new Vector2(enemyArray[i, j].Position.X, enemyArray[i, j].Position.Y + yMoveSize);
                    }
                }
            }
            // With 4 columns and the schema default of 0, the first step moves column 0 and jumps
            // to 3, then 2, 1, 0 follow.
            if (columnToMoveDown == 0)
            {
                //reset slide the index
                columnToMoveDown = enemyArray.GetLength(0) - 1;
            }
            else
            {
                columnToMoveDown -= 1;
            }
        }

        /// <summary>
        /// Reverse column walk subtracting yMoveSize, wrapping columnToMoveUp from 0 to the last
        /// column.
        /// </summary>
        void doMoveArrayUp_ColumnByColumn_LeftToRight()
        {
            for (int i = enemyArray.GetLength(0) - 1; i >= 0; i--)
            {
                for (int j = enemyArray.GetLength(1) - 1; j >= 0; j--)
                {
                    if (i == columnToMoveUp)
                    {
                        if (enemyArray[i, j] != null)
                            enemyArray[i, j].Position = new Vector2(enemyArray[i, j].Position.X, enemyArray[i, j].Position.Y - yMoveSize);
                    }
                }
            }
            if (columnToMoveUp == 0)
            {
                //reset slide the index
                columnToMoveUp = enemyArray.GetLength(0) - 1;
            }
            else
            {
                columnToMoveUp -= 1;
            }
        }

        /// <summary>
        /// Reverse column walk adding xMoveSize, with its own downward-counting index.
        /// </summary>
        void doMoveArrayRight_ColumnByColumn_LeftToRight()
        {
            //move right
            for (int i = enemyArray.GetLength(0) - 1; i >= 0; i--)
            {
                for (int j = enemyArray.GetLength(1) - 1; j >= 0; j--)
                {
                    if (i == columnToMoveRight)
                    {
                        if (enemyArray[i, j] != null)
                            enemyArray[i, j].Position = new Vector2(enemyArray[i, j].Position.X + xMoveSize, enemyArray[i, j].Position.Y);
                    }
                }
            }
            if (columnToMoveRight == 0)
            {
                //reset slide the index
                columnToMoveRight = enemyArray.GetLength(0) - 1;
            }
            else
            {
                columnToMoveRight -= 1;
            }
        }

        /// <summary>
        /// Reverse column walk subtracting xMoveSize, wrapping columnToMoveLeft from 0 to the last
        /// column.
        /// </summary>
        void doMoveArrayLeft_ColumnByColumn_LeftToRight()
        {
            for (int i = enemyArray.GetLength(0) - 1; i >= 0; i--)
            {
                for (int j = enemyArray.GetLength(1) - 1; j >= 0; j--)
                {
                    if (i == columnToMoveLeft)
                    {
                        if (enemyArray[i, j] != null)
                            enemyArray[i, j].Position = new Vector2(enemyArray[i, j].Position.X - xMoveSize, enemyArray[i, j].Position.Y);
                    }
                }
            }
            if (columnToMoveLeft == 0)
            {
                //reset slide the index
                columnToMoveLeft = enemyArray.GetLength(0) - 1;
            }
            else
            {
                columnToMoveLeft -= 1;
            }
        }
        #endregion

        #region TOP TO BOTTOM
        /// <summary>
        /// The reverse row walk: moves cells enemyArray[j, rowToMoveDown] by +yMoveSize, then
        /// lowers the row index and wraps it to GetLength(1) - 1 after 0.
        /// </summary>
        void doMoveArrayDown_RowByRow_TopToBottom()
        {
            for (int i = enemyArray.GetLength(1) - 1; i >= 0; i--)
            {
                for (int j = enemyArray.GetLength(0) - 1; j >= 0; j--)
                {
                    if (i == rowToMoveDown)
                    {
                        //first slide all the bricks down
                        if (enemyArray[j, i] != null)
                            enemyArray[j, i].Position = new Vector2(enemyArray[j, i].Position.X, enemyArray[j, i].Position.Y + yMoveSize);
                    }
                }
            }

            // With 3 rows and a start of 2, steps move rows 2, 1 and 0 in turn, then jump back to
            // 2.
            if (rowToMoveDown == 0)
            {
                //reset slide the index
                rowToMoveDown = enemyArray.GetLength(1) - 1;
            }
            else
            {
                rowToMoveDown -= 1;
            }
        }

        /// <summary>
        /// Reverse row walk subtracting yMoveSize, with its own rowToMoveUp index counting down.
        /// </summary>
        void doMoveArrayUp_RowByRow_TopToBottom()
        {
            for (int i = enemyArray.GetLength(1) - 1; i >= 0; i--)
            {
                for (int j = enemyArray.GetLength(0) - 1; j >= 0; j--)
                {
                    if (i == rowToMoveUp)
                    {
                        if (enemyArray[j, i] != null)
                            enemyArray[j, i].Position = new Vector2(enemyArray[j, i].Position.X, enemyArray[j, i].Position.Y - yMoveSize);
                    }
                }
            }

            if (rowToMoveUp == 0)
            {
                //reset slide the index
                rowToMoveUp = enemyArray.GetLength(1) - 1;
            }
            else
            {
                rowToMoveUp -= 1;
            }
        }

        /// <summary>
        /// Reverse row walk adding xMoveSize, wrapping rowToMoveRight from 0 to the last row.
        /// </summary>
        void doMoveArrayRight_RowByRow_TopToBottom()
        {
            //move right
            for (int i = enemyArray.GetLength(1) - 1; i >= 0; i--)
            {
                for (int j = enemyArray.GetLength(0) - 1; j >= 0; j--)
                {
                    if (i == rowToMoveRight)
                    {
                        if (enemyArray[j, i] != null)
                            enemyArray[j, i].Position = new Vector2(enemyArray[j, i].Position.X + xMoveSize, enemyArray[j, i].Position.Y);
                    }
                }
            }

            if (rowToMoveRight == 0)
            {
                //reset slide the index
                rowToMoveRight = enemyArray.GetLength(1) - 1;
            }
            else
            {
                rowToMoveRight -= 1;
            }
        }

        /// <summary>
        /// Reverse row walk subtracting xMoveSize, wrapping rowToMoveLeft from 0 to the last row.
        /// </summary>
        void doMoveArrayLeft_RowByRow_TopToBottom()
        {
            for (int i = enemyArray.GetLength(1) - 1; i >= 0; i--)
            {
                for (int j = enemyArray.GetLength(0) - 1; j >= 0; j--)
                {
                    if (i == rowToMoveLeft)
                    {
                        if (enemyArray[j, i] != null)
                            enemyArray[j, i].Position = new Vector2(enemyArray[j, i].Position.X - xMoveSize, enemyArray[j, i].Position.Y);
                    }
                }
            }

            if (rowToMoveLeft == 0)
            {
                //reset slide the index
                rowToMoveLeft = enemyArray.GetLength(1) - 1;
            }
            else
            {
                rowToMoveLeft -= 1;
            }
        }
        #endregion
    }
}
