/*
 * Drives a group of scene objects as a swarm around the object that owns this component. The bee
 * array is supplied through pSwarmArray before registration, or swapped later with doLoadNewSwarm.
 * Registration scatters the bees over the owner's area, gives each bee two random neighbour
 * indexes and can hook the component into the tick list. On each tick while active, ProcessTick
 * plays the shared swarm cue, then doUpdteSwarmPostion drops bees that are unregistered or are the
 * player, refines every bee's two neighbours toward closer ones, and in processfly nudges each
 * bee's velocity: toward far neighbours, away from near ones and back toward the owner, capped per
 * axis at pMaxSpeed. Unregistering deactivates the swarm and hands each registered bee either to
 * deletion or to LevelManagerComponent.DoApplyManualDamage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using GarageGames.Torque.Core;
using GarageGames.Torque.Sim;
using GarageGames.Torque.T2D;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using System.Xml.Serialization;
namespace StarterGame2D
{
    /// <summary>
    /// Implements ITickObject so ProcessList can call ProcessTick. InterpolateTick does nothing,
    /// because all movement comes from velocities written to the bees' Physics during ProcessTick.
    /// </summary>
    [TorqueXmlSchemaType]
    public class AI_SwarmingBehaviorComponent : TorqueComponent, ITickObject
    {
        /// <summary>
        /// The enemy that has this component
        /// </summary>
        public T2DSceneObject SceneObject
        {
            get
            {
                return Owner as T2DSceneObject;
            }

        } // SceneObject

        /// <summary>
        /// Random for assigning random points
        /// </summary>
        private Random nrand; 
        /// <summary>
        /// Compared against the squared distance that dist returns, so the default 25 makes bees
        /// push apart when they are closer than 5 units, not 25.
        /// </summary>
        private int reverseDirectionDistance = 25;
        /// <summary>
        /// Velocity change per axis, per neighbour, per tick. With two live neighbours a bee's
        /// velocity on one axis can move by up to twice this in one tick, which is 20 with the
        /// default 10.
        /// </summary>
        private int acceleration = 10;
        /// <summary>
        /// Velocity change per axis per tick. It is applied only when a bee strays past
        /// maxDistToStrayFromSwarmCenter from the owner on that axis.
        /// </summary>
        private int accelerationToCenterOfSwarm = 15;
        /// <summary>
        /// Copy of beesArray.Length, taken in _OnRegister and doLoadNewSwarm. The update loops use
        /// it as their bound, so assigning pSwarmArray alone does not change how many slots they
        /// visit.
        /// </summary>
        private int numberOfFlies ;
        /// <summary>
        /// Per-axis cap on bee velocity, so with the default 50 the diagonal speed can reach about
        /// 70.7.
        /// </summary>
        private int maxSpeed = 50;
        /// <summary>
        /// Reset to the owner's position at the start of every ProcessTick. Only the Y pull reads
        /// it; the X pull reads SceneObject.Position, which holds the same value during a tick.
        /// </summary>
        private Vector2 centerOfSwarmMass = new Vector2(0, 0);
        /// <summary>
        /// A per-axis distance, not a Euclidean one: with the default 25, a bee at offset (20, 30)
        /// from the owner is pulled back on Y only.
        /// </summary>
        private float maxDistToStrayFromSwarmCenter = 25;
        /// <summary>
        /// The neighbour table stores indexes into this array. Entries are set to null when a bee
        /// is unregistered or is the player; the array is never resized in place.
        /// </summary>
        private T2DSceneObject[] beesArray;
        /// <summary>
        /// Two neighbour slots per bee, each an index into beesArray. The candidate swap in
        /// doUpdateNeighbours avoids putting one candidate in both columns, but random picks can
        /// still repeat an index or point at a null slot.
        /// </summary>
        private int[,] beesNeighboursArray;

        /// <summary>
        /// When true, _OnRegister adds the tick callback itself. When false, nothing ticks this
        /// component until doRegisterForTickCallBack is called.
        /// </summary>
        private bool autoRegisterForTickCallBack;

        private bool isActive;

        private string onSwarmCueSoundEffectName = "NONE";
        /// <summary>
        /// Static, so every swarm component shares one cue. A new cue starts only after the shared
        /// one stops, so several swarms do not stack the sound.
        /// </summary>
        private static Cue onSwarmCue = null;



        /// <summary>
        /// locks the swarm to 1 class chunk at a time
        /// </summary>
        private bool locked = false;

        /// <summary>
        /// The particles system that represent the swarm
        /// </summary>
        [XmlIgnoreAttribute]
        public T2DSceneObject[] pSwarmArray
        {
            // Must be assigned before registration, because _OnRegister reads beesArray.Length
            // without a null check. Marked XmlIgnore, so it is supplied from code rather than from
            // level XML.
            get { return beesArray; }

            set { beesArray = value;   }
        }


        /// <summary>
        /// Exposer for locked
        /// </summary>
        public bool isLocked
        {
            // True only while doUpdteSwarmPostion is working on a single bee. It is cleared after
            // each bee, so it reads false between per-bee steps.
            get
            {
                return locked;
            }
        }

        /// <summary>
        /// Checked at the top of ProcessTick. _OnUnregister and doLoadNewSwarm also switch it off
        /// and on around changes to the bee array.
        /// </summary>
        [TorqueXmlSchemaType(DefaultValue = "1")]
        public bool pIsActive
        {
            get { return isActive;  }
            set { isActive = value; }
        }

        [TorqueXmlSchemaType(DefaultValue = "1")]
        public bool pAutoRegisterForTickCallBack
        {
            get { return autoRegisterForTickCallBack;  }

            set {  autoRegisterForTickCallBack = value; }
        }

        [TorqueXmlSchemaType(DefaultValue = "25")]
        public int pReverseDirectionDistance 
        { 
            get { return reverseDirectionDistance;  }
            set {  reverseDirectionDistance = value;  }
        }

        [TorqueXmlSchemaType(DefaultValue = "10")]
        public int pAcceleration
        { 
            get { return acceleration;  }
            set {  acceleration = value; }
        }

        [TorqueXmlSchemaType(DefaultValue = "15")]
        public int pAccelerationToCenterOfSwarm 
        { 
            get { return accelerationToCenterOfSwarm; }
            set { accelerationToCenterOfSwarm = value; }
        }
       
        [TorqueXmlSchemaType(DefaultValue = "50")]
        public int pMaxSpeed 
        { 
            get { return maxSpeed; }
            set { maxSpeed = value; }
        }

        [TorqueXmlSchemaType(DefaultValue = "25")]
        public float pMaxDistToStrayFromCenter
        {
            get { return maxDistToStrayFromSwarmCenter; }
            set { maxDistToStrayFromSwarmCenter = value; }
        }

        /// <summary>
        /// Copied by CopyTo along with the other tuning values, and looked up by name in the sound
        /// bank on every active tick.
        /// </summary>
        [TorqueXmlSchemaType(DefaultValue = "NONE")]
        public string pOnSwarmCueSoundEffectName 
        {
            get { return onSwarmCueSoundEffectName; }
            set {  onSwarmCueSoundEffectName = value; } 
        }


        /// <summary>
        /// The order matters: the centre is refreshed before movement, so processfly pulls the bees
        /// toward where the owner is on this tick.
        /// </summary>
        public virtual void ProcessTick(GarageGames.Torque.Sim.Move move, float dt)
        {
            if (!isActive)
                return; // don't process if inactive

            // set center of swarm mass to this enemyObject
            centerOfSwarmMass = SceneObject.Position;

            doPlaySwarmSoundEffect();

            doUpdteSwarmPostion();
        } // ProcessTick

        /// <summary>
        /// For components with pAutoRegisterForTickCallBack off. It adds the callback and sets
        /// isActive, so the first tick after this call processes the swarm.
        /// </summary>
        public void doRegisterForTickCallBack()
        {
            ProcessList.Instance.AddTickCallback(Owner, this, 1.0f);
            isActive = true; // mark as available
        }

        public virtual void InterpolateTick(float k)
        {

        } // InterpolateTick

        public override void CopyTo(TorqueComponent obj)
        {
            base.CopyTo(obj);
            // Only tuning values are copied; the bee array and pIsActive are not, so a clone
            // needs pSwarmArray before it registers.
            AI_SwarmingBehaviorComponent swarmComp = obj as AI_SwarmingBehaviorComponent;
            swarmComp.pAcceleration = acceleration;
            swarmComp.pAccelerationToCenterOfSwarm = accelerationToCenterOfSwarm;
            swarmComp.pAutoRegisterForTickCallBack = autoRegisterForTickCallBack;
            swarmComp.pMaxSpeed = maxSpeed;
            swarmComp.pReverseDirectionDistance = reverseDirectionDistance;
            swarmComp.pMaxDistToStrayFromCenter = maxDistToStrayFromSwarmCenter;
            swarmComp.pOnSwarmCueSoundEffectName = onSwarmCueSoundEffectName;
        } // CopyTo

        /// <summary>
        /// Precondition: pSwarmArray has been set; a null array throws at the first
        /// beesArray.Length.
        /// </summary>
        protected override bool _OnRegister(TorqueObject owner)
        {
            if (!base._OnRegister(owner) || !(owner is T2DSceneObject))
                return false;

            // initialize the neigbour array
            beesNeighboursArray = new int[beesArray.Length, 2];
            // The neighbour table and numberOfFlies must both be sized before randemize, which
            // fills rows 0 to numberOfFlies - 1.
            numberOfFlies = beesArray.Length;
            nrand = new Random();
            randemize();

            int newXpos = 0;
            int newYpos = 0;

            for (int i = 0; i < beesArray.Length; i++) 
            {
                // Null slots are skipped, and a bee that is the current active player is left
                // where it is.
                if (beesArray[i] != null && !(beesArray[i].Equals(Game.GameState.pActivePlayer) ))
                {
                    // start the n-th bee at a ranom location in the playingfield
                    newXpos = nrand.Next((int)SceneObject.Position.X, (int)(SceneObject.Position.X + SceneObject.Size.X) );
                    // Random.Next excludes its upper bound and throws if that bound is below the
                    // lower one, so the owner's Size must not be negative. For Position.X -10 and
                    // Size.X 20, the X start is an integer from -10 to 9.
                    newYpos = nrand.Next((int)SceneObject.Position.Y, (int)(SceneObject.Position.Y + SceneObject.Size.Y));
                    
                    beesArray[i].Position = new Vector2(newXpos, newYpos);

                    // A bee that is still registered from an earlier use is only made visible
                    // again, not registered a second time.
                    if (!beesArray[i].IsRegistered)
                    {
                        TorqueObjectDatabase.Instance.Register(beesArray[i]);
                    }
                    else
                    {
                        beesArray[i].Visible = true;
                    }
                    
                }
            }
           
            // The tick callback is added only here and in doRegisterForTickCallBack.
            if (autoRegisterForTickCallBack)
            {
                ProcessList.Instance.AddTickCallback(Owner, this, 1.0f);
                isActive = true; // mark as active
            }

            // set to unlocked state
            locked = false;

           
            return true;
        } // _OnRegister

        protected override void _OnUnregister()
        {
           // Cleared first, so ProcessTick returns early from here on while the bees are taken
           // down.
           isActive = false;
            for (int i = 0; i < beesArray.Length; i++)
            {
                if (beesArray[i] != null)
                {
                    if (beesArray[i].IsRegistered)
                    {
                        // Bees outside the square from -100 to 100 on both axes are marked for
                        // deletion; bees inside it are passed to
                        // LevelManagerComponent.DoApplyManualDamage.
                        if (beesArray[i].Position.X < -100 || beesArray[i].Position.X > 100 || beesArray[i].Position.Y < -100 || beesArray[i].Position.Y > 100)
                        {
                            beesArray[i].MarkForDelete = true;
                        }
                        else
                        {
                            LevelManagerComponent.DoApplyManualDamage(beesArray[i], false);
                        }
                       
                    }
                }
            }
            // The table is dropped, and a later _OnRegister or doLoadNewSwarm rebuilds it. Entries
            // no longer registered are then nulled, while registered ones stay in the array.
            beesNeighboursArray = null;
            for (int i = 0; i < beesArray.Length; ++i)
            {
                if (beesArray[i] != null)
                {
                    if (!beesArray[i].IsRegistered)
                    {
                        beesArray[i] = null;
                    }
                }
            }

            base._OnUnregister();
        }
        /// <summary>
        /// Swaps in a new bee array at runtime. Old bees that are still registered are marked for
        /// deletion, the neighbour table is rebuilt for the new length, and every new bee starts at
        /// the owner's position. It sets isActive but adds no tick callback, so the component must
        /// already be ticking. newSwarmArray must not be null.
        /// </summary>
        public void doLoadNewSwarm( T2DSceneObject[] newSwarmArray )
        {
            // Turned off for the swap and back on at the end, so ProcessTick never runs against a
            // half-replaced array.
            isActive = false;
            for (int i = 0; i < beesArray.Length; i++)
            {
                if (beesArray[i] != null)
                {
                    if (beesArray[i].IsRegistered)
                    {
                        beesArray[i].MarkForDelete = true;
                    }
                }
            }
            beesNeighboursArray = null;
            for (int i = 0; i < beesArray.Length; ++i)
            {
                if (beesArray[i] != null)
                {
                    if (!beesArray[i].IsRegistered)
                    {
                        beesArray[i] = null;
                    }
                }
            }
            beesArray = null;
            
            // replace with new swarm array
            beesArray = newSwarmArray;


            // intialized new swarm
             // initialize the neigbour array
            beesNeighboursArray = new int[beesArray.Length, 2];
            numberOfFlies = beesArray.Length;
            nrand = new Random();
            randemize();

            for (int i = 0; i < beesArray.Length; i++)
            {
                if (beesArray[i] != null)
                {
                    // Unlike _OnRegister, this does not exclude the active player;
                    // doUpdteSwarmPostion later nulls any bee whose ObjectTypeComponent names it
                    // objPlayer.
                    beesArray[i].Position = SceneObject.Position;
                    if (!beesArray[i].IsRegistered)
                    {
                        TorqueObjectDatabase.Instance.Register(beesArray[i]);
                    }
                    else
                    {
                        beesArray[i].Visible = true;
                    }

                }
            }
            isActive = true;
        }

        protected override void _RegisterInterfaces(TorqueObject owner)
        {
            base._RegisterInterfaces(owner);
        }

        /// <summary>
        /// Handles all the movement logic
        /// </summary>
        private void doUpdteSwarmPostion()
        {
            // First pass: drop bees that have left the object database or are tagged objPlayer, so
            // the later passes never move them.
            for (int i = 0; i < numberOfFlies; i++)
            {                
                // remove the player from the swarm array
                if (beesArray[i] != null)
                {
                    if (!beesArray[i].IsRegistered || 
                        ( beesArray[i].Components.FindComponent<ObjectTypeComponent>() != null &&
                         beesArray[i].Components.FindComponent<ObjectTypeComponent>().pObjectInstanceName == "objPlayer" )
                        )
                    {
                        beesArray[i] = null;
                    }
                }
              
            }

           
            // Second pass: neighbours are refined for every remaining bee before the third pass
            // changes any velocity.
            for (int i = 0; i < numberOfFlies; i++)
            {
                locked = true;
                if (beesArray[i] != null)
                {
                    doUpdateNeighbours(i);
                }
                locked = false;
            }

            // Third pass: only bees that are still live are moved, and a bee marked for deletion
            // since the first pass is skipped.
            for (int i = 0; i < numberOfFlies; i++)
            {
                locked = true;
                if( beesArray[i] != null && !beesArray[i].MarkForDelete && beesArray[i].IsRegistered)
                {
                    processfly(i);
                }
               
                locked = false;
            }
            
        }
        
        /// <summary>
        /// Objects start off pointing at a random object
        /// </summary>
        private void randemize()
        {
            // Runs over numberOfFlies rows, which equals beesArray.Length at both call sites.
            for (int i = 0; i < numberOfFlies; i++)
            {
                // The upper bound is excluded, so any bee up to the last can be picked.
                beesNeighboursArray[i, 0] = nrand.Next(0, beesArray.Length);
                beesNeighboursArray[i, 1] = nrand.Next(0, beesArray.Length);
                
            }
        }

        /// <summary>
        /// Finds the distances between bee bee1 and bee bee2
        /// </summary>
        /// <param name="bee1">The number of the bee1 (eg beesArray[bee1])</param>
        /// <param name="bee2">The number of the bee2 (eg beesArray[bee2])</param>
        /// <returns> distance squared to reduce calculation time </returns>
        private float dist(int bee1, int bee2)
        {
            float deltaX = 0;
            float deltaY = 0;
            float distanceSquared = float.MaxValue;
      
            // If either bee is missing or leaving, the squared distance comes back as the largest
            // float, so it never counts as the nearest neighbour.
            if (beesArray[bee1] != null && beesArray[bee1].IsRegistered && !beesArray[bee1].MarkForDelete
                && beesArray[bee2]!= null && beesArray[bee2].IsRegistered && !beesArray[bee2].MarkForDelete)
            {
                deltaX = (beesArray[bee1].Position.X - beesArray[bee2].Position.X);
                deltaY = (beesArray[bee1].Position.Y - beesArray[bee2].Position.Y);
                distanceSquared = (deltaX * deltaX) + (deltaY * deltaY);
            }
    
            return distanceSquared;
        }

        /// <summary>
        /// After the neighbour list is initialized
        /// run to find a close neighbour
        /// </summary>
        /// <param name="beeNumber"></param>
        private void doUpdateNeighbours(int beeNumber)
        {
            // for each of the neigbours
            for (int i = 0; i < 2; i++)
            {
                // keep track of the new neigbours
                int neighbourNumber = beesNeighboursArray[beeNumber, i];
                

                // if neigbours is null then pick a new one
                if ( beesArray[neighbourNumber] == null)
                {
                    // When the stored neighbour slot is empty, the first non-null bee takes its
                    // place. That bee can be the bee itself, which the final check below rerolls.
                    // If every slot is null, the index is left unchanged.
                    for (int n = 0; n < beesArray.Length; n++)
                    {
                        if (beesArray[n] != null)
                        {
                            beesNeighboursArray[beeNumber, i] = n;
                            neighbourNumber = n;
                            break;
                        }
                    }
                }

                // test the neigbour for the neigbour
                for (int j = 0; j < 2; j++)
                {
                    
                    // A neighbour's neighbour replaces slot 0 when it is closer than slot 0's bee
                    // and is not already in slot 1; the same test then runs for slot 1. Example:
                    // bee 3 holds {7, 9} and bee 7 holds {2, 3}. If bee 2 is nearer to bee 3 than
                    // bee 7 is, slot 0 becomes 2, and slot 1 cannot also take 2 because 2 now
                    // matches slot 0.
                    if (dist(beesNeighboursArray[neighbourNumber, j], beeNumber) < dist(beesNeighboursArray[beeNumber, 0], beeNumber) &&
                        beesNeighboursArray[neighbourNumber, j] != beesNeighboursArray[beeNumber, 1])
                    {
                        beesNeighboursArray[beeNumber, 0] = beesNeighboursArray[neighbourNumber, j];
                    }
                    if (dist(beesNeighboursArray[neighbourNumber, j], beeNumber) < dist(beesNeighboursArray[beeNumber, 1], beeNumber) &&
                        beesNeighboursArray[neighbourNumber, j] != beesNeighboursArray[beeNumber, 0])
                    {
                        beesNeighboursArray[beeNumber, 1] = beesNeighboursArray[neighbourNumber, j];
                    }
                }
            }

            // check to stop it form attacking yourself or a bee that doesn't exist
            for (int i = 0; i < 2; i++)
            {
                // The bee itself scores distance 0 in the test above, so it can win a slot. This
                // check replaces a self or empty pick with a random index, which may itself be
                // empty and is then handled on a later tick.
                if ( beesNeighboursArray[beeNumber, i] == beeNumber || (beesArray[beesNeighboursArray[beeNumber, i]] == null) )
                {
                    beesNeighboursArray[beeNumber, i] = nrand.Next(0, numberOfFlies);
                }
            }
        }

        /// <summary>
        /// Move n-th particle to it's neighbours
        /// </summary>
        /// <param name="beeNumber"></param>
        private void processfly(int beeNumber)
        {
            // reverseXY sets the sign of the acceleration: +1 steers toward the neighbour, and -1
            // steers away when the squared distance is under reverseDirectionDistance.
            int reverseXY = 1;

            if (beesArray[beesNeighboursArray[beeNumber, 0]] != null && beesArray[beesNeighboursArray[beeNumber, 0]].IsRegistered
                && !beesArray[beesNeighboursArray[beeNumber, 0]].MarkForDelete)
            {
                // Example with the defaults: a bee at (0, 0) with a neighbour at (3, 0) gives
                // squared distance 9, below 25, so VelocityX drops by 10. A neighbour at (10, 0)
                // gives 100, so VelocityX rises by 10.
                if (dist(beeNumber, beesNeighboursArray[beeNumber, 0]) < reverseDirectionDistance)
                {
                    reverseXY = -1;
                }
                // When the two coordinates are equal the else branch runs, so the velocity on that
                // axis still changes by acceleration.
                if (beesArray[beeNumber].Position.X < beesArray[beesNeighboursArray[beeNumber, 0]].Position.X)
                {
                    if (beesArray[beeNumber] != null && beesArray[beeNumber].Physics != null)
                    { beesArray[beeNumber].Physics.VelocityX += (acceleration * reverseXY); }

                }
                else
                {
                    if (beesArray[beeNumber] != null && beesArray[beeNumber].Physics != null)
                    { beesArray[beeNumber].Physics.VelocityX -= (acceleration * reverseXY); }
                }
                if (beesArray[beeNumber].Position.Y < beesArray[beesNeighboursArray[beeNumber, 0]].Position.Y)
                {
                    if (beesArray[beeNumber] != null && beesArray[beeNumber].Physics != null)
                    { beesArray[beeNumber].Physics.VelocityY += (acceleration * reverseXY); }
                }
                else
                {
                    if (beesArray[beeNumber] != null && beesArray[beeNumber].Physics != null)
                    { beesArray[beeNumber].Physics.VelocityY -= (acceleration * reverseXY); }
                }
            }
            // The second neighbour is handled the same way with its own reverse decision, and its
            // effect adds to the first neighbour's.
            reverseXY = 1;
            if (beesArray[beesNeighboursArray[beeNumber, 1]] != null && beesArray[beesNeighboursArray[beeNumber, 1]].IsRegistered
                && !beesArray[beesNeighboursArray[beeNumber, 1]].MarkForDelete)
            {
                if (dist(beeNumber, beesNeighboursArray[beeNumber, 1]) < reverseDirectionDistance)
                {
                    reverseXY = -1;
                }
                if (beesArray[beeNumber].Position.X < beesArray[beesNeighboursArray[beeNumber, 1]].Position.X)
                {
                    if (beesArray[beeNumber] != null && beesArray[beeNumber].Physics != null)
                    { beesArray[beeNumber].Physics.VelocityX += (acceleration * reverseXY); }
                }
                else
                {
                    if (beesArray[beeNumber] != null && beesArray[beeNumber].Physics != null)
                    { beesArray[beeNumber].Physics.VelocityX -= (acceleration * reverseXY); }
                }
                if (beesArray[beeNumber].Position.Y < beesArray[beesNeighboursArray[beeNumber, 1]].Position.Y)
                {
                    if (beesArray[beeNumber] != null && beesArray[beeNumber].Physics != null)
                    { beesArray[beeNumber].Physics.VelocityY += (acceleration * reverseXY); }
                }
                else
                {
                    if (beesArray[beeNumber] != null && beesArray[beeNumber].Physics != null)
                    { beesArray[beeNumber].Physics.VelocityY -= (acceleration * reverseXY); }
                }
            }

            // new force to keep every thing more together
            if (beesArray[beeNumber] != null && beesArray[beeNumber].IsRegistered
                && !beesArray[beeNumber].MarkForDelete)
            {
                // The X pull reads SceneObject.Position.X, which equals centerOfSwarmMass.X during
                // a tick because ProcessTick sets the centre before calling here.
                if (Math.Abs(beesArray[beeNumber].Position.X - SceneObject.Position.X) > maxDistToStrayFromSwarmCenter)
                {
                    // the X coords are out of bounds relitive to  centerOfSwarmMass
                    if (beesArray[beeNumber].Position.X > SceneObject.Position.X)
                    {
                        if (beesArray[beeNumber] != null && beesArray[beeNumber].Physics != null)
                            beesArray[beeNumber].Physics.VelocityX -= accelerationToCenterOfSwarm;
                    }
                    else
                    {
                        if (beesArray[beeNumber] != null && beesArray[beeNumber].Physics != null)
                            beesArray[beeNumber].Physics.VelocityX += accelerationToCenterOfSwarm;
                    }

                }

                // Clamping runs after both pulls, so no mix of neighbour and centre accelerations
                // leaves an axis above maxSpeed. With the default 50, a VelocityX of 63 becomes
                // 50.
                if (beesArray[beeNumber] != null && beesArray[beeNumber].IsRegistered
                && !beesArray[beeNumber].MarkForDelete)
                {
                    // the Y coords are out of bounds relitive to  centerOfSwarmMass
                    if (Math.Abs(beesArray[beeNumber].Position.Y - centerOfSwarmMass.Y) > maxDistToStrayFromSwarmCenter)
                    {
                        if (beesArray[beeNumber].Position.Y > centerOfSwarmMass.Y)
                        {
                            if (beesArray[beeNumber] != null && beesArray[beeNumber].Physics != null)
                                beesArray[beeNumber].Physics.VelocityY -= accelerationToCenterOfSwarm;
                        }
                        else
                        {
                            if (beesArray[beeNumber] != null && beesArray[beeNumber].Physics != null)
                                beesArray[beeNumber].Physics.VelocityY += accelerationToCenterOfSwarm;
                        }
                    }

                    // check to make sure no one is out of its bounds
                    if (beesArray[beeNumber] != null && beesArray[beeNumber].Physics != null && beesArray[beeNumber].Physics.VelocityX > maxSpeed)
                    { beesArray[beeNumber].Physics.VelocityX = maxSpeed; }
                    if (beesArray[beeNumber] != null && beesArray[beeNumber].Physics != null && beesArray[beeNumber].Physics.VelocityX < -maxSpeed)
                    { beesArray[beeNumber].Physics.VelocityX = -maxSpeed; }
                    if (beesArray[beeNumber] != null && beesArray[beeNumber].Physics != null && beesArray[beeNumber].Physics.VelocityY > maxSpeed)
                    { beesArray[beeNumber].Physics.VelocityY = maxSpeed; }
                    if (beesArray[beeNumber] != null && beesArray[beeNumber].Physics != null && beesArray[beeNumber].Physics.VelocityY < -maxSpeed)
                    { beesArray[beeNumber].Physics.VelocityY = -maxSpeed; }
                    if (beesArray[beeNumber] != null)
                    {
                        if (beesArray[beeNumber].Physics != null)
                        {
                            // The bee is turned to face its new velocity.
                            beesArray[beeNumber].Rotation = T2DVectorUtil.AngleFromVector(beesArray[beeNumber].Physics.Velocity);
                        }
                    }
                }
            }
           
        } // processfly

        /// <summary>
        /// Plays swarm sound effects
        /// </summary>
        private void doPlaySwarmSoundEffect()
        {
            // The string NONE, also the field's starting value, turns the sound off.
            if (onSwarmCueSoundEffectName != "NONE")
            {
                // Both null checks must pass before anything plays, so a missing sound bank keeps
                // the swarm silent.
                if (SoundEffectSoundController.SoundEffectsSoundBank != null &&
                    SoundEffectSoundController.SoundEffectsSoundBank.GetCue(onSwarmCueSoundEffectName) != null)
                {
                    if (onSwarmCue == null || !onSwarmCue.IsPlaying)
                    {
                        // GetCue is called again so that onSwarmCue holds a fresh cue instance,
                        // which is then played.
                        onSwarmCue = SoundEffectSoundController.SoundEffectsSoundBank.GetCue(onSwarmCueSoundEffectName);
                        onSwarmCue.Play();
                    }
                }
            }

        } // doPlaySwarmSoundEffect
    } // AI_SwarmingBehaviorComponent
} // namespace StarterGame2D
