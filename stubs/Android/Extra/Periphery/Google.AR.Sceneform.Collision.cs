// Stand-in for the Android platform (Sceneform binding): Google.AR.Sceneform.Collision, rays and what they hit.

using System;
using Android.Runtime;
using Google.AR.Sceneform.Math;

namespace Google.AR.Sceneform.Collision
{
	/// <summary>A half-line from an origin in a direction.</summary>
	[Register ("com/google/ar/sceneform/collision/Ray", DoNotGenerateAcw = true)]
	public partial class Ray : Java.Lang.Object
	{
		public Ray ()
			: this (Vector3.Zero (), Vector3.Forward ())
		{
		}

		public Ray (Vector3 origin, Vector3 direction)
		{
			Origin = new Vector3 (origin ?? throw new ArgumentNullException (nameof (origin)));
			Direction = (direction ?? throw new ArgumentNullException (nameof (direction))).Normalized ();
		}

		public Vector3 Origin { get; set; }

		public Vector3 Direction { get; set; }

		public Vector3 GetPoint (float distance) => Vector3.Add (Origin, Direction.Scaled (distance));
	}

	/// <summary>Where a ray hit something: the distance along it and the point.</summary>
	[Register ("com/google/ar/sceneform/collision/RayHit", DoNotGenerateAcw = true)]
	public partial class RayHit : Java.Lang.Object
	{
		public RayHit ()
		{
			Reset ();
		}

		public float Distance { get; set; }

		public Vector3 Point { get; set; }

		public void Reset ()
		{
			Distance = float.MaxValue;
			Point = Vector3.Zero ();
		}
	}

	/// <summary>A box that rays can hit, in its node's own space.</summary>
	[Register ("com/google/ar/sceneform/collision/Box", DoNotGenerateAcw = true)]
	public partial class Box : Java.Lang.Object
	{
		public Box (Vector3 size, Vector3 center)
		{
			Size = new Vector3 (size);
			Center = new Vector3 (center);
		}

		public Vector3 Size { get; }

		public Vector3 Center { get; }

		/// <summary>The distance along the ray (in the box's space) at which it enters the box, or null if it misses.</summary>
		internal float? Intersect (Vector3 origin, Vector3 direction)
		{
			float near = float.MinValue, far = float.MaxValue;
			float [] o = { origin.X, origin.Y, origin.Z };
			float [] d = { direction.X, direction.Y, direction.Z };
			float [] min = { Center.X - Size.X / 2, Center.Y - Size.Y / 2, Center.Z - Size.Z / 2 };
			float [] max = { Center.X + Size.X / 2, Center.Y + Size.Y / 2, Center.Z + Size.Z / 2 };
			for (int i = 0; i < 3; i++) {
				if (System.Math.Abs (d [i]) < 1e-9f) {
					if (o [i] < min [i] || o [i] > max [i])
						return null;
					continue;
				}
				float t1 = (min [i] - o [i]) / d [i];
				float t2 = (max [i] - o [i]) / d [i];
				near = System.Math.Max (near, System.Math.Min (t1, t2));
				far = System.Math.Min (far, System.Math.Max (t1, t2));
			}
			if (near > far || far < 0)
				return null;
			return System.Math.Max (near, 0f);
		}
	}
}
