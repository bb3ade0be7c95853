// Stand-in for the Android platform (ARCore binding): Google.AR.Core. The device has AR unless ArWorld.Available is off
// (the device's --no-ar): then ARCore reports the device as not capable and a session cannot be made (ARCore is not
// installed). With AR, the camera stands 1.3 m above a floor of 4 m by 4 m around the origin and its centre points
// where ArWorld.AimAt says (the device's ar aim); a session's frames track the camera, the floor is found once plane
// finding is on, and a hit test meets the floor where the camera's centre line does. When ArWorld.See names an image
// (the device's ar image), the next frame of a session whose augmented image database holds that name has the image
// among its updated trackables, tracked. A database file is the images' names, one a line. Poses, configurations and
// hit results keep what they are given.

using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;
using Android.Runtime;
using Google.AR.Core.Exceptions;

namespace Google.AR.Core
{
	/// <summary>Whether the device can run ARCore and whether ARCore is installed.</summary>
	[Register ("com/google/ar/core/ArCoreApk", DoNotGenerateAcw = true)]
	public partial class ArCoreApk : Java.Lang.Object
	{
		static readonly ArCoreApk instance = new ArCoreApk ();

		ArCoreApk ()
		{
		}

		public static ArCoreApk Instance => instance;

		/// <summary>Installed on a device with AR, else not capable.</summary>
		public virtual Availability CheckAvailability (Context context) => ArWorld.Available ? Availability.SupportedInstalled : Availability.UnsupportedDeviceNotCapable;

		[Register ("com/google/ar/core/ArCoreApk$Availability", DoNotGenerateAcw = true)]
		public sealed partial class Availability : Java.Lang.Enum
		{
			readonly string name;

			Availability (string name, bool supported, bool unsupported, bool transient, bool unknown)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				this.name = name;
				IsSupported = supported;
				IsUnsupported = unsupported;
				IsTransient = transient;
				IsUnknown = unknown;
			}

			public bool IsSupported { get; }

			public bool IsUnsupported { get; }

			public bool IsTransient { get; }

			public bool IsUnknown { get; }

			public override string ToString () => name;

			public static Availability UnknownError { get; } = new Availability ("UNKNOWN_ERROR", false, false, false, true);
			public static Availability UnknownChecking { get; } = new Availability ("UNKNOWN_CHECKING", false, false, true, true);
			public static Availability UnknownTimedOut { get; } = new Availability ("UNKNOWN_TIMED_OUT", false, false, false, true);
			public static Availability UnsupportedDeviceNotCapable { get; } = new Availability ("UNSUPPORTED_DEVICE_NOT_CAPABLE", false, true, false, false);
			public static Availability SupportedNotInstalled { get; } = new Availability ("SUPPORTED_NOT_INSTALLED", true, false, false, false);
			public static Availability SupportedApkTooOld { get; } = new Availability ("SUPPORTED_APK_TOO_OLD", true, false, false, false);
			public static Availability SupportedInstalled { get; } = new Availability ("SUPPORTED_INSTALLED", true, false, false, false);
		}
	}

	/// <summary>What the device's AR camera sees: whether there is AR, the floor, and the point the camera's centre is aimed at.</summary>
	public static class ArWorld
	{
		/// <summary>The camera's height above the floor, in metres; it stands over the origin.</summary>
		public const float CameraHeight = 1.3f;

		static float [] aim = { 0, CameraHeight, -1 };

		/// <summary>Whether the device has AR (ARCore installed on a capable device).</summary>
		public static bool Available { get; set; } = true;

		/// <summary>The point, in metres (y up, the floor at 0), that the centre of the camera is aimed at: at first straight ahead, level.</summary>
		public static float [] Aim => (float []) aim.Clone ();

		/// <summary>Raised when what the camera sees may change (it is aimed elsewhere, a session is configured), so the scenes showing get a new frame.</summary>
		public static event Action Changed;

		public static void AimAt (float x, float y, float z)
		{
			aim = new [] { x, y, z };
			Changed?.Invoke ();
		}

		internal static void Change () => Changed?.Invoke ();

		/// <summary>The image the camera saw last, and how many sightings there have been: each is one new frame's.</summary>
		internal static string SeenImage { get; private set; }

		internal static int Sightings { get; private set; }

		/// <summary>The camera sees the image of that name (a stamp's picture held in front of it).</summary>
		public static void See (string imageName)
		{
			SeenImage = imageName;
			Sightings++;
			Changed?.Invoke ();
		}

		/// <summary>The floor: a horizontal plane at height 0, 4 m by 4 m around the origin.</summary>
		internal static Plane Floor { get; } = new Plane (Plane.Type.HorizontalUpwardFacing, Pose.Identity, 4, 4);
	}

	/// <summary>Whether something is tracked by AR.</summary>
	[Register ("com/google/ar/core/TrackingState", DoNotGenerateAcw = true)]
	public sealed partial class TrackingState : Java.Lang.Enum
	{
		readonly string name;

		TrackingState (string name)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			this.name = name;
		}

		public override string ToString () => name;

		public static TrackingState Tracking { get; } = new TrackingState ("TRACKING");
		public static TrackingState Paused { get; } = new TrackingState ("PAUSED");
		public static TrackingState Stopped { get; } = new TrackingState ("STOPPED");
	}

	/// <summary>A position and rotation in world space: translation (Tx, Ty, Tz) and rotation quaternion (Qx, Qy, Qz, Qw).</summary>
	[Register ("com/google/ar/core/Pose", DoNotGenerateAcw = true)]
	public partial class Pose : Java.Lang.Object
	{
		readonly float [] translation;
		readonly float [] rotation;

		public Pose (float [] translation, float [] rotation)
		{
			this.translation = (float []) (translation ?? new float [3]).Clone ();
			this.rotation = (float []) (rotation ?? new float [] { 0, 0, 0, 1 }).Clone ();
		}

		public static Pose Identity { get; } = new Pose (new float [3], new float [] { 0, 0, 0, 1 });

		public float Tx () => translation [0];

		public float Ty () => translation [1];

		public float Tz () => translation [2];

		public float Qx () => rotation [0];

		public float Qy () => rotation [1];

		public float Qz () => rotation [2];

		public float Qw () => rotation [3];

		public override string ToString () => string.Format (System.Globalization.CultureInfo.InvariantCulture, "t:[x:{0:0.###}, y:{1:0.###}, z:{2:0.###}], q:[x:{3:0.##}, y:{4:0.##}, z:{5:0.##}, w:{6:0.##}]", Tx (), Ty (), Tz (), Qx (), Qy (), Qz (), Qw ());
	}

	/// <summary>Something AR tracks in the world, such as a plane.</summary>
	[Register ("com/google/ar/core/Trackable", DoNotGenerateAcw = true)]
	public partial interface ITrackable : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		TrackingState TrackingState { get; }
	}

	/// <summary>A fixed place in the world, kept while it is attached.</summary>
	[Register ("com/google/ar/core/Anchor", DoNotGenerateAcw = true)]
	public partial class Anchor : Java.Lang.Object
	{
		internal Anchor (Pose pose) => Pose = pose;

		public Pose Pose { get; }

		public TrackingState TrackingState { get; private set; } = TrackingState.Tracking;

		/// <summary>Stops the anchor being tracked.</summary>
		public void Detach () => TrackingState = TrackingState.Stopped;
	}

	/// <summary>A flat surface found in the world, with its extent and outline.</summary>
	[Register ("com/google/ar/core/Plane", DoNotGenerateAcw = true)]
	public partial class Plane : Java.Lang.Object, ITrackable
	{
		readonly Type type;

		internal Plane (Type type, Pose centerPose, float extentX, float extentZ)
		{
			this.type = type;
			CenterPose = centerPose;
			ExtentX = extentX;
			ExtentZ = extentZ;
		}

		[Register ("com/google/ar/core/Plane$Type", DoNotGenerateAcw = true)]
		public sealed partial class Type : Java.Lang.Enum
		{
			readonly string name;

			Type (string name)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				this.name = name;
			}

			public override string ToString () => name;

			public static Type HorizontalUpwardFacing { get; } = new Type ("HORIZONTAL_UPWARD_FACING");
			public static Type HorizontalDownwardFacing { get; } = new Type ("HORIZONTAL_DOWNWARD_FACING");
			public static Type Vertical { get; } = new Type ("VERTICAL");
		}

		public Pose CenterPose { get; }

		public float ExtentX { get; }

		public float ExtentZ { get; }

		public TrackingState TrackingState { get; internal set; } = TrackingState.Tracking;

		/// <summary>The plane's kind (this hides object.GetType, as in the binding).</summary>
		public new Type GetType () => type;

		/// <summary>Whether the pose lies over the plane: within its extent around its centre (the plane's own axes).</summary>
		public bool IsPoseInPolygon (Pose pose)
		{
			if (pose == null)
				return false;
			return Math.Abs (pose.Tx () - CenterPose.Tx ()) <= ExtentX / 2 && Math.Abs (pose.Tz () - CenterPose.Tz ()) <= ExtentZ / 2;
		}
	}

	/// <summary>Where a ray from the screen met something tracked.</summary>
	[Register ("com/google/ar/core/HitResult", DoNotGenerateAcw = true)]
	public partial class HitResult : Java.Lang.Object
	{
		internal HitResult (Pose hitPose, ITrackable trackable, float distance)
		{
			HitPose = hitPose;
			Trackable = trackable;
			Distance = distance;
		}

		public Pose HitPose { get; }

		public ITrackable Trackable { get; }

		public float Distance { get; }

		public Anchor CreateAnchor () => new Anchor (HitPose);
	}

	/// <summary>The AR camera's state in a frame.</summary>
	[Register ("com/google/ar/core/Camera", DoNotGenerateAcw = true)]
	public partial class Camera : Java.Lang.Object
	{
		internal Camera (TrackingState trackingState, Pose pose)
		{
			TrackingState = trackingState;
			Pose = pose;
		}

		public TrackingState TrackingState { get; }

		public Pose Pose { get; }
	}

	/// <summary>What AR knew at one moment: the camera and what a screen point hits.</summary>
	[Register ("com/google/ar/core/Frame", DoNotGenerateAcw = true)]
	public partial class Frame : Java.Lang.Object
	{
		readonly IList<HitResult> hits;

		readonly IList<ITrackable> updated;

		internal Frame (Camera camera, IList<HitResult> hits, IList<ITrackable> updated = null)
		{
			Camera = camera;
			this.hits = hits ?? new List<HitResult> ();
			this.updated = updated ?? new List<ITrackable> ();
		}

		public Camera Camera { get; }

		/// <summary>What a ray through the screen point hits, nearest first: the line through the camera's centre, as the app's points are its centre.</summary>
		public IList<HitResult> HitTest (float xPx, float yPx) => new List<HitResult> (hits);

		/// <summary>What changed in this frame, of the class asked for.</summary>
		public System.Collections.ICollection GetUpdatedTrackables (Java.Lang.Class filterType)
		{
			var list = new List<ITrackable> ();
			foreach (var trackable in updated)
				if (filterType?.Type == null || filterType.Type.IsInstanceOfType (trackable))
					list.Add (trackable);
			return list;
		}
	}

	/// <summary>An image of the session's database found in the camera's view.</summary>
	[Register ("com/google/ar/core/AugmentedImage", DoNotGenerateAcw = true)]
	public partial class AugmentedImage : Java.Lang.Object, ITrackable
	{
		internal AugmentedImage (string name) => Name = name;

		public string Name { get; }

		public TrackingState TrackingState { get; } = TrackingState.Tracking;
	}

	/// <summary>Images AR looks for, read from a database file made for ARCore.</summary>
	[Register ("com/google/ar/core/AugmentedImageDatabase", DoNotGenerateAcw = true)]
	public partial class AugmentedImageDatabase : Java.Lang.Object
	{
		public AugmentedImageDatabase (Session session)
		{
		}

		/// <summary>The database in the stream: the images' names, one a line.</summary>
		public static AugmentedImageDatabase Deserialize (Session session, Stream inputStream)
		{
			if (inputStream == null)
				throw new ArgumentNullException (nameof (inputStream));
			var database = new AugmentedImageDatabase (session);
			using (var reader = new StreamReader (inputStream)) {
				string line;
				while ((line = reader.ReadLine ()) != null)
					if (line.Trim ().Length > 0)
						database.names.Add (line.Trim ());
			}
			return database;
		}

		readonly List<string> names = new List<string> ();

		internal bool Holds (string name) => names.Contains (name);
	}

	/// <summary>How a session runs: which of its features are on.</summary>
	[Register ("com/google/ar/core/Config", DoNotGenerateAcw = true)]
	public partial class Config : Java.Lang.Object
	{
		public Config (Session session)
		{
		}

		internal Config (Config other)
		{
			AugmentedImageDatabase = other.AugmentedImageDatabase;
			Update = other.Update;
			LightEstimation = other.LightEstimation;
			Focus = other.Focus;
			PlaneFinding = other.PlaneFinding;
		}

		internal AugmentedImageDatabase AugmentedImageDatabase { get; private set; }

		internal UpdateMode Update { get; private set; } = UpdateMode.Blocking;

		internal LightEstimationMode LightEstimation { get; private set; } = LightEstimationMode.AmbientIntensity;

		internal FocusMode Focus { get; private set; } = FocusMode.Fixed;

		internal PlaneFindingMode PlaneFinding { get; private set; } = PlaneFindingMode.Horizontal;

		public Config SetAugmentedImageDatabase (AugmentedImageDatabase database)
		{
			AugmentedImageDatabase = database;
			return this;
		}

		public Config SetUpdateMode (UpdateMode mode)
		{
			Update = mode;
			return this;
		}

		public Config SetLightEstimationMode (LightEstimationMode mode)
		{
			LightEstimation = mode;
			return this;
		}

		public Config SetFocusMode (FocusMode mode)
		{
			Focus = mode;
			return this;
		}

		public Config SetPlaneFindingMode (PlaneFindingMode mode)
		{
			PlaneFinding = mode;
			return this;
		}

		[Register ("com/google/ar/core/Config$UpdateMode", DoNotGenerateAcw = true)]
		public sealed partial class UpdateMode : Java.Lang.Enum
		{
			readonly string name;

			UpdateMode (string name)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				this.name = name;
			}

			public override string ToString () => name;

			public static UpdateMode Blocking { get; } = new UpdateMode ("BLOCKING");
			public static UpdateMode LatestCameraImage { get; } = new UpdateMode ("LATEST_CAMERA_IMAGE");
		}

		[Register ("com/google/ar/core/Config$LightEstimationMode", DoNotGenerateAcw = true)]
		public sealed partial class LightEstimationMode : Java.Lang.Enum
		{
			readonly string name;

			LightEstimationMode (string name)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				this.name = name;
			}

			public override string ToString () => name;

			public static LightEstimationMode Disabled { get; } = new LightEstimationMode ("DISABLED");
			public static LightEstimationMode AmbientIntensity { get; } = new LightEstimationMode ("AMBIENT_INTENSITY");
			public static LightEstimationMode EnvironmentalHdr { get; } = new LightEstimationMode ("ENVIRONMENTAL_HDR");
		}

		[Register ("com/google/ar/core/Config$FocusMode", DoNotGenerateAcw = true)]
		public sealed partial class FocusMode : Java.Lang.Enum
		{
			readonly string name;

			FocusMode (string name)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				this.name = name;
			}

			public override string ToString () => name;

			public static FocusMode Fixed { get; } = new FocusMode ("FIXED");
			public static FocusMode Auto { get; } = new FocusMode ("AUTO");
		}

		[Register ("com/google/ar/core/Config$PlaneFindingMode", DoNotGenerateAcw = true)]
		public sealed partial class PlaneFindingMode : Java.Lang.Enum
		{
			readonly string name;

			PlaneFindingMode (string name)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				this.name = name;
			}

			public override string ToString () => name;

			public static PlaneFindingMode Disabled { get; } = new PlaneFindingMode ("DISABLED");
			public static PlaneFindingMode Horizontal { get; } = new PlaneFindingMode ("HORIZONTAL");
			public static PlaneFindingMode Vertical { get; } = new PlaneFindingMode ("VERTICAL");
			public static PlaneFindingMode HorizontalAndVertical { get; } = new PlaneFindingMode ("HORIZONTAL_AND_VERTICAL");
		}
	}

	/// <summary>An AR session over the device's camera. Without AR on the device none can be made.</summary>
	[Register ("com/google/ar/core/Session", DoNotGenerateAcw = true)]
	public partial class Session : Java.Lang.Object
	{
		Config config;
		bool closed;
		bool floorFound;
		int sightingsSeen = ArWorld.Sightings;

		/// <summary>Throws UnavailableArcoreNotInstalledException where the device has no AR.</summary>
		public Session (Context context)
		{
			if (context == null)
				throw new ArgumentNullException (nameof (context));
			if (!ArWorld.Available)
				throw new UnavailableArcoreNotInstalledException ();
		}

		internal bool Resumed { get; private set; }

		/// <summary>
		/// The frame of this moment: the camera tracking at its place, aimed where ArWorld says; once plane finding is on
		/// the floor is found, and the camera's centre line hits it where the line goes down to it. An image seen since the
		/// last frame is updated in this one if the database holds it.
		/// </summary>
		internal Frame Update ()
		{
			var aim = ArWorld.Aim;
			float dx = aim [0], dy = aim [1] - ArWorld.CameraHeight, dz = aim [2];
			var length = (float) Math.Sqrt (dx * dx + dy * dy + dz * dz);
			if (length > 0) {
				dx /= length;
				dy /= length;
				dz /= length;
			}
			var camera = new Camera (TrackingState.Tracking, new Pose (new [] { 0, ArWorld.CameraHeight, 0 }, LookRotation (dx, dy, dz)));
			var hits = new List<HitResult> ();
			var planeFinding = (config ?? new Config (this)).PlaneFinding;
			if (planeFinding != Config.PlaneFindingMode.Disabled && planeFinding != Config.PlaneFindingMode.Vertical)
				floorFound = true;
			if (floorFound && dy < 0) {
				var t = ArWorld.CameraHeight / -dy;
				hits.Add (new HitResult (new Pose (new [] { dx * t, 0, dz * t }, null), ArWorld.Floor, t));
			}
			var updated = new List<ITrackable> ();
			if (sightingsSeen != ArWorld.Sightings) {
				sightingsSeen = ArWorld.Sightings;
				if (config?.AugmentedImageDatabase?.Holds (ArWorld.SeenImage) == true)
					updated.Add (new AugmentedImage (ArWorld.SeenImage));
			}
			return new Frame (camera, hits, updated);
		}

		/// <summary>
		/// The rotation that turns the camera's forward (-z) to the direction, keeping y up; looking straight down or up,
		/// the camera's top turns to the far side (-z).
		/// </summary>
		static float [] LookRotation (float fx, float fy, float fz)
		{
			var up = Math.Sqrt (fx * fx + fz * fz) < 1e-6 ? Sceneform.Math.Vector3.Forward () : Sceneform.Math.Vector3.Up ();
			var rotation = Sceneform.Math.Quaternion.LookRotation (new Sceneform.Math.Vector3 (fx, fy, fz), up);
			return new [] { rotation.X, rotation.Y, rotation.Z, rotation.W };
		}

		/// <summary>A copy of the configuration in use.</summary>
		public Config Config => new Config (config ?? new Config (this));

		public void Configure (Config config)
		{
			if (closed)
				throw new Java.Lang.IllegalStateException ("Session is closed");
			this.config = new Config (config ?? throw new ArgumentNullException (nameof (config)));
			ArWorld.Change ();
		}

		public void Resume ()
		{
			if (closed)
				throw new Java.Lang.IllegalStateException ("Session is closed");
			Resumed = true;
		}

		public void Pause () => Resumed = false;

		public void Close ()
		{
			closed = true;
			Resumed = false;
		}
	}
}
