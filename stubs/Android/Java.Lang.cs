// Stand-in for the Android platform (Mono.Android): Java.Lang, the base of every managed peer of a Java object.
// There is no Java VM: a peer's Handle is the reference it was given (zero for objects created here), and
// GetObject finds the managed value a reference was handed out for.

using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
	[Register ("java/lang/Object", DoNotGenerateAcw = true)]
	public partial class Object : IJavaObject, IJavaPeerable, IDisposable
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Object", typeof (Object));

		IntPtr handle;

		public Object ()
		{
		}

		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			SetHandle (handle, transfer);
		}

		public IntPtr Handle => handle;

		public JniObjectReference PeerReference => new JniObjectReference (handle, JniObjectReferenceType.Global);

		public virtual JniPeerMembers JniPeerMembers => _members;

		protected virtual IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected virtual Type ThresholdType => _members.ManagedPeerType;

		/// <summary>Attaches this peer to a Java reference; a transferred reference becomes the peer's own.</summary>
		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			if (value != IntPtr.Zero && (transfer & (JniHandleOwnership.TransferLocalRef | JniHandleOwnership.TransferGlobalRef)) == 0)
				value = JNIEnv.NewGlobalRef (value);
			handle = value;
		}

		/// <summary>The managed object a reference stands for, or null for Java null or a value of another type.</summary>
		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer)
			where T : class, IJavaObject
		{
			return JNIEnv.GetReferenced (handle, transfer) as T;
		}

		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer)
			where T : class, IJavaObject
		{
			return GetObject<T> (handle, transfer);
		}

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		protected virtual void Dispose (bool disposing)
		{
			if (handle == IntPtr.Zero)
				return;
			JNIEnv.DeleteGlobalRef (handle);
			handle = IntPtr.Zero;
		}
	}

	[Register ("java/lang/Enum", DoNotGenerateAcw = true)]
	public abstract partial class Enum : Object
	{
		protected Enum (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}
	}

	[Register ("java/lang/Class", DoNotGenerateAcw = true)]
	public sealed partial class Class : Object
	{
		internal Class (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		Class (Type type) => Type = type;

		/// <summary>The managed type this class stands for.</summary>
		internal Type Type { get; }

		public string Name => Type?.FullName;

		public string SimpleName => Type?.Name;

		public static Class FromType (Type type) => type == null ? null : new Class (type);

		public override bool Equals (object obj) => obj is Class other && other.Type == Type;

		public override int GetHashCode () => Type?.GetHashCode () ?? 0;

		public override string ToString () => "class " + Name;
	}

	[Register ("java/lang/Boolean", DoNotGenerateAcw = true)]
	public sealed partial class Boolean : Object
	{
		internal Boolean (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public Boolean (bool value) => Value = value;

		internal bool Value { get; }

		public bool BooleanValue () => Value;

		public override string ToString () => Value ? "true" : "false";

		public override bool Equals (object obj) => obj is Boolean other && other.Value == Value;

		public override int GetHashCode () => Value.GetHashCode ();
	}

	/// <summary>A boxed number, as Java hands numbers around.</summary>
	[Register ("java/lang/Number", DoNotGenerateAcw = true)]
	public abstract partial class Number : Object
	{
		protected Number ()
		{
		}

		protected Number (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		internal abstract double NumericValue { get; }

		/// <summary>
		/// For a Long outside int range this does not keep the low 32 bits as Java's intValue does,
		/// since the cast goes from double.
		/// </summary>
		public int IntValue () => (int) NumericValue;

		/// <summary>
		/// A Long passes through double, so values beyond 2^53 come back rounded, e.g. 2^53 + 1
		/// gives 2^53; Java returns the exact value.
		/// </summary>
		public long LongValue () => (long) NumericValue;

		public float FloatValue () => (float) NumericValue;

		public double DoubleValue () => NumericValue;

		public override string ToString () => Convert.ToString (Boxed, System.Globalization.CultureInfo.InvariantCulture);

		internal abstract object Boxed { get; }

		public override bool Equals (object obj) => obj is Number other && other.GetType () == GetType () && Equals (other.Boxed, Boxed);

		public override int GetHashCode () => Boxed.GetHashCode ();
	}

	[Register ("java/lang/Integer", DoNotGenerateAcw = true)]
	public sealed partial class Integer : Number
	{
		readonly int value;

		internal Integer (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public Integer (int value) => this.value = value;

		internal override double NumericValue => value;

		internal override object Boxed => value;

		public static Integer ValueOf (int i) => new Integer (i);
	}

	[Register ("java/lang/Long", DoNotGenerateAcw = true)]
	public sealed partial class Long : Number
	{
		readonly long value;

		internal Long (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public Long (long value) => this.value = value;

		internal override double NumericValue => value;

		internal override object Boxed => value;

		public static Long ValueOf (long l) => new Long (l);
	}

	[Register ("java/lang/Float", DoNotGenerateAcw = true)]
	public sealed partial class Float : Number
	{
		readonly float value;

		public Float (float value) => this.value = value;

		internal override double NumericValue => value;

		internal override object Boxed => value;
	}

	[Register ("java/lang/Double", DoNotGenerateAcw = true)]
	public sealed partial class Double : Number
	{
		readonly double value;

		public Double (double value) => this.value = value;

		internal override double NumericValue => value;

		internal override object Boxed => value;
	}

	public partial class Object
	{
		public static implicit operator Object (bool value) => new Boolean (value);

		public static implicit operator Object (int value) => new Integer (value);

		public static implicit operator Object (long value) => new Long (value);

		public static implicit operator Object (float value) => new Float (value);

		public static implicit operator Object (double value) => new Double (value);

		public static implicit operator Object (string value) => value == null ? null : new String (value);

		/// <summary>The value of a boxed Java value: a number, boolean or string; another object answers by its text.</summary>
		static object Unbox (Object value)
		{
			switch (value) {
			case null:
				throw new NullReferenceException ();
			case Number number:
				return number.Boxed;
			case Boolean flag:
				return flag.Value;
			default:
				return value.ToString ();
			}
		}

		public static explicit operator bool (Object value) => Convert.ToBoolean (Unbox (value), System.Globalization.CultureInfo.InvariantCulture);

		public static explicit operator int (Object value) => Convert.ToInt32 (Unbox (value), System.Globalization.CultureInfo.InvariantCulture);

		public static explicit operator long (Object value) => Convert.ToInt64 (Unbox (value), System.Globalization.CultureInfo.InvariantCulture);

		public static explicit operator float (Object value) => Convert.ToSingle (Unbox (value), System.Globalization.CultureInfo.InvariantCulture);

		public static explicit operator double (Object value) => Convert.ToDouble (Unbox (value), System.Globalization.CultureInfo.InvariantCulture);

		public static explicit operator string (Object value) => value?.ToString ();
	}
}
