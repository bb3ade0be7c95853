/*
 * Places a translucent box in an ARCore/Sceneform scene, sized from the parcel on the current
 * ViewPager page, and shows length, width and height labels once the box is anchored. The
 * constructor registers the instance as the scene view's touch listener and the pager's page
 * listener, then starts building materials asynchronously. Before anchoring, each
 * UpdateBoxPosition call builds the "ghost" node on first use and moves it to the plane hit.
 * AnchorBox adds a "PLANE_ANCHOR" node and requests three labels, and the anchored flag turns true
 * only after all three have loaded. From then on UpdateBoxPosition hands off to UpdateDimensions.
 * Swipes and page changes animate the ghost's scale, and the face/edge/label dictionaries, the
 * anchored flag, the stopwatch and isAnimating are shared across these paths.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Android.Animation;
using Android.Content;
using Android.Views;
using Android.Views.Animations;
using AndroidX.Core.View;
using AndroidX.ViewPager.Widget;
using Google.AR.Core;
using Google.AR.Sceneform;
using Google.AR.Sceneform.Math;
using Google.AR.Sceneform.Rendering;
using Java.Interop;
using Java.Util.Concurrent;
using Java.Util.Functions;
using SelveTor.Droid.ArImages.SceneForm.UX;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Portable.Models.SendAnItem;

namespace SelveTor.Droid.Ar
{
    /// <summary>
    /// Extends Java.Lang.Object so Android and Sceneform can hold the instance as a Java listener
    /// for touches, swipe callbacks and page changes.
    /// </summary>
    public class ArMeasurableBox
        : Java.Lang.Object, View.IOnTouchListener, SwipeGestureRecogniser.ISwipeGestureRecogniser, ViewPager.IOnPageChangeListener
    {
        /// <summary>
        /// Alpha for Color.Argb on the 0–255 scale, so 20 gives only a faint tint.
        /// </summary>
        const int BOX_OPACITY = 20;
        const int BOX_COLOR_RED = 221;
        const int BOX_COLOR_GREEN = 30;
        const int BOX_COLOR_BLUE = 255;
        /// <summary>
        /// Milliseconds, passed to SetDuration on the colour animator and on every scale animation.
        /// </summary>
        const long BOX_TRANSITION_TIME = 500;
        const float THICKNESS = 0.0008f;
        /// <summary>
        /// Subtracted from the hit pose's Y. Since the ghost's base is at local y = 0, the box
        /// bottom sits 0.006 world units (metres in ARCore) below the detected plane.
        /// </summary>
        const float BOX_PLANE_OFFSET = 0.006f;

        /// <summary>
        /// Seconds between label refreshes while nothing is animating or being rotated; compared
        /// against sw.Elapsed.
        /// </summary>
        const double DIMENSIONS_REFRESH_TIME = 0.25;

        /// <summary>
        /// Label keys and also edge-name prefixes: FindNearestEdge matches with StartsWith, so
        /// WIDTH selects WIDTH1 to WIDTH4.
        /// </summary>
        public const string WIDTH = "WIDTH";
        public const string LENGTH = "LENGTH";
        public const string HEIGHT = "HEIGHT";

        /// <summary>
        /// Each value, upper-cased, becomes a face node's Name and its key in faceNodes.
        /// </summary>
        public enum FacePosition
        {
            Top, 
            Bottom,
            Left, 
            Right, 
            Front, 
            Back
        }

        readonly Context context;
        readonly ArFragment arFragment;
        readonly ViewPager viewPager;
        /// <summary>
        /// Turns single-pointer touch events passed on by OnTouch into the swipe callbacks below.
        /// </summary>
        readonly GestureDetectorCompat mDetector;

        /// <summary>
        /// Scratch map from edge name to its two endpoints. GetBox and AddDimensionsBars each fill
        /// it, and GetBox sets it back to null when done.
        /// </summary>
        Dictionary<string, Vector3[]> edges;

        /// <summary>
        /// Filled by AddFace with Dictionary.Add, so ClearBox must empty it before another GetBox;
        /// a repeated key would throw ArgumentException.
        /// </summary>
        Dictionary<string, Node> faceNodes;

        /// <summary>
        /// Filled by AddBoxNode with Dictionary.Add under the edge name; the same duplicate-key
        /// rule as faceNodes applies.
        /// </summary>
        Dictionary<string, Node> edgeNodes;

        /// <summary>
        /// Null until the first AnchorBox, then replaced by a new dictionary each time
        /// AddBoxDimensions runs. Entries arrive asynchronously, one per loaded label.
        /// </summary>
        Dictionary<string, Node> dimensionNodes;

        /// <summary>
        /// Futures from MaterialFactory. They are read with GetNow(null), which returns null if the
        /// material has not finished building.
        /// </summary>
        CompletableFuture shadowBoxMaterialHolder;
        CompletableFuture anchoredBoxMaterialHolder;
        CompletableFuture solidBoxMaterialHolder;
        CompletableFuture dimensionBoxMaterialHolder;

        /// <summary>
        /// Labels that must all be present before anchored can become true.
        /// </summary>
        string[] nodeKeys = new[] { LENGTH, WIDTH, HEIGHT };
        /// <summary>
        /// Set only from the label-loading callback and cleared by UnAnchorBox. It decides whether
        /// UpdateBoxPosition moves the box or refreshes labels.
        /// </summary>
        bool anchored;
        /// <summary>
        /// Created with the ghost. It runs forward from 0.1 to 1 on AnchorBox and is reversed on
        /// UnAnchorBox.
        /// </summary>
        ValueAnimator anchorColorAnimator;
        /// <summary>
        /// Cycles through 0, 1 and 2 on vertical swipes and selects the axis mapping in
        /// GetBoxOrientation.
        /// </summary>
        int boxOrientation;
        /// <summary>
        /// Its IsRunning state decides whether UpdateBoxPosition may move the ghost.
        /// </summary>
        ObjectAnimator positionAnimator;
        /// <summary>
        /// True between a scale animation's start and end events; while set, UpdateDimensions
        /// refreshes on every call.
        /// </summary>
        bool isAnimating;
        /// <summary>
        /// Throttles label refreshes. It is started in AnchorBox, restarted after each refresh and
        /// reset in UnAnchorBox.
        /// </summary>
        readonly Stopwatch sw = new();
        readonly bool faceCull;
        /// <summary>
        /// Face currently hidden by culling. It is re-enabled when a different face becomes the
        /// cull target.
        /// </summary>
        Node currentCullNode;

        /// <summary>
        /// Materials start building here, and GetBox reads them later with GetNow. If a future has
        /// not completed by then, the box parts get a null material.
        /// </summary>
        public ArMeasurableBox(Context context, ArFragment arFragment, ViewPager viewPager)
        {
            this.context = context;
            this.arFragment = arFragment;
            this.viewPager = viewPager;
            this.viewPager.AddOnPageChangeListener(this);
            arFragment.GetArSceneView().SetOnTouchListener(this);
            mDetector = new GestureDetectorCompat(arFragment.Context, new SwipeGestureRecogniser(this));
            faceNodes = new Dictionary<string, Node>();
            edgeNodes = new Dictionary<string, Node>();
            CreateArMaterials();
        }

        /// <summary>
        /// Builds a cube of 0.0992 local units per side, with its base at y = 0 and centred in x
        /// and z. It has twelve edge bars and six thin face slabs, all under one node named
        /// "ghost". The parcel size is applied afterwards through LocalScale, so scale 4 stretches
        /// an axis to about 0.397 units.
        /// </summary>
        public TransformableNode GetBox()
        {
            var boxDepth = 0.0992f;
            var boxWidth = 0.0992f;
            var boxHeight = 0.0992f;

            // The name "ghost" is how UpdateBoxPosition, ClearBox, UnAnchorBox, OnPageSelected and
            // the swipe handlers find this node among the scene's children.
            var box = new TransformableNode(this.arFragment.GetTransformationSystem()) { Name = "ghost" };
            // Users cannot drag or pinch-resize the box, since size comes from the parcel and
            // position from plane hits. The rotation controller stays on, and UpdateDimensions
            // checks whether it is transforming.
            box.GetScaleController().SetEnabled(false);
            box.GetTranslationController().SetEnabled(false);
            box.LocalRotation = new Quaternion(Vector3.Zero(), 0f);

            // X spans ±width/2 and Z spans ±depth/2, with +Z called front. The bottom corners are
            // at y = 0 and the top corners at y = boxHeight.
            var vBottomLeftFront = new Vector3(-boxWidth * 0.5f, 0f, boxDepth * 0.5f);
            var vBottomRightFront = new Vector3(boxWidth * 0.5f, 0f, boxDepth * 0.5f);
            var vBottomRightBack = new Vector3(boxWidth * 0.5f, 0f, -boxDepth * 0.5f);
            var vBottomLeftBack = new Vector3(-boxWidth * 0.5f, 0f, -boxDepth * 0.5f);
            var vTopLeftFront = new Vector3(-boxWidth * 0.5f, boxHeight, boxDepth * 0.5f);
            var vTopRightFront = new Vector3(boxWidth * 0.5f, boxHeight, boxDepth * 0.5f);
            var vTopRightBack = new Vector3(boxWidth * 0.5f, boxHeight, -boxDepth * 0.5f);
            var vTopLeftBack = new Vector3(-boxWidth * 0.5f, boxHeight, -boxDepth * 0.5f);

            // Prefixes give the axis: WIDTH edges run along X, HEIGHT along Y and LENGTH along Z,
            // four of each. AddBoxNode and FindNearestEdge test only the prefix.
            edges = new Dictionary<string, Vector3[]>
            {
                { "WIDTH1", new[]{vBottomLeftFront, vBottomRightFront} },
                { "HEIGHT1", new[]{vBottomRightFront, vTopRightFront} },

                { "WIDTH2", new[]{vTopRightFront, vTopLeftFront} },
                { "HEIGHT2", new[]{vTopLeftFront, vBottomLeftFront} },

                { "WIDTH3", new[]{vTopLeftBack, vTopRightBack} },
                { "HEIGHT3", new[]{vTopRightBack, vBottomRightBack} },

                { "WIDTH4", new[]{vBottomRightBack, vBottomLeftBack} },
                { "HEIGHT4", new[]{vBottomLeftBack, vTopLeftBack} },
                { "LENGTH1", new[]{vBottomLeftFront,vBottomLeftBack} },
                { "LENGTH2", new[]{vBottomRightFront,vBottomRightBack} },
                { "LENGTH3", new[]{vTopLeftFront,vTopLeftBack} },
                { "LENGTH4", new[]{vTopRightFront,vTopRightBack} },
            };

            // The faint shadow material is shared by all edges and faces until AnchorBox swaps
            // materials.
            var material = (Material)shadowBoxMaterialHolder.GetNow(null);
            for (var i = 0; i < edges.Count; ++i)
            {
                AddBoxNode(box, edges.ElementAt(i).Key, edges.ElementAt(i).Value[0], edges.ElementAt(i).Value[1], material);
            }

            // Each face receives two opposite corners, and AddFace takes from them only the
            // extents its case needs.
            AddFace(box, FacePosition.Top, vTopLeftFront, vTopRightBack, material);
            AddFace(box, FacePosition.Bottom, vBottomLeftFront, vBottomRightBack, material);
            AddFace(box, FacePosition.Left, vBottomRightFront, vTopRightBack, material);
            AddFace(box, FacePosition.Right, vBottomLeftFront, vTopLeftBack, material);
            AddFace(box, FacePosition.Front, vBottomLeftFront, vTopRightFront, material);
            AddFace(box, FacePosition.Back, vBottomLeftBack, vTopRightBack, material);

            // Cleared after use; AddDimensionsBars assigns it again when it runs.
            edges = null;

            return box;
        }

        /// <summary>
        /// Creates one child node per face holding a thin cube slab; the slab is thin along the
        /// axis perpendicular to the face.
        /// </summary>
        void AddFace(BaseTransformableNode boxNode, FacePosition pos,
            Vector3 bottomLeft, Vector3 topRight, Material material)
        {
            var box = new Node();
            box.SetParent(boxNode);
            box.Name = pos.ToString().ToUpper();
            // Based on the parent's X scale at call time. GetBox adds faces before it assigns the
            // parcel scale, so later scale changes stretch the slab through the parent transform.
            var THICKNESS = 0.0008f * boxNode.LocalScale.X / 10f;
            Vector3 size = new Vector3();
            Vector3 localPos = Vector3.Zero();
            // Each case sets a size that is thin on one axis and places the node. For example,
            // Front gets size (width, height, t) at z = depth/2 + t/2, just outside the +Z side,
            // and sits at height/2, mid-way up.
            switch (pos)
            {
                case FacePosition.Top:
                    size = new Vector3(topRight.X - bottomLeft.X, THICKNESS, topRight.Z - bottomLeft.Z);
                    box.LocalPosition = new Vector3(0f, topRight.Y + THICKNESS / 2, 0f);
                    box.LocalRotation = new Quaternion(Vector3.Up(), 0.0005f);
                    break;
                case FacePosition.Bottom:
                    size = new Vector3(topRight.X - bottomLeft.X, THICKNESS, topRight.Z - bottomLeft.Z);
                    box.LocalPosition = new Vector3(0f, topRight.Y, 0f);
                    box.LocalRotation = new Quaternion(Vector3.Down(), 0.0005f);
                    break;
                case FacePosition.Left:
                    size = new Vector3(THICKNESS, topRight.Y - bottomLeft.Y, topRight.Z - bottomLeft.Z);
                    box.LocalPosition = new Vector3(topRight.X - THICKNESS / 2, (topRight.Y) / 2, 0f);
                    box.LocalRotation = new Quaternion(Vector3.Left(), 0.0005f);
                    break;
                case FacePosition.Right:
                    size = new Vector3(THICKNESS, topRight.Y - bottomLeft.Y, topRight.Z - bottomLeft.Z);
                    box.LocalRotation = new Quaternion(Vector3.Right(), 0.0005f);
                    box.LocalPosition = new Vector3(topRight.X + THICKNESS / 2, (topRight.Y) / 2, 0f);
                    break;
                case FacePosition.Back:
                    size = new Vector3((topRight.X - bottomLeft.X), (topRight.Y - bottomLeft.Y), THICKNESS);
                    box.LocalPosition = new Vector3(0f, (topRight.Y) / 2, (topRight.Z - THICKNESS / 2f));
                    box.LocalRotation = new Quaternion(Vector3.Back(), 0.0005f);
                    break;
                case FacePosition.Front:
                    size = new Vector3((topRight.X - bottomLeft.X), (topRight.Y - bottomLeft.Y), THICKNESS);
                    box.LocalPosition = new Vector3(0f, (topRight.Y) / 2, (topRight.Z + THICKNESS / 2f));
                    box.LocalRotation = new Quaternion(Vector3.Forward(), 0.0005f);
                    break;
            }

            // The cube is centred on the node because localPos stays zero, so the node's
            // LocalPosition alone places the slab.
            var model = ShapeFactory.MakeCube(size, localPos, material);
            model.ShadowCaster = false;
            model.ShadowReceiver = false;
            box.Renderable = model;
            faceNodes.Add(box.Name, box);
        }

        /// <summary>
        /// Builds one bar as a THICKNESS × THICKNESS cube whose length is the from–to distance. It
        /// is placed at the midpoint and rotated onto that line, then registered in edgeNodes.
        /// </summary>
        void AddBoxNode(BaseTransformableNode boxNode, string edgeName, Vector3 from, Vector3 to, Material material)
        {
            // For example, with parent X scale 1 this is 0.0008. A 0.0992 WIDTH bar then becomes
            // 0.0984 long and a HEIGHT bar 0.1000.
            var THICKNESS = 0.0008f * boxNode.LocalScale.X;

            var length = Vector3.Subtract(from, to).Length();
            // Only names starting with HEIGHT are lengthened. Every other name is shortened,
            // including the dimension-bar names such as "LW" or "CEXT1".
            if (!edgeName.StartsWith(HEIGHT))
            {
                length -= THICKNESS;
            }
            else
            {
                length += THICKNESS;
            }

            // The bar's long axis is local Z. LookRotation then lines local Z up with the from–to
            // direction.
            var model = ShapeFactory.MakeCube(new Vector3(THICKNESS, THICKNESS, length),
                Vector3.Zero(), material);
            model.ShadowCaster = false;
            model.ShadowReceiver = false;
            var edgeNode = new Node
            {
                Name = edgeName,
                Renderable = model
            };

            var difference = Vector3.Subtract(from, to);
            var direction = difference.Normalized();
            var rotationFromAToB =
                Quaternion.LookRotation(direction, Vector3.Up());

            // The midpoint of the two endpoints. Because the cube is centred on the node, the bar
            // spans exactly from–to.
            edgeNode.LocalPosition = Vector3.Add(@from, to).Scaled(.5f);
            edgeNode.LocalRotation = rotationFromAToB;

            boxNode.AddChild(edgeNode);
            edgeNodes.Add(edgeNode.Name, edgeNode);
        }

        /// <summary>
        /// Builds a "dimension" node of guide bars around a 0.1192 cube, 0.02 larger than the
        /// ghost. It has side bars (LW/LH, RW/RH), a centre bar CL and short extension ticks. For
        /// example, LEXT1 runs from x = −0.0596 to −0.1192 + 0.02 = −0.0992, a 0.0396 outward tick.
        /// Bars go through AddBoxNode, so they also enter edgeNodes.
        /// </summary>
        Node AddDimensionsBars(AnchorNode anchorNode)
        {
            var boxDepth = 0.1192f;
            var boxWidth = 0.1192f;
            var boxHeight = 0.1192f;
            var deltaRenderingOffset = 0.02f;

            var boxNode = new TransformableNode(this.arFragment.GetTransformationSystem()) { Name = "dimension" };
            boxNode.LocalRotation = new Quaternion(Vector3.Zero(), 0f);

            var WIDTHBottomLeftFront = new Vector3(-boxWidth * 0.5f, 0f, boxDepth * 0.5f);
            var WIDTHBottomLeftBack = new Vector3(-boxWidth * 0.5f, 0f, -boxDepth * 0.5f);
            var WIDTHTopLeftBack = new Vector3(-boxWidth * 0.5f, boxHeight, -boxDepth * 0.5f);
            var WIDTHBottomRightFront = new Vector3(-boxWidth + deltaRenderingOffset, 0f, boxDepth * 0.5f);
            var WIDTHBottomRightBack = new Vector3(-boxWidth + deltaRenderingOffset, 0f, -boxDepth * 0.5f);
            var WIDTHTopRightBack = new Vector3(-boxWidth + deltaRenderingOffset, boxHeight, -boxDepth * 0.5f);

            var HEIGHTBottomLeftFront = new Vector3(boxWidth * 0.5f, 0f, boxDepth * 0.5f);
            var HEIGHTBottomLeftBack = new Vector3(boxWidth * 0.5f, 0f, -boxDepth * 0.5f);
            var HEIGHTTopLeftBack = new Vector3(boxWidth * 0.5f, boxHeight, -boxDepth * 0.5f);
            var HEIGHTBottomRightFront = new Vector3(boxWidth - deltaRenderingOffset, 0f, boxDepth * 0.5f);
            var HEIGHTBottomRightBack = new Vector3(boxWidth - deltaRenderingOffset, 0f, -boxDepth * 0.5f);
            var HEIGHTTopRightBack = new Vector3(boxWidth - deltaRenderingOffset, boxHeight, -boxDepth * 0.5f);

            var LENGTHBottomLeftFront = new Vector3(-boxWidth * 0.5f, 0f, boxDepth * 0.5f);
            var LENGTHBottomRightFront = new Vector3(boxWidth * 0.5f, 0f, boxDepth * 0.5f);
            var LENGTHBottomLeftBack = new Vector3(-boxWidth * 0.5f, 0f, boxDepth - deltaRenderingOffset);
            var LENGTHBottomRightBack = new Vector3(boxWidth * 0.5f, 0f, boxDepth - deltaRenderingOffset);

            edges = new Dictionary<string, Vector3[]>
            {
                { "LW", new[]{WIDTHBottomLeftFront, WIDTHBottomLeftBack} },

                { "LH", new[]{WIDTHBottomLeftBack, WIDTHTopLeftBack} },

                { "LEXT1", new[]{WIDTHBottomLeftFront, WIDTHBottomRightFront} },
                { "LEXT2", new[]{WIDTHBottomLeftBack, WIDTHBottomRightBack} },
                { "LEXT3", new[]{WIDTHTopLeftBack, WIDTHTopRightBack} },

                { "RW", new[]{HEIGHTBottomLeftFront, HEIGHTBottomLeftBack} },
                { "RH", new[]{HEIGHTBottomLeftBack, HEIGHTTopLeftBack} },

                { "REXT1", new[]{HEIGHTBottomLeftFront, HEIGHTBottomRightFront} },
                { "REXT2", new[]{HEIGHTBottomLeftBack, HEIGHTBottomRightBack} },
                { "REXT3", new[]{HEIGHTTopLeftBack, HEIGHTTopRightBack} },

                { "CL", new[]{LENGTHBottomLeftFront, LENGTHBottomRightFront} },

                { "CEXT1", new[]{LENGTHBottomLeftFront, LENGTHBottomLeftBack} },
                { "CEXT2", new[]{LENGTHBottomRightFront, LENGTHBottomRightBack} },
            };

            // The faint black material from CreateArMaterials; it is null if that future has not
            // completed.
            var shapeMaterialHolder = (Material)dimensionBoxMaterialHolder.GetNow(null);
            for (var i = 0; i < edges.Count; ++i)
            {
                AddBoxNode(boxNode, edges.ElementAt(i).Key, edges.ElementAt(i).Value[0], edges.ElementAt(i).Value[1], shapeMaterialHolder);
            }
            
            return boxNode;
        }

        public float Depth { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }

        /// <summary>
        /// Before anchoring, this builds the ghost on first use and keeps it on the plane hit. Once
        /// anchored, it only refreshes labels.
        /// </summary>
        public void UpdateBoxPosition(HitResult planeHit, Node cullFaceNode)
        {
            var ghostBoxNode = (TransformableNode)this.arFragment.GetArSceneView().Scene.Children
                .FirstOrDefault(a => a.Name == "ghost");
            if (anchored)
            {
                UpdateDimensions(ghostBoxNode, cullFaceNode);
                return;
            }

            // The first call builds the box. Scale uses the orientation-0 mapping (length→X,
            // depth→Y, width→Z), so a 40 × 30 × 20 cm parcel gives scale (4, 3, 2). Select makes
            // it the transformation system's selected node.
            if (ghostBoxNode == null)
            {
                ghostBoxNode = GetBox();
                var item = GetSelectedBox();
                ghostBoxNode.LocalScale = new Vector3((float)item.MaxLength.Centimeters / 10, (float)item.MaxDepth.Centimeters / 10, (float)item.MaxWidth.Centimeters / 10);
                ghostBoxNode.SetParent(this.arFragment.GetArSceneView().Scene);
                ghostBoxNode.Select();

                // The listener receives the ghost's Renderable and skips every update while that
                // is null.
                anchorColorAnimator = ValueAnimator.OfFloat(0.1f, 1f);
                anchorColorAnimator.SetDuration(BOX_TRANSITION_TIME);
                anchorColorAnimator.AddUpdateListener(new BoxAnimatorUpdateListener((ModelRenderable)ghostBoxNode.Renderable));
                // Created together with the ghost, so the IsRunning check below has an object
                // whenever this branch has run.
                this.positionAnimator = new ObjectAnimator();
            }

            if (ghostBoxNode != null && !this.positionAnimator.IsRunning)
            {
                // Only the hit pose's translation is used. The pose's rotation is ignored and Y is
                // lowered by BOX_PLANE_OFFSET.
                var hitPosition = new Vector3(planeHit.HitPose.Tx(), planeHit.HitPose.Ty() - BOX_PLANE_OFFSET,
                    planeHit.HitPose.Tz());
                ghostBoxNode.WorldPosition = hitPosition;
            }
        }

        

        /// <summary>
        /// Refreshes labels when a scale animation is running, when the user is rotating the box,
        /// or when more than 0.25 s has passed. This keeps label work off most calls while the box
        /// is still.
        /// </summary>
        public void UpdateDimensions(TransformableNode ghostBoxNode, Node cullFaceNode)
        {
            // After UnAnchorBox resets sw, Elapsed stays zero until AnchorBox starts it again.
            // Until then only animation or rotation can trigger a refresh.
            if (isAnimating || ghostBoxNode.GetRotationController().IsTransforming() || sw.Elapsed > TimeSpan.FromSeconds(DIMENSIONS_REFRESH_TIME))
            {
                var anchorNode = arFragment.GetArSceneView().Scene.Children
               .FirstOrDefault(a => a is AnchorNode && a.Name == "PLANE_ANCHOR") as AnchorNode;

                // The labels are children of this anchor, so without it there is nothing to
                // position.
                if (anchorNode != null)
                {
                    // UpdateDimension indexes dimensionNodes directly, which needs all three keys.
                    // The anchored flag that routes calls here only turns true once they exist.
                    UpdateDimension(LENGTH, anchorNode, ghostBoxNode);

                    UpdateDimension(WIDTH, anchorNode, ghostBoxNode);

                    UpdateDimension(HEIGHT, anchorNode, ghostBoxNode);

                    // Hides the face passed in and re-enables the face hidden before it. Nothing
                    // changes while the same face name keeps arriving.
                    if (faceCull && cullFaceNode != null)
                    {
                        if (currentCullNode == null || cullFaceNode.Name != currentCullNode.Name)
                        {
                            cullFaceNode.Enabled = false;
                            if (currentCullNode != null)
                            {
                                currentCullNode.Enabled = true;
                            }
                            currentCullNode = cullFaceNode;
                        }
                    }
                }
                
                // While a scale animation runs, the timer is not restarted. Refreshes continue on
                // every call, and the 0.25 s interval counts from the last refresh before or after
                // it.
                if (!isAnimating)
                {
                    sw.Restart();
                }
            }
        }

        /// <summary>
        /// Removes the ghost from the scene and empties the face and edge maps, so the next GetBox
        /// can add the same names again. dimensionNodes is left as it is.
        /// </summary>
        public void ClearBox()
        {
            var ghostBoxNode = (TransformableNode)arFragment.GetArSceneView().Scene.Children
                .FirstOrDefault(a => a.Name == "ghost");

            ghostBoxNode?.SetParent(null);
            faceNodes.Clear();
            edgeNodes.Clear();
        }

        /// <summary>
        /// Moves one label next to the chosen edge, turns it toward the camera about the vertical
        /// axis, and scales it by camera distance.
        /// </summary>
        void UpdateDimension(string dimenName, AnchorNode anchorNode, TransformableNode ghostBoxNode)
        {
            // position the dimensions node
            var nearestEdge = FindNearestEdge(ghostBoxNode, dimenName);
            // The indexer throws KeyNotFoundException if this label has not loaded yet. The null
            // check below only covers a stored null.
            Node dimensionNode = dimensionNodes[dimenName];

            if (dimensionNode != null && nearestEdge != null)
            {
                var textView = ((ViewRenderable)dimensionNode.Renderable).View.FindViewById<TextviewPrimary>(Resource.Id.label);

                if (textView != null)
                {
                    // The ghost's scale is centimetres / 10, so multiplying by 10 recovers
                    // centimetres. A world Z scale of 3 shows "30.0cm", and "N1" adds the
                    // culture's group separators for larger values.
                    textView.Text = (nearestEdge.WorldScale.Z * 10).ToString("N1") + "cm";
                }
                Vector3 newPosition;
                if (dimenName == HEIGHT)
                {
                    // The height label sits 0.05 units below the edge's centre. Every label is
                    // nudged 0.005 along +Z.
                    newPosition = new Vector3(nearestEdge.WorldPosition.X, nearestEdge.WorldPosition.Y - 0.05f, nearestEdge.WorldPosition.Z + 0.005f);
                }
                else
                {
                    newPosition = new Vector3(nearestEdge.WorldPosition.X, nearestEdge.WorldPosition.Y, nearestEdge.WorldPosition.Z + 0.005f);
                }
                

                // The direction is taken from the label's position before the move below, so the
                // rotation is aimed from where the label was.
                var cameraPosition = arFragment.GetArSceneView().Scene.Camera.WorldPosition;
                var dimensionPosition = dimensionNode.WorldPosition;
                var directionFromTopDownView = Vector3.Subtract(cameraPosition, dimensionPosition);
                var lookRotation =
                    Quaternion.LookRotation(directionFromTopDownView, Vector3.Up());
                dimensionNode.WorldPosition = newPosition;
                // Keeping only the Y and W components leaves a turn about the vertical axis, so
                // the label stays upright.
                dimensionNode.WorldRotation = new Quaternion(0, lookRotation.Y, 0, lookRotation.W);
                // Scaling by camera distance keeps the label's on-screen size roughly steady: 2 at
                // two units away, 0.5 at half a unit.
                var length = directionFromTopDownView.Length();
                dimensionNode.WorldScale = new Vector3(length, length, length);
            }
        }

        /// <summary>
        /// Picks one edge among the children whose name starts with edgeName, and returns null when
        /// none matches. HEIGHT edges compete on distance to the camera. LENGTH and WIDTH use a
        /// position rule instead.
        /// </summary>
        Node FindNearestEdge(TransformableNode boxNode, string edgeName)
        {
            var edgePositions = boxNode.Children
                .Select(a => a)
                .Where(n => n.Name.StartsWith(edgeName))
                .ToList();
            Node edgenNode = null;
            float shortestDistance = 0;
            if (edgePositions != null && edgePositions.Count > 0)
            {
                edgenNode = edgePositions[0];
                shortestDistance = Vector3.Subtract(arFragment.GetArSceneView().Scene.Camera.WorldPosition,
                   edgePositions[0].WorldPosition).Length();

                for(var i = 1; i < edgePositions.Count; ++i)
                {
                    if (edgeName == LENGTH || edgeName == WIDTH)
                    {
                        // Each later candidate with Z and Y both at least the current pick's
                        // replaces it, so ties go to the later edge. On an unrotated box, starting
                        // from WIDTH1, the top-front WIDTH2 wins and the back edges are skipped.
                        if (edgePositions[i].WorldPosition.Z >= edgenNode.WorldPosition.Z &&
                            edgePositions[i].WorldPosition.Y >= edgenNode.WorldPosition.Y)
                        {
                            edgenNode = edgePositions[i];
                        }
                    }
                    else
                    {
                        // Only HEIGHT reaches this branch, so shortestDistance matters only here.
                        var d = Vector3.Subtract(arFragment.GetArSceneView().Scene.Camera.WorldPosition,
                              edgePositions[i].WorldPosition).Length();

                        if (d < shortestDistance)
                        {
                            edgenNode = edgePositions[i];
                            shortestDistance = d;
                        }
                    }
                }
            }

            return edgenNode;
        }

        /// <summary>
        /// Replaces the label map with an empty one and requests three labels. They load
        /// asynchronously, so the map fills later.
        /// </summary>
        void AddBoxDimensions(AnchorNode anchor)
        {
            dimensionNodes = new Dictionary<string, Node>();
            CreateBoxLabel(LENGTH, anchor);
            CreateBoxLabel(WIDTH, anchor);
            CreateBoxLabel(HEIGHT, anchor);
        }

        /// <summary>
        /// Builds a ViewRenderable from the dimension layout. When the build completes, the
        /// callback parents a label node to the anchor at its origin and styles the text view.
        /// </summary>
        void CreateBoxLabel(string LabelName, AnchorNode anchor)
        {
            ViewRenderable.InvokeBuilder().SetView(context, Resource.Layout.ar_view_dimension_text)
               .Build().ThenAccept(new ViewRenderableConsumer(viewRenderable =>
               {
                   var cardNode = new Node
                   {
                       Name = LabelName
                   };
                   cardNode.SetParent(anchor);
                   viewRenderable.ShadowCaster = false;
                   viewRenderable.ShadowReceiver = false;
                   cardNode.Renderable = viewRenderable;

                   var textTmp = viewRenderable.View.FindViewById<TextviewPrimary>(Resource.Id.label);
                   FontHelper.SetStyle(context, textTmp, textTmp.Text, FontSizeType.Size18, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D, null, false, "");
                   textTmp.SetBackgroundResource(Resource.Drawable.rounded_corners_dimens);

                   cardNode.LocalPosition = new Vector3(0, 0, 0);

                   // Add throws on a repeated name. anchored is recomputed on each arrival and
                   // becomes true only with the third label.
                   dimensionNodes.Add(cardNode.Name, cardNode);
                   anchored = AreAllDimensionNodesSet();
               }));
        }

        /// <summary>
        /// Starts four material builds. The shadow material uses BOX_COLOR_BLUE (255) for all three
        /// channels, a faint white. The anchored and solid materials use the 221/30/255 colour, and
        /// the dimension material is faint black.
        /// </summary>
        void CreateArMaterials()
        { 
            shadowBoxMaterialHolder = MaterialFactory.MakeTransparentWithColor(context,
                new Color(global::Android.Graphics.Color.Argb(BOX_OPACITY, BOX_COLOR_BLUE, BOX_COLOR_BLUE, BOX_COLOR_BLUE)));

            anchoredBoxMaterialHolder = MaterialFactory.MakeTransparentWithColor(context,
                 new Color(global::Android.Graphics.Color.Argb(BOX_OPACITY, BOX_COLOR_RED, BOX_COLOR_GREEN, BOX_COLOR_BLUE)));

            solidBoxMaterialHolder = MaterialFactory.MakeOpaqueWithColor(context,
                new Color(global::Android.Graphics.Color.Argb(BOX_OPACITY, BOX_COLOR_RED, BOX_COLOR_GREEN, BOX_COLOR_BLUE)));

            dimensionBoxMaterialHolder = MaterialFactory.MakeTransparentWithColor(context, new Color(global::Android.Graphics.Color.Argb(BOX_OPACITY, 0, 0, 0)));
        }

        /// <summary>
        /// Requires the pager's adapter to be a ParcelSizePagerAdapter, otherwise the cast throws
        /// InvalidCastException. Returns the catalog item for the visible page.
        /// </summary>
        ParcelPage GetSelectedBox()
        {
            var catalog = ((ParcelSizePagerAdapter)viewPager.Adapter).parcelCatalog;
            return catalog.GetItem(viewPager.CurrentItem);
        }

        

        /// <summary>
        /// Affects only the face slabs; edge bars stay visible either way.
        /// </summary>
        public void EnableFaces()
        {
            foreach(var face in faceNodes)
            {
                face.Value.Enabled = true;
            }
        }
        public void DisableFaces()
        {
            foreach (var face in faceNodes)
            {
                face.Value.Enabled = false;
            }
        }

        /// <summary>
        /// Creates an ARCore anchor at the hit and names its node "PLANE_ANCHOR", the name
        /// UpdateDimensions looks for. It requests the labels on that anchor and switches faces to
        /// the anchored tint and edges to the solid material.
        /// </summary>
        public void AnchorBox(HitResult planeHit)
        {
            using var ghostBoxNode = new TransformableNode(this.arFragment.GetTransformationSystem());
            if (ghostBoxNode != null)
            {
                var TranslucentBoxAnchor = new AnchorNode(planeHit.CreateAnchor())
                {
                    Name = "PLANE_ANCHOR"
                };

                AddBoxDimensions(TranslucentBoxAnchor);
                ghostBoxNode.SetParent(TranslucentBoxAnchor);
                this.arFragment.GetArSceneView().Scene.AddChild(TranslucentBoxAnchor);

                // Restart mode, then Start, replays the colour ramp from 0.1 to 1.
                anchorColorAnimator.RepeatMode = ValueAnimatorRepeatMode.Restart;
                anchorColorAnimator.Start();

                foreach(var face in faceNodes)
                {
                    face.Value.Renderable.SetMaterial(0, (Material)this.anchoredBoxMaterialHolder.GetNow(null));
                }

                foreach (var edge in edgeNodes)
                {
                    edge.Value.Renderable.SetMaterial(0, (Material)this.solidBoxMaterialHolder.GetNow(null));
                }
                // Starts the refresh timer counting from wherever UnAnchorBox's Reset or earlier
                // runs left it.
                sw.Start();
            }
        }

        /// <summary>
        /// The Any() check keeps an empty key list from counting as complete, since All is true on
        /// an empty sequence.
        /// </summary>
        bool AreAllDimensionNodesSet()
        {
            return nodeKeys.Any() && dimensionNodes != null && nodeKeys.All(key => dimensionNodes.ContainsKey(key));
        }

        /// <summary>
        /// Reverses the colour ramp and removes every anchor, taking the labels under them out of
        /// the scene. It clears anchored so UpdateBoxPosition follows plane hits again, and
        /// restores the shadow material.
        /// </summary>
        public void UnAnchorBox()
        {
            var ghostBoxNode =
               (TransformableNode)arFragment.GetArSceneView().Scene.Children.FirstOrDefault(a =>
                   a.Name == "ghost");
            if (ghostBoxNode != null)
            {
                ghostBoxNode.SetParent(arFragment.GetArSceneView().Scene);
                anchorColorAnimator.Reverse();
                RemovePreviousAnchors();
                anchored = false;
                foreach(var face in faceNodes)
                {
                    face.Value.Renderable.SetMaterial(0, (Material)this.shadowBoxMaterialHolder.GetNow(null));
                }

                foreach (var edge in edgeNodes)
                {
                    edge.Value.Renderable.SetMaterial(0, (Material)this.shadowBoxMaterialHolder.GetNow(null));
                }

                // Reset stops the stopwatch and zeroes it, so the time-based refresh stays off
                // until the next AnchorBox.
                sw.Reset();
            }
        }

        /// <summary>
        /// Detaches each ARCore anchor and removes its node from the scene.
        /// </summary>
        void RemovePreviousAnchors()
        {
            var children = arFragment.GetArSceneView().Scene.Children;
            try
            {
                foreach(var c in children)
                {
                    if (c is AnchorNode && ((AnchorNode)c).Anchor != null)
                    {
                        ((AnchorNode)c).Anchor.Detach();
                        ((AnchorNode)c).SetParent(null);
                    }
                }
            }
            catch (Exception e)
            {
                MsAppCentreAnalyticsHelper.TrackException(GetType(), e, "RemovePreviousAnchors");
            }
        }

        /// <summary>
        /// Animates the ghost's scale to the new page's parcel in the current orientation.
        /// Swipe-left and swipe-right reach here by changing CurrentItem.
        /// </summary>
        public void OnPageSelected(int position)
        {
            var ghostBoxNode = (TransformableNode)this.arFragment.GetArSceneView().Scene.Children
                .FirstOrDefault(a => a.Name == "ghost");

            if (ghostBoxNode != null)
            {
                var measurements = GetBoxOrientation();

                using var animator = new ObjectAnimator();
                // The animator sets "localScale" on the target node, and Vector3Evaluator
                // interpolates between the two vectors.
                animator.SetObjectValues(ghostBoxNode.LocalScale, measurements);
                animator.PropertyName = "localScale";
                animator.SetEvaluator(new Vector3Evaluator());
                animator.SetInterpolator(new LinearInterpolator());
                // Auto-cancel stops any other ObjectAnimator running on the same node and
                // property. A quick second swipe therefore replaces the first animation instead of
                // competing with it.
                animator.SetAutoCancel(true);
                animator.SetTarget(ghostBoxNode);
                animator.SetDuration(BOX_TRANSITION_TIME);
                // These handlers set isAnimating, which keeps the labels refreshing on every call
                // while the box resizes.
                animator.AnimationStart += Animator_AnimationStart;
                animator.AnimationEnd += Animator_AnimationEnd;
                animator.Start();
            }
        }

        /// <summary>
        /// Steps the orientation 0→1→2→0, then animates the ghost to the matching scale.
        /// </summary>
        public void OnSwipeUp()
        {
            boxOrientation++;
            if (boxOrientation == 3)
            {
                boxOrientation = 0;
            }

            using var measurements = GetBoxOrientation();

            var ghostBoxNode = (TransformableNode)this.arFragment.GetArSceneView().Scene.Children
                .FirstOrDefault(a => a.Name == "ghost");

            if (ghostBoxNode != null)
            {
                using var animator = new ObjectAnimator();
                animator.SetObjectValues(ghostBoxNode.LocalScale, measurements);
                animator.PropertyName = "localScale";
                animator.SetEvaluator(new Vector3Evaluator());
                animator.SetInterpolator(new LinearInterpolator());
                animator.SetAutoCancel(true);
                animator.SetTarget(ghostBoxNode);
                animator.SetDuration(BOX_TRANSITION_TIME);
                animator.AnimationStart += Animator_AnimationStart;
                animator.AnimationEnd += Animator_AnimationEnd;
                animator.Start();
            }
        }

        /// <summary>
        /// Steps the orientation backwards, 0→2→1→0, then animates like OnSwipeUp.
        /// </summary>
        public void OnSwipeDown()
        {
            var current = ((ParcelSizePagerAdapter)viewPager.Adapter).parcelCatalog.GetItem(viewPager.CurrentItem);

            boxOrientation--;
            if (boxOrientation < 0)
            {
                boxOrientation = 2;
            }

            using var measurements = GetBoxOrientation();

            var ghostBoxNode = (TransformableNode)this.arFragment.GetArSceneView().Scene.Children
                .FirstOrDefault(a => a.Name == "ghost");

            if (ghostBoxNode != null)
            {
                using var animator = new ObjectAnimator();
                animator.SetObjectValues(ghostBoxNode.LocalScale, measurements);
                animator.PropertyName = "localScale";
                animator.SetEvaluator(new Vector3Evaluator());
                animator.SetInterpolator(new LinearInterpolator());
                animator.SetAutoCancel(true);
                animator.SetTarget(ghostBoxNode);
                animator.SetDuration(BOX_TRANSITION_TIME);
                animator.AnimationStart += Animator_AnimationStart;
                animator.AnimationEnd += Animator_AnimationEnd;
                animator.Start();
            }
        }

        public void OnSwipeLeft()
        {
            // This compares against the adapter's item count, and not ChildCount, the pager's
            // child views.
            if (viewPager.CurrentItem < viewPager.Adapter.Count - 1)
            {
                // Changing CurrentItem fires OnPageSelected, which animates the box to the new
                // parcel.
                viewPager.CurrentItem++;
            }
        }
        public void OnSwipeRight()
        {
            // Stops at the first page.
            if (viewPager.CurrentItem > 0)
            {
                viewPager.CurrentItem--;
            }
        }

        public void OnSingleTapUp()
        {
            
        }

        /// <summary>
        /// Rotates which parcel measure goes on which axis. For length 40, depth 30 and width 20
        /// cm, orientation 0 gives (4, 3, 2), 1 gives (2, 4, 3) and 2 gives (3, 2, 4).
        /// </summary>
        Vector3 GetBoxOrientation()
        {
            var current = ((ParcelSizePagerAdapter)viewPager.Adapter).parcelCatalog.GetItem(viewPager.CurrentItem);
            if (boxOrientation == 0)
            {
                return new Vector3((float)current.MaxLength.Centimeters / 10,
                    (float)current.MaxDepth.Centimeters / 10, (float)current.MaxWidth.Centimeters / 10);
            }
            else if (boxOrientation == 1)
            {
                return new Vector3((float)current.MaxWidth.Centimeters / 10, 
                    (float)current.MaxLength.Centimeters / 10, (float)current.MaxDepth.Centimeters / 10);
            }
            else
            {
                return new Vector3((float)current.MaxDepth.Centimeters / 10, 
                    (float)current.MaxWidth.Centimeters / 10, (float)current.MaxLength.Centimeters / 10);
            }
        }

        private void Animator_AnimationStart(object sender, EventArgs e)
        {
            isAnimating = true;
        }

        private void Animator_AnimationEnd(object sender, EventArgs e)
        {
            isAnimating = false;
        }

        /// <summary>
        /// Single-pointer events go to the swipe detector and return true, which consumes them.
        /// Multi-pointer events return false and are left for the scene view's own handling.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {
            if (e.PointerCount == 1)
            {
                this.mDetector.OnTouchEvent(e);
                return true;
            }

            return false;
        }

        public void OnPageScrollStateChanged(int state)
        {
        }

        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {
        }

        /// <summary>
        /// Unregisters the touch listener, drops the node maps and disposes the Java-backed
        /// helpers. Methods that use the maps afterwards would throw NullReferenceException.
        /// </summary>
        public void Dispose()
        {
            arFragment.GetArSceneView().SetOnTouchListener(null);
            faceNodes = null;
            edgeNodes = null;
            dimensionNodes = null;
            mDetector?.Dispose();
            shadowBoxMaterialHolder?.Dispose();
            anchoredBoxMaterialHolder?.Dispose();
            solidBoxMaterialHolder?.Dispose();
            dimensionBoxMaterialHolder?.Dispose();
            anchorColorAnimator?.Dispose();
            positionAnimator?.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// Adapts a C# Action to Java's Consumer interface, casting the delivered object to
        /// Material with JavaCast.
        /// </summary>
        class MaterialConsumer : Java.Lang.Object, IConsumer
        {
            readonly Action<Material> _completed;

            public MaterialConsumer(Action<Material> action)
            {
                _completed = action;
            }

            public void Accept(Java.Lang.Object t)
            {
                _completed(t.JavaCast<Material>());
            }
        }

        /// <summary>
        /// Applies the animated alpha to the model's "color" material parameter along with the
        /// fixed red, green and blue constants.
        /// </summary>
        class BoxAnimatorUpdateListener : Java.Lang.Object, ValueAnimator.IAnimatorUpdateListener
        {
            readonly ModelRenderable model;
            public BoxAnimatorUpdateListener(ModelRenderable model)
            {
                this.model = model;
            }

            public void OnAnimationUpdate(ValueAnimator animation)
            {
                var alpha = (float)animation.AnimatedValue;
                if (model != null)
                {
                    model.Material.SetFloat4("color", new Color(BOX_COLOR_RED, BOX_COLOR_GREEN, BOX_COLOR_BLUE, alpha));
                    // Shadow casting is switched on only when alpha equals exactly 1; every other
                    // value turns it off.
                    if (alpha == 1)
                    {
                        model.ShadowCaster = true;
                        model.ShadowReceiver = false;
                    }
                    else
                    {
                        model.ShadowCaster = false;
                        model.ShadowReceiver = false;
                    }
                }
            }
        }

        /// <summary>
        /// Lets CreateBoxLabel receive the built ViewRenderable from Sceneform's future, casting it
        /// with JavaCast.
        /// </summary>
        public class ViewRenderableConsumer : Java.Lang.Object, IConsumer
        {
            readonly Action<ViewRenderable> _completed;

            public ViewRenderableConsumer(Action<ViewRenderable> action)
            {
                _completed = action;
            }

            public void Accept(Java.Lang.Object t)
            {
                _completed(t.JavaCast<ViewRenderable>());
            }
        }
    }
}
