/*
 * Exposes a Java enumeration of persisted value kinds to managed code. Each static property reads
 * one enum constant from a static field of the Java class, and the instance properties, ValueOf
 * and Values forward to the matching Java methods. All of them go through the shared _members
 * lookup, which resolves fields and methods by the name-and-descriptor strings written in each
 * call. Each object a field read or method call returns is passed to GetObject or GetArray, which
 * take ownership of its local reference.
 */
using System;
using Android.Runtime;
using Java.Interop;
using System.ComponentModel;
using System.Diagnostics;

namespace Com.Torvarel.Core.Persistence;

/// <summary>
/// DoNotGenerateAcw keeps the Android build from creating a Java callable wrapper for this type.
/// The registered path must match the existing Java class exactly.
/// </summary>
[Register ("com/torvarel/core/persistence/Serialization", DoNotGenerateAcw=true)]
public sealed class Serialization : Java.Lang.Enum {
	/// <summary>
	/// This is the JNI member lookup shared by every accessor below. If a name-and-descriptor
	/// string does not match the Java class, the failure shows up only when that member is first
	/// used.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvarel/core/persistence/Serialization", typeof (Serialization));

	[Register ("BOOLEAN")]
	public static Serialization Boolean {
		get {
			// Reads the static field by name and type descriptor on every access. TransferLocalRef
			// lets GetObject take over and release the local reference that the field read
			// returns.
			return GetObject<Serialization> (_members.StaticFields.GetObjectValue ("BOOLEAN.Lcom/torvarel/core/persistence/Serialization;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	[Register ("BOOLEAN_ARRAY")]
	public static Serialization BooleanArray {
		get {
			return GetObject<Serialization> (_members.StaticFields.GetObjectValue ("BOOLEAN_ARRAY.Lcom/torvarel/core/persistence/Serialization;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	[Register ("DOUBLE")]
	public static Serialization Double {
		get {
			return GetObject<Serialization> (_members.StaticFields.GetObjectValue ("DOUBLE.Lcom/torvarel/core/persistence/Serialization;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	[Register ("DOUBLE_ARRAY")]
	public static Serialization DoubleArray {
		get {
			return GetObject<Serialization> (_members.StaticFields.GetObjectValue ("DOUBLE_ARRAY.Lcom/torvarel/core/persistence/Serialization;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	[Register ("INT")]
	public static Serialization Int {
		get {
			return GetObject<Serialization> (_members.StaticFields.GetObjectValue ("INT.Lcom/torvarel/core/persistence/Serialization;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	[Register ("INT_ARRAY")]
	public static Serialization IntArray {
		get {
			return GetObject<Serialization> (_members.StaticFields.GetObjectValue ("INT_ARRAY.Lcom/torvarel/core/persistence/Serialization;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	[Register ("JSON_ARRAY")]
	public static Serialization JsonArray {
		get {
			return GetObject<Serialization> (_members.StaticFields.GetObjectValue ("JSON_ARRAY.Lcom/torvarel/core/persistence/Serialization;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	[Register ("JSON_OBJECT")]
	public static Serialization JsonObject {
		get {
			return GetObject<Serialization> (_members.StaticFields.GetObjectValue ("JSON_OBJECT.Lcom/torvarel/core/persistence/Serialization;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	[Register ("LONG")]
	public static Serialization Long {
		get {
			return GetObject<Serialization> (_members.StaticFields.GetObjectValue ("LONG.Lcom/torvarel/core/persistence/Serialization;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	[Register ("LONG_ARRAY")]
	public static Serialization LongArray {
		get {
			return GetObject<Serialization> (_members.StaticFields.GetObjectValue ("LONG_ARRAY.Lcom/torvarel/core/persistence/Serialization;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	[Register ("STRING")]
	public static Serialization String {
		get {
			return GetObject<Serialization> (_members.StaticFields.GetObjectValue ("STRING.Lcom/torvarel/core/persistence/Serialization;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	[Register ("STRING_ARRAY")]
	public static Serialization StringArray {
		get {
			return GetObject<Serialization> (_members.StaticFields.GetObjectValue ("STRING_ARRAY.Lcom/torvarel/core/persistence/Serialization;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Raw JNI handle of the Java class. It is visible only inside this assembly and is the same
	/// handle ThresholdClass reports.
	/// </summary>
	internal static IntPtr class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	[EditorBrowsable (EditorBrowsableState.Never)]
	[DebuggerBrowsable (DebuggerBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get {
			return _members;
		}
	}

	[EditorBrowsable (EditorBrowsableState.Never)]
	[DebuggerBrowsable (DebuggerBrowsableState.Never)]
	protected override IntPtr ThresholdClass {
		// Reports the Java class to the Java.Lang.Object base as this wrapper's class.
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	[EditorBrowsable (EditorBrowsableState.Never)]
	[DebuggerBrowsable (DebuggerBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		get {
			return _members.ManagedPeerType;
		}
	}

	/// <summary>
	/// Wraps an existing Java enum constant, and transfer says whether this wrapper takes over the
	/// given reference. The constructor is internal, so code outside the assembly gets constants
	/// only from the static properties, ValueOf or Values.
	/// </summary>
	internal Serialization (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	public unsafe global::Java.Lang.Class? Clazz {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.persistence']/class[@name='Serialization']/method[@name='getClazz' and count(parameter)=0]"
		[Register ("getClazz", "()Ljava/lang/Class;", "")]
		get {
			// Calls getClazz nonvirtually on the wrapped Java object. A null Java result comes
			// back as null.
			return GetObject<Java.Lang.Class> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getClazz.()Ljava/lang/Class;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	public unsafe int Code {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.persistence']/class[@name='Serialization']/method[@name='getCode' and count(parameter)=0]"
		[Register ("getCode", "()I", "")]
		get {
			// The value is a primitive int returned directly from getCode, so there is no
			// reference to release.
			return _members.InstanceMethods.InvokeNonvirtualInt32Method ("getCode.()I", this, null);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.persistence']/class[@name='Serialization']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
	[Register ("valueOf", "(Ljava/lang/String;)Lcom/torvarel/core/persistence/Serialization;", "")]
	public static unsafe global::Com.Torvarel.Core.Persistence.Serialization? ValueOf (string? value)
	{
		// Creates a Java string local reference for the name. The finally block deletes it even
		// when the call throws, so repeated lookups do not pile up local references.
		IntPtr native_value = JNIEnv.NewString (value);
		try {
			// One-slot argument buffer on the stack for the single String parameter. It lives only
			// for the duration of this call.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_value);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/torvarel/core/persistence/Serialization;", __args);
			// Java valueOf matches the exact constant name. For example, "INT_ARRAY" yields the
			// same constant as IntArray, while an unknown name makes the Java side throw.
			return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.Serialization> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			JNIEnv.DeleteLocalRef (native_value);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.persistence']/class[@name='Serialization']/method[@name='values' and count(parameter)=0]"
	[Register ("values", "()[Lcom/torvarel/core/persistence/Serialization;", "")]
	public static unsafe global::Com.Torvarel.Core.Persistence.Serialization?[]? Values ()
	{
		// Calls the Java values() method and copies the returned Java array into a managed array
		// of wrappers, in Java declaration order. The cast is needed because GetArray returns a
		// plain Array.
		return (global::Com.Torvarel.Core.Persistence.Serialization?[]?) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/torvarel/core/persistence/Serialization;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Torvarel.Core.Persistence.Serialization));
	}
}
