/*
 * Swaps an animated object's collision shapes to match its current animation frame. On
 * registration it builds a table indexed by frame and polygon by cloning template scene objects
 * found by name in the object database and taking the first collision image of each, then installs
 * the frame 0 images on the owner. The static DoFrameChange, exposed as a delegate through
 * pDoFrameChange, clears the owner's collision images and installs the row for the given frame.
 * pPolysPerFrame and pAnimationFrameCount must be set before registration, because they size the
 * table.
 */
using System;
using System.Xml.Serialization;
using Microsoft.Win32;

using GarageGames.Torque.MathUtil;
using GarageGames.Torque.Core;
using GarageGames.Torque.Sim;
using GarageGames.Torque.XNA;
using GarageGames.Torque.SceneGraph;
using GarageGames.Torque.T2D;
using GarageGames.Torque.Util;
using GarageGames.Torque.Platform;
using Microsoft.Xna.Framework;
using GarageGames.Torque.GUI;

namespace StarterGame2D
{
    [TorqueXmlSchemaType()]
    public class CollisionSwapingAnimation : TorqueComponent, ITickObject
    {
        public T2DSceneObject SceneObject						// some setup recommended
        {
            get
            {
                return Owner as T2DSceneObject;
            }
        }

        protected T2DSceneObject poly0, poly1;
        protected int polysPerFrame;
        protected int animationFrameCount;
        protected string collisionPolysNameBase;
        protected T2DCollisionImage frame0Poly, frame1Poly;
        protected T2DCollisionImage[,] collisionPolys;

        // this is necessary to make the 'xbox build' work.
        // since im assigning a function pointer (generated from XScripting Tool) to the animation.
        // the Xbox is unable to deal with it. So we assign the function pointer using code, to get
        // around this limitation.
        //
        [TorqueXmlSchemaType()]
        public static OnFrameChangeDelegate pDoFrameChange
        {
            get { return DoFrameChange; }
        }


        /// <summary>
        /// frameIndex must be below pAnimationFrameCount, or the table lookup throws. An object
        /// without this component keeps its current collision images.
        /// </summary>
        public static void DoFrameChange(int frameIndex, T2DSceneObject animatedObject)
        {
            CollisionSwapingAnimation collisionSwap = animatedObject.Components.FindComponent<CollisionSwapingAnimation>();
            if (collisionSwap != null)
            {
                // Clearing first leaves only the new frame's polygons installed, so images do not
                // pile up across frames.
                animatedObject.Collision.RemoveAllImages();

                for (int i = 0; i < collisionSwap.polysPerFrame; i++)
                {
                    animatedObject.Collision.InstallImage(collisionSwap.pCollisionPolys[frameIndex, i]);
                }
            }

            // A full collection is forced on every frame change, whether or not a swap took place.
            System.GC.Collect();
        }


        /// <summary>
        /// Built during registration rather than read from XML.
        /// </summary>
        [XmlIgnore()]
        public T2DCollisionImage[,] pCollisionPolys
        {
            get { return collisionPolys; }
            set { collisionPolys = value; }
        }

        [TorqueXmlSchemaType(DefaultValue = "0")]
        public int pPolysPerFrame
        {
            get { return polysPerFrame; }
            set { polysPerFrame = value; }
        }

        public string pCollisionPolysNameBase
        {
            get { return collisionPolysNameBase; }
            set { collisionPolysNameBase = value; }
        }

        [TorqueXmlSchemaType(DefaultValue = "0")]
        public int pAnimationFrameCount
        {
            get { return animationFrameCount; }
            set { animationFrameCount = value; }
        }

        public virtual void ProcessTick(Move move, float dt)
        {
        }

        public virtual void InterpolateTick(float k)
        {
        }

        public override void CopyTo(TorqueComponent obj)
        {
            base.CopyTo(obj);

            CollisionSwapingAnimation Clone = obj as CollisionSwapingAnimation;

            Clone.pPolysPerFrame = this.polysPerFrame;
            Clone.pAnimationFrameCount = this.animationFrameCount;
            // The clone receives the same table reference, but its own registration replaces it
            // with a newly built table.
            Clone.pCollisionPolys = this.collisionPolys;
            Clone.pCollisionPolysNameBase = this.collisionPolysNameBase;
        }

        protected override bool _OnRegister(TorqueObject owner)
        {
            if (!base._OnRegister(owner) || !(owner is T2DSceneObject))
            {
                return false;
            }


            int i, j;

            T2DCollisionImage collisionImage = null;

            // The dimension order is [frame, poly], matching the lookup in DoFrameChange. With
            // zero frames or zero polygons the table is empty and nothing is installed.
            collisionPolys = new T2DCollisionImage[animationFrameCount, polysPerFrame];
            for (i = 0; i < animationFrameCount; i++)
            {
                // Template names are the base with the frame and polygon indices appended and no
                // separator. For example, base "enemyPoly", frame 2, poly 0 looks up
                // "enemyPoly20". Only the first collision image of each template is used.
                for (j = 0; j < polysPerFrame; j++)
                {
                    // get the frame poly sceneobject from the object database
                    //
                    T2DSceneObject framePoly =
                        TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(collisionPolysNameBase + i + j).Clone() as T2DSceneObject;

                    // we are going to extrapolate from the image, the collision shape data.
                    //
                    collisionImage = framePoly.Collision.Images[0];

                    CollisionPolyTypeName collInfo = framePoly.Components.FindComponent<CollisionPolyTypeName>();
                    // A CollisionPolyTypeName whose value is anything other than "None" (in any
                    // case) supplies the image name.
                    if ((collInfo != null) && !string.Equals(collInfo.pCollisionTypeName, "None", StringComparison.OrdinalIgnoreCase))
                    {
                        // we have enough info keeper, copy it.
                        collisionImage.pCollisionImageName = collInfo.pCollisionTypeName;
                    }
                    else
                    {
                        // The fallback name uses dashes. For example, base "enemyPoly", frame 2,
                        // poly 0 gives "enemyPoly-2-0".
                        collisionImage.pCollisionImageName = collisionPolysNameBase + "-" + i + "-" + j;
                    }

                    collisionPolys[i, j] = collisionImage;
                }
            }

            // install the initial collision image frame
            //
            for (j = 0; j < polysPerFrame; j++)
            {
                // Frame 0 is installed here so the object has collision shapes before any frame
                // change callback runs.
                this.SceneObject.Collision.InstallImage(this.pCollisionPolys[0, j]);
            }

            return true;
        }

        protected override void _OnUnregister()
        {
            base._OnUnregister();
        }

        protected override void _RegisterInterfaces(TorqueObject owner)
        {
            base._RegisterInterfaces(owner);
        }
    }
}
