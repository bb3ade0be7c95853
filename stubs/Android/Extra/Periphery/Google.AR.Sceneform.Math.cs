// Stand-in for the Android platform (Sceneform binding): Google.AR.Sceneform.Math, vectors and quaternions with their
// arithmetic done for real. Sceneform's axes: +Y up, -Z forward, +X right; angles are in degrees.

using System;
using Android.Animation;
using Android.Runtime;

namespace Google.AR.Sceneform.Math
{
	[Register ("com/google/ar/sceneform/math/MathHelper", DoNotGenerateAcw = true)]
	public partial class MathHelper : Java.Lang.Object
	{
		public const float FloatEpsilon = 1.0E-10f;

		MathHelper ()
		{
		}

		public static float Clamp (float value, float min, float max) => System.Math.Min (max, System.Math.Max (min, value));

		public static float Lerp (float a, float b, float t) => a + t * (b - a);

		/// <summary>Whether two values are equal within a small relative and absolute tolerance.</summary>
		public static bool AlmostEqualRelativeAndAbs (float a, float b)
		{
			const float maxDiff = 1.0E-10f;
			const float maxRelDiff = 1.1920929E-7f;
			float diff = System.Math.Abs (a - b);
			if (diff <= maxDiff)
				return true;
			float largest = System.Math.Max (System.Math.Abs (a), System.Math.Abs (b));
			return diff <= largest * maxRelDiff;
		}
	}

	/// <summary>A 3D vector.</summary>
	[Register ("com/google/ar/sceneform/math/Vector3", DoNotGenerateAcw = true)]
	public partial class Vector3 : Java.Lang.Object
	{
		public Vector3 ()
		{
		}

		public Vector3 (float x, float y, float z) => Set (x, y, z);

		public Vector3 (Vector3 v) => Set (v);

		public float X { get; set; }

		public float Y { get; set; }

		public float Z { get; set; }

		public void Set (Vector3 v) => Set (v.X, v.Y, v.Z);

		public void Set (float vx, float vy, float vz)
		{
			X = vx;
			Y = vy;
			Z = vz;
		}

		public static Vector3 Zero () => new Vector3 ();

		public static Vector3 Up () => new Vector3 (0, 1, 0);

		public static Vector3 Down () => new Vector3 (0, -1, 0);

		public static Vector3 Left () => new Vector3 (-1, 0, 0);

		public static Vector3 Right () => new Vector3 (1, 0, 0);

		public static Vector3 Forward () => new Vector3 (0, 0, -1);

		public static Vector3 Back () => new Vector3 (0, 0, 1);

		public static Vector3 Add (Vector3 lhs, Vector3 rhs) => new Vector3 (lhs.X + rhs.X, lhs.Y + rhs.Y, lhs.Z + rhs.Z);

		public static Vector3 Subtract (Vector3 lhs, Vector3 rhs) => new Vector3 (lhs.X - rhs.X, lhs.Y - rhs.Y, lhs.Z - rhs.Z);

		public static float Dot (Vector3 lhs, Vector3 rhs) => lhs.X * rhs.X + lhs.Y * rhs.Y + lhs.Z * rhs.Z;

		public static Vector3 Cross (Vector3 lhs, Vector3 rhs)
			=> new Vector3 (lhs.Y * rhs.Z - lhs.Z * rhs.Y, lhs.Z * rhs.X - lhs.X * rhs.Z, lhs.X * rhs.Y - lhs.Y * rhs.X);

		public static Vector3 Lerp (Vector3 start, Vector3 end, float deltaTime)
			=> new Vector3 (MathHelper.Lerp (start.X, end.X, deltaTime), MathHelper.Lerp (start.Y, end.Y, deltaTime), MathHelper.Lerp (start.Z, end.Z, deltaTime));

		/// <summary>The angle between the two vectors, in degrees (0 to 180).</summary>
		public static float AngleBetweenVectors (Vector3 a, Vector3 b)
		{
			float lengthProduct = a.Length () * b.Length ();
			if (MathHelper.AlmostEqualRelativeAndAbs (lengthProduct, 0f))
				return 0f;
			float cos = MathHelper.Clamp (Dot (a, b) / lengthProduct, -1f, 1f);
			return (float) (System.Math.Acos (cos) * 180 / System.Math.PI);
		}

		/// <summary>Whether the two vectors are equal within a small tolerance.</summary>
		public static bool Equals (Vector3 lhs, Vector3 rhs)
		{
			if (lhs == null || rhs == null)
				return ReferenceEquals (lhs, rhs);
			return MathHelper.AlmostEqualRelativeAndAbs (Dot (Subtract (lhs, rhs), Subtract (lhs, rhs)), 0f);
		}

		public float LengthSquared () => X * X + Y * Y + Z * Z;

		public float Length () => (float) System.Math.Sqrt (LengthSquared ());

		public Vector3 Scaled (float a) => new Vector3 (X * a, Y * a, Z * a);

		public Vector3 Negated () => new Vector3 (-X, -Y, -Z);

		/// <summary>The unit vector in this direction; a zero vector stays zero.</summary>
		public Vector3 Normalized ()
		{
			float lengthSquared = LengthSquared ();
			if (MathHelper.AlmostEqualRelativeAndAbs (lengthSquared, 0f))
				return Zero ();
			if (MathHelper.AlmostEqualRelativeAndAbs (lengthSquared, 1f))
				return new Vector3 (this);
			return Scaled ((float) (1 / System.Math.Sqrt (lengthSquared)));
		}

		public override bool Equals (object obj) => obj is Vector3 other && Equals (this, other);

		public override int GetHashCode () => HashCode.Combine (X, Y, Z);

		public override string ToString () => string.Format (System.Globalization.CultureInfo.InvariantCulture, "[x={0}, y={1}, z={2}]", X, Y, Z);
	}

	/// <summary>A rotation, as a unit quaternion (X, Y, Z, W).</summary>
	[Register ("com/google/ar/sceneform/math/Quaternion", DoNotGenerateAcw = true)]
	public partial class Quaternion : Java.Lang.Object
	{
		public Quaternion ()
		{
			W = 1;
		}

		/// <summary>The quaternion with these values, normalized.</summary>
		public Quaternion (float x, float y, float z, float w) => Set (x, y, z, w);

		public Quaternion (Quaternion q) => Set (q);

		/// <summary>The rotation of angle degrees about the axis.</summary>
		public Quaternion (Vector3 axis, float angle) => Set (AxisAngle (axis, angle));

		public float X { get; set; }

		public float Y { get; set; }

		public float Z { get; set; }

		public float W { get; set; }

		public void Set (Quaternion q) => SetRaw (q.X, q.Y, q.Z, q.W);

		public void Set (float qx, float qy, float qz, float qw)
		{
			SetRaw (qx, qy, qz, qw);
			var n = Normalized ();
			SetRaw (n.X, n.Y, n.Z, n.W);
		}

		void SetRaw (float qx, float qy, float qz, float qw)
		{
			X = qx;
			Y = qy;
			Z = qz;
			W = qw;
		}

		public static Quaternion Identity () => new Quaternion ();

		public static Quaternion AxisAngle (Vector3 axis, float degrees)
		{
			var q = new Quaternion ();
			double halfAngle = degrees * System.Math.PI / 360;
			var n = axis.Normalized ();
			float sin = (float) System.Math.Sin (halfAngle);
			q.SetRaw (n.X * sin, n.Y * sin, n.Z * sin, (float) System.Math.Cos (halfAngle));
			return q.Normalized ();
		}

		/// <summary>lhs x rhs: rhs's rotation, then lhs's.</summary>
		public static Quaternion Multiply (Quaternion lhs, Quaternion rhs)
		{
			var q = new Quaternion ();
			q.SetRaw (
				lhs.W * rhs.X + lhs.X * rhs.W + lhs.Y * rhs.Z - lhs.Z * rhs.Y,
				lhs.W * rhs.Y - lhs.X * rhs.Z + lhs.Y * rhs.W + lhs.Z * rhs.X,
				lhs.W * rhs.Z + lhs.X * rhs.Y - lhs.Y * rhs.X + lhs.Z * rhs.W,
				lhs.W * rhs.W - lhs.X * rhs.X - lhs.Y * rhs.Y - lhs.Z * rhs.Z);
			return q;
		}

		public static float Dot (Quaternion lhs, Quaternion rhs) => lhs.X * rhs.X + lhs.Y * rhs.Y + lhs.Z * rhs.Z + lhs.W * rhs.W;

		/// <summary>The vector rotated by the quaternion.</summary>
		public static Vector3 RotateVector (Quaternion q, Vector3 src)
		{
			// v' = v + 2w (u x v) + 2 u x (u x v), u = (x, y, z)
			var u = new Vector3 (q.X, q.Y, q.Z);
			var uv = Vector3.Cross (u, src);
			var uuv = Vector3.Cross (u, uv);
			return Vector3.Add (src, Vector3.Add (uv.Scaled (2 * q.W), uuv.Scaled (2)));
		}

		/// <summary>The shortest rotation that turns start's direction to end's.</summary>
		public static Quaternion RotationBetweenVectors (Vector3 start, Vector3 end)
		{
			var from = start.Normalized ();
			var to = end.Normalized ();
			float cos = Vector3.Dot (from, to);
			if (cos < -1 + 0.001f) {
				// Opposite directions: half a turn about any axis at right angles to start.
				var axis = Vector3.Cross (Vector3.Back (), from);
				if (axis.LengthSquared () < 0.01f)
					axis = Vector3.Cross (Vector3.Right (), from);
				return AxisAngle (axis.Normalized (), 180);
			}
			var c = Vector3.Cross (from, to);
			float s = (float) System.Math.Sqrt ((1 + cos) * 2);
			float inv = 1 / s;
			return new Quaternion (c.X * inv, c.Y * inv, c.Z * inv, s * 0.5f);
		}

		/// <summary>The rotation that points -Z (forward) along the direction, with +Y turned towards desiredUp.</summary>
		public static Quaternion LookRotation (Vector3 forwardInWorld, Vector3 desiredUpInWorld)
		{
			var backward = forwardInWorld.Negated ().Normalized ();
			var right = Vector3.Cross (desiredUpInWorld, backward).Normalized ();
			var up = Vector3.Cross (backward, right).Normalized ();
			return FromAxes (right, up, backward);
		}

		/// <summary>The rotation whose columns are the three axes.</summary>
		static Quaternion FromAxes (Vector3 xAxis, Vector3 yAxis, Vector3 zAxis)
		{
			float m00 = xAxis.X, m01 = yAxis.X, m02 = zAxis.X;
			float m10 = xAxis.Y, m11 = yAxis.Y, m12 = zAxis.Y;
			float m20 = xAxis.Z, m21 = yAxis.Z, m22 = zAxis.Z;
			float trace = m00 + m11 + m22;
			float x, y, z, w;
			if (trace > 0) {
				float s = (float) System.Math.Sqrt (trace + 1) * 2;
				w = 0.25f * s;
				x = (m21 - m12) / s;
				y = (m02 - m20) / s;
				z = (m10 - m01) / s;
			} else if (m00 > m11 && m00 > m22) {
				float s = (float) System.Math.Sqrt (1 + m00 - m11 - m22) * 2;
				w = (m21 - m12) / s;
				x = 0.25f * s;
				y = (m01 + m10) / s;
				z = (m02 + m20) / s;
			} else if (m11 > m22) {
				float s = (float) System.Math.Sqrt (1 + m11 - m00 - m22) * 2;
				w = (m02 - m20) / s;
				x = (m01 + m10) / s;
				y = 0.25f * s;
				z = (m12 + m21) / s;
			} else {
				float s = (float) System.Math.Sqrt (1 + m22 - m00 - m11) * 2;
				w = (m10 - m01) / s;
				x = (m02 + m20) / s;
				y = (m12 + m21) / s;
				z = 0.25f * s;
			}
			return new Quaternion (x, y, z, w);
		}

		/// <summary>The rotation t of the way from start to end, along the shortest arc.</summary>
		public static Quaternion Slerp (Quaternion start, Quaternion end, float t)
		{
			var a = start.Normalized ();
			var b = end.Normalized ();
			float cos = Dot (a, b);
			if (cos < 0) {
				b = new Quaternion (-b.X, -b.Y, -b.Z, -b.W);
				cos = -cos;
			}
			if (cos > 0.9995f)
				return new Quaternion (MathHelper.Lerp (a.X, b.X, t), MathHelper.Lerp (a.Y, b.Y, t), MathHelper.Lerp (a.Z, b.Z, t), MathHelper.Lerp (a.W, b.W, t));
			double angle = System.Math.Acos (cos);
			double sin = System.Math.Sin (angle);
			float wa = (float) (System.Math.Sin ((1 - t) * angle) / sin);
			float wb = (float) (System.Math.Sin (t * angle) / sin);
			return new Quaternion (a.X * wa + b.X * wb, a.Y * wa + b.Y * wb, a.Z * wa + b.Z * wb, a.W * wa + b.W * wb);
		}

		/// <summary>The unit quaternion in this direction; a zero quaternion gives the identity.</summary>
		public Quaternion Normalized ()
		{
			float dot = X * X + Y * Y + Z * Z + W * W;
			var q = new Quaternion ();
			if (MathHelper.AlmostEqualRelativeAndAbs (dot, 0f))
				return q;
			float inv = (float) (1 / System.Math.Sqrt (dot));
			q.SetRaw (X * inv, Y * inv, Z * inv, W * inv);
			return q;
		}

		/// <summary>The opposite rotation.</summary>
		public Quaternion Inverted ()
		{
			var q = new Quaternion ();
			q.SetRaw (-X, -Y, -Z, W);
			return q;
		}

		public override bool Equals (object obj) => obj is Quaternion other && MathHelper.AlmostEqualRelativeAndAbs (System.Math.Abs (Dot (this, other)), 1f);

		public override int GetHashCode () => HashCode.Combine (X, Y, Z, W);

		public override string ToString () => string.Format (System.Globalization.CultureInfo.InvariantCulture, "[x={0}, y={1}, z={2}, w={3}]", X, Y, Z, W);
	}

	/// <summary>Animates between two vectors, component by component.</summary>
	[Register ("com/google/ar/sceneform/math/Vector3Evaluator", DoNotGenerateAcw = true)]
	public partial class Vector3Evaluator : Java.Lang.Object, ITypeEvaluator
	{
		public Vector3Evaluator ()
		{
		}

		public Java.Lang.Object Evaluate (float fraction, Java.Lang.Object startValue, Java.Lang.Object endValue)
			=> Vector3.Lerp ((Vector3) startValue, (Vector3) endValue, fraction);
	}
}
