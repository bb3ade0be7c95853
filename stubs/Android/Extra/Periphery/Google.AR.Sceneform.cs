// Stand-in for the Android platform (Sceneform binding): Google.AR.Sceneform, the scene graph. Nodes keep their place,
// rotation and scale relative to their parent, and their world values are worked out for real; rays hit the boxes of
// their renderables. Nothing is rendered. An AR scene view with a resumed session gets a camera frame whenever what the
// camera sees may have changed (the view resumed, the session configured, the camera aimed elsewhere, a touch): the
// scene's camera takes the AR camera's pose, and the scene's nodes and update listeners are updated with the frame.

using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Google.AR.Core;
using Google.AR.Sceneform.Collision;
using Google.AR.Sceneform.Math;
using Google.AR.Sceneform.Rendering;

namespace Google.AR.Sceneform
{
	/// <summary>Something that holds nodes: the scene or another node.</summary>
	[Register ("com/google/ar/sceneform/NodeParent", DoNotGenerateAcw = true)]
	public abstract partial class NodeParent : Java.Lang.Object
	{
		readonly List<Node> children = new List<Node> ();

		private protected NodeParent ()
		{
		}

		public IList<Node> Children => children.AsReadOnly ();

		public void AddChild (Node child)
		{
			if (child == null)
				throw new ArgumentNullException (nameof (child));
			child.SetParent (this);
		}

		public void RemoveChild (Node child)
		{
			if (child != null && children.Contains (child))
				child.SetParent (null);
		}

		internal void Attach (Node child) => children.Add (child);

		internal void Detach (Node child) => children.Remove (child);

		/// <summary>Every node below this one, depth first.</summary>
		internal IEnumerable<Node> Descendants ()
		{
			foreach (var child in children.ToList ()) {
				yield return child;
				foreach (var grandChild in child.Descendants ())
					yield return grandChild;
			}
		}
	}

	/// <summary>A node of the scene: a place, rotation and scale relative to its parent, and what it shows.</summary>
	[Register ("com/google/ar/sceneform/Node", DoNotGenerateAcw = true)]
	public partial class Node : NodeParent
	{
		readonly List<IOnUpdateListener> updateListeners = new List<IOnUpdateListener> ();
		NodeParent parent;
		Vector3 localPosition = Vector3.Zero ();
		Quaternion localRotation = Quaternion.Identity ();
		Vector3 localScale = new Vector3 (1, 1, 1);

		public Node ()
		{
		}

		[Register ("com/google/ar/sceneform/Node$OnUpdateListener", DoNotGenerateAcw = true)]
		public partial interface IOnUpdateListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
		{
			void OnUpdated (Node node, FrameTime frameTime);
		}

		public string Name { get; set; } = "Node";

		public bool Enabled { get; set; } = true;

		public Renderable Renderable { get; set; }

		/// <summary>The parent node, or null when the node is at the top of the scene or in none.</summary>
		public Node Parent => parent as Node;

		/// <summary>The scene the node is in, or null.</summary>
		public virtual Scene Scene {
			get {
				for (var p = parent; p != null; p = (p as Node)?.parent)
					if (p is Scene scene)
						return scene;
				return null;
			}
		}

		/// <summary>Whether the node is enabled, in a scene, and every node above it is active.</summary>
		public bool IsActive => Enabled && Scene != null && (Parent == null || Parent.IsActive);

		public virtual void SetParent (NodeParent parent)
		{
			if (parent == this)
				throw new Java.Lang.IllegalArgumentException ("Cannot set a node's parent to itself.");
			if (parent is Node node && node.IsDescendantOf (this))
				throw new Java.Lang.IllegalArgumentException ("Cannot set a node's parent to one of its descendants.");
			this.parent?.Detach (this);
			this.parent = parent;
			parent?.Attach (this);
		}

		public bool IsDescendantOf (NodeParent ancestor)
		{
			for (var p = parent; p != null; p = (p as Node)?.parent)
				if (p == ancestor)
					return true;
			return false;
		}

		public void AddOnUpdateListener (IOnUpdateListener listener)
		{
			if (listener != null && !updateListeners.Contains (listener))
				updateListeners.Add (listener);
		}

		public void RemoveOnUpdateListener (IOnUpdateListener listener) => updateListeners.Remove (listener);

		/// <summary>Called on each frame while the node is active.</summary>
		public virtual void OnUpdate (FrameTime frameTime)
		{
		}

		/// <summary>Called when a touch hits the node; true when it was handled.</summary>
		public virtual bool OnTouchEvent (HitTestResult hitTestResult, MotionEvent motionEvent) => false;

		internal void DispatchUpdate (FrameTime frameTime)
		{
			OnUpdate (frameTime);
			foreach (var listener in updateListeners.ToList ())
				listener.OnUpdated (this, frameTime);
		}

		public virtual Vector3 LocalPosition {
			get => new Vector3 (localPosition);
			set => localPosition = new Vector3 (value ?? throw new ArgumentNullException (nameof (value)));
		}

		public virtual Quaternion LocalRotation {
			get => new Quaternion (localRotation);
			set => localRotation = (value ?? throw new ArgumentNullException (nameof (value))).Normalized ();
		}

		public virtual Vector3 LocalScale {
			get => new Vector3 (localScale);
			set => localScale = new Vector3 (value ?? throw new ArgumentNullException (nameof (value)));
		}

		/// <summary>The position in the scene: the parent's transform applied to the local position.</summary>
		public virtual Vector3 WorldPosition {
			get => Parent == null ? LocalPosition : Parent.LocalToWorldPoint (localPosition);
			set => LocalPosition = Parent == null ? value : Parent.WorldToLocalPoint (value);
		}

		public virtual Quaternion WorldRotation {
			get => Parent == null ? LocalRotation : Quaternion.Multiply (Parent.WorldRotation, localRotation);
			set => LocalRotation = Parent == null ? value : Quaternion.Multiply (Parent.WorldRotation.Inverted (), value);
		}

		public virtual Vector3 WorldScale {
			get {
				if (Parent == null)
					return LocalScale;
				var p = Parent.WorldScale;
				return new Vector3 (p.X * localScale.X, p.Y * localScale.Y, p.Z * localScale.Z);
			}
			set {
				if (Parent == null) {
					LocalScale = value;
					return;
				}
				var p = Parent.WorldScale;
				LocalScale = new Vector3 (Divide (value.X, p.X), Divide (value.Y, p.Y), Divide (value.Z, p.Z));
			}
		}

		static float Divide (float a, float b) => b == 0 ? 0 : a / b;

		/// <summary>A point in this node's space, in the scene's.</summary>
		public Vector3 LocalToWorldPoint (Vector3 point)
		{
			var scale = WorldScale;
			var scaled = new Vector3 (point.X * scale.X, point.Y * scale.Y, point.Z * scale.Z);
			return Vector3.Add (WorldPosition, Quaternion.RotateVector (WorldRotation, scaled));
		}

		/// <summary>A point in the scene's space, in this node's.</summary>
		public Vector3 WorldToLocalPoint (Vector3 point)
		{
			var rotated = Quaternion.RotateVector (WorldRotation.Inverted (), Vector3.Subtract (point, WorldPosition));
			var scale = WorldScale;
			return new Vector3 (Divide (rotated.X, scale.X), Divide (rotated.Y, scale.Y), Divide (rotated.Z, scale.Z));
		}

		public Vector3 LocalToWorldDirection (Vector3 direction) => Quaternion.RotateVector (WorldRotation, direction);

		public Vector3 WorldToLocalDirection (Vector3 direction) => Quaternion.RotateVector (WorldRotation.Inverted (), direction);

		public Vector3 Forward => LocalToWorldDirection (Vector3.Forward ());

		public Vector3 Back => LocalToWorldDirection (Vector3.Back ());

		public Vector3 Left => LocalToWorldDirection (Vector3.Left ());

		public Vector3 Right => LocalToWorldDirection (Vector3.Right ());

		public Vector3 Up => LocalToWorldDirection (Vector3.Up ());

		public Vector3 Down => LocalToWorldDirection (Vector3.Down ());

		/// <summary>The distance along the ray at which it meets this node's collision box, or null.</summary>
		internal float? Intersect (Ray ray)
		{
			var box = Renderable?.CollisionShape;
			if (box == null)
				return null;
			var origin = WorldToLocalPoint (ray.Origin);
			var through = WorldToLocalPoint (Vector3.Add (ray.Origin, ray.Direction));
			var direction = Vector3.Subtract (through, origin);
			var t = box.Intersect (origin, direction);
			return t;
		}

		public override string ToString () => "Node(" + Name + ")";
	}

	/// <summary>A node fixed to an AR anchor: it sits where the anchor is.</summary>
	[Register ("com/google/ar/sceneform/AnchorNode", DoNotGenerateAcw = true)]
	public partial class AnchorNode : Node
	{
		Anchor anchor;

		public AnchorNode ()
		{
		}

		public AnchorNode (Anchor anchor) => Anchor = anchor;

		public Anchor Anchor {
			get => anchor;
			set {
				anchor = value;
				var pose = anchor?.Pose;
				if (pose == null)
					return;
				WorldPosition = new Vector3 (pose.Tx (), pose.Ty (), pose.Tz ());
				WorldRotation = new Quaternion (pose.Qx (), pose.Qy (), pose.Qz (), pose.Qw ());
			}
		}
	}

	/// <summary>The scene's camera: it takes the AR camera's pose with each frame; with no AR it stays at the origin, looking forward.</summary>
	[Register ("com/google/ar/sceneform/Camera", DoNotGenerateAcw = true)]
	public partial class Camera : Node
	{
		internal Camera (Scene scene)
		{
			Name = "Camera";
			SetParent (scene);
		}
	}

	/// <summary>The time of a frame: since the last one and since the scene began.</summary>
	[Register ("com/google/ar/sceneform/FrameTime", DoNotGenerateAcw = true)]
	public partial class FrameTime : Java.Lang.Object
	{
		public FrameTime ()
		{
		}

		internal FrameTime (float deltaSeconds, float startSeconds)
		{
			DeltaSeconds = deltaSeconds;
			StartSeconds = startSeconds;
		}

		public float DeltaSeconds { get; }

		public float StartSeconds { get; }
	}

	/// <summary>What a ray met: the nearest node and where.</summary>
	[Register ("com/google/ar/sceneform/HitTestResult", DoNotGenerateAcw = true)]
	public partial class HitTestResult : RayHit
	{
		public HitTestResult ()
		{
		}

		public Node Node { get; set; }
	}

	/// <summary>The tree of nodes a scene view shows, with its camera.</summary>
	[Register ("com/google/ar/sceneform/Scene", DoNotGenerateAcw = true)]
	public partial class Scene : NodeParent
	{
		readonly List<IOnUpdateListener> updateListeners = new List<IOnUpdateListener> ();

		internal Scene (SceneView view)
		{
			View = view;
			Camera = new Camera (this);
		}

		[Register ("com/google/ar/sceneform/Scene$OnUpdateListener", DoNotGenerateAcw = true)]
		public partial interface IOnUpdateListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
		{
			void OnUpdate (FrameTime frameTime);
		}

		public partial class TouchEventArgs : EventArgs
		{
			public TouchEventArgs (bool handled, HitTestResult hitTestResult, MotionEvent motionEvent)
			{
				Handled = handled;
				HitTestResult = hitTestResult;
				MotionEvent = motionEvent;
			}

			public bool Handled { get; set; }

			public HitTestResult HitTestResult { get; }

			public MotionEvent MotionEvent { get; }
		}

		public SceneView View { get; }

		public Camera Camera { get; }

		/// <summary>Raised for each touch on the scene view, with the node the touch hit, if any.</summary>
		public event EventHandler<TouchEventArgs> Touch;

		public void AddOnUpdateListener (IOnUpdateListener onUpdateListener)
		{
			if (onUpdateListener != null && !updateListeners.Contains (onUpdateListener))
				updateListeners.Add (onUpdateListener);
		}

		public void RemoveOnUpdateListener (IOnUpdateListener onUpdateListener) => updateListeners.Remove (onUpdateListener);

		/// <summary>A frame: each active node is updated, then each update listener.</summary>
		internal void DispatchUpdate (FrameTime frameTime)
		{
			foreach (var node in Descendants ().Where (n => n.IsActive).ToList ())
				node.DispatchUpdate (frameTime);
			foreach (var listener in updateListeners.ToList ())
				listener.OnUpdate (frameTime);
		}

		/// <summary>The nearest active node whose collision box the ray meets; an empty result when none is met.</summary>
		public HitTestResult HitTest (Ray ray)
		{
			if (ray == null)
				throw new ArgumentNullException (nameof (ray));
			var result = new HitTestResult ();
			foreach (var node in Descendants ()) {
				if (!node.IsActive)
					continue;
				var distance = node.Intersect (ray);
				if (distance.HasValue && distance.Value < result.Distance) {
					result.Distance = distance.Value;
					result.Point = ray.GetPoint (distance.Value);
					result.Node = node;
				}
			}
			return result;
		}

		/// <summary>
		/// A touch on the view: the touch reaches the scene's listeners with what it hit. With no AR camera image to
		/// project through, a screen point meets no node here.
		/// </summary>
		internal bool DispatchTouchEvent (MotionEvent motionEvent)
		{
			var args = new TouchEventArgs (false, new HitTestResult (), motionEvent);
			Touch?.Invoke (this, args);
			return args.Handled || Touch != null;
		}
	}

	/// <summary>A view that shows a scene. Nothing is drawn on this device.</summary>
	[Register ("com/google/ar/sceneform/SceneView", DoNotGenerateAcw = true)]
	public partial class SceneView : View
	{
		public SceneView (Context context)
			: base (context)
		{
			Scene = new Scene (this);
		}

		public SceneView (Context context, IAttributeSet attrs)
			: base (context, attrs)
		{
			Scene = new Scene (this);
		}

		protected SceneView (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
			Scene = new Scene (this);
		}

		public Scene Scene { get; }

		internal bool Paused { get; private set; } = true;

		internal bool Destroyed { get; private set; }

		public virtual void Resume () => Paused = false;

		public virtual void Pause () => Paused = true;

		public virtual void Destroy ()
		{
			Paused = true;
			Destroyed = true;
		}

		public override bool OnTouchEvent (MotionEvent e) => Scene.DispatchTouchEvent (e) || base.OnTouchEvent (e);
	}

	/// <summary>A scene view over the AR camera: while resumed with a session it gets the camera's frames; else ArFrame is null.</summary>
	[Register ("com/google/ar/sceneform/ArSceneView", DoNotGenerateAcw = true)]
	public partial class ArSceneView : SceneView
	{
		static readonly List<WeakReference<ArSceneView>> views = new List<WeakReference<ArSceneView>> ();
		static readonly DateTime started = DateTime.UtcNow;
		Frame frame;
		DateTime lastFrame = DateTime.UtcNow;
		bool framePosted;

		static ArSceneView ()
		{
			ArWorld.Changed += () => {
				lock (views) {
					views.RemoveAll (v => !v.TryGetTarget (out _));
					foreach (var reference in views)
						if (reference.TryGetTarget (out var view))
							view.PostFrame ();
				}
			};
		}

		public ArSceneView (Context context)
			: base (context)
		{
			Register ();
		}

		public ArSceneView (Context context, IAttributeSet attrs)
			: base (context, attrs)
		{
			Register ();
		}

		protected ArSceneView (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
			Register ();
		}

		void Register ()
		{
			lock (views)
				views.Add (new WeakReference<ArSceneView> (this));
		}

		/// <summary>The next frame comes on the UI thread, once for any number of changes before it.</summary>
		void PostFrame ()
		{
			if (framePosted || Session == null || Paused || Destroyed)
				return;
			framePosted = true;
			new global::Android.OS.Handler (global::Android.OS.Looper.MainLooper).Post (NextFrame);
		}

		void NextFrame ()
		{
			framePosted = false;
			if (Session == null || !Session.Resumed || Paused || Destroyed)
				return;
			frame = Session.Update ();
			var pose = frame.Camera.Pose;
			Scene.Camera.WorldPosition = new Vector3 (pose.Tx (), pose.Ty (), pose.Tz ());
			Scene.Camera.WorldRotation = new Quaternion (pose.Qx (), pose.Qy (), pose.Qz (), pose.Qw ());
			var now = DateTime.UtcNow;
			var frameTime = new FrameTime ((float) (now - lastFrame).TotalSeconds, (float) (now - started).TotalSeconds);
			lastFrame = now;
			Scene.DispatchUpdate (frameTime);
		}

		public Session Session { get; private set; }

		/// <summary>Sets the view's session up; a view that has one already keeps it (the second is ignored, with a warning).</summary>
		public void SetupSession (Session session)
		{
			if (Session != null) {
				global::Android.Util.Log.Warn ("ArSceneView", "The session has already been setup, cannot set it up again.");
				return;
			}
			Session = session ?? throw new ArgumentNullException (nameof (session));
		}

		/// <summary>The latest AR frame; none arrive without AR.</summary>
		public Frame ArFrame => frame;

		public override void Resume ()
		{
			Session?.Resume ();
			base.Resume ();
			PostFrame ();
		}

		public override bool OnTouchEvent (MotionEvent e)
		{
			var handled = base.OnTouchEvent (e);
			PostFrame ();
			return handled;
		}

		public override void Pause ()
		{
			Session?.Pause ();
			base.Pause ();
		}
	}
}
