// Stand-in for the Android platform (Mono.Android): Android.Runtime, the JNI helpers and attributes that generated
// binding code uses. There is no Java VM: "Java references" are handles into a table of managed values kept by
// JNIEnv, so a string, array or collection handed over as a handle can be read back from that handle. Looking up
// or calling a Java method answers the default value of its return type.

using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Java.Interop;

namespace Android.Runtime
{
	public enum JniHandleOwnership
	{
		DoNotTransfer = 0,
		TransferLocalRef = 1,
		TransferGlobalRef = 2,
		DoNotRegister = 16,
	}

	/// <summary>A managed object that stands for a Java object.</summary>
	public interface IJavaObject : IDisposable
	{
		IntPtr Handle { get; }
	}

	/// <summary>Ties a managed type or member to its Java name and JNI signature.</summary>
	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Constructor | AttributeTargets.Field | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = false)]
	public sealed class RegisterAttribute : Attribute
	{
		public RegisterAttribute (string name) => Name = name;

		public RegisterAttribute (string name, string signature, string connector)
			: this (name)
		{
			Signature = signature;
			Connector = connector;
		}

		public string Name { get; }

		public string Signature { get; set; }

		public string Connector { get; set; }

		public bool DoNotGenerateAcw { get; set; }

		public int ApiSince { get; set; }
	}

	/// <summary>The JniPeerMembers of a type bound from Java.</summary>
	public class XAPeerMembers : JniPeerMembers
	{
		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType)
			: base (jniPeerTypeName, managedPeerType)
		{
		}

		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType, bool isInterface)
			: base (jniPeerTypeName, managedPeerType, isInterface)
		{
		}
	}

	/// <summary>One argument of a JNIEnv call: a primitive value or an object reference, sharing one slot.</summary>
	[StructLayout (LayoutKind.Explicit)]
	public struct JValue
	{
		[FieldOffset (0)] readonly bool z;
		[FieldOffset (0)] readonly int i;
		[FieldOffset (0)] readonly long j;
		[FieldOffset (0)] readonly IntPtr l;

		public JValue (IntPtr value)
		{
			this = default;
			l = value;
		}

		public JValue (bool value)
		{
			this = default;
			z = value;
		}

		public JValue (int value)
		{
			this = default;
			i = value;
		}

		public JValue (long value)
		{
			this = default;
			j = value;
		}

		public JValue (IJavaObject value)
		{
			this = default;
			l = value == null ? IntPtr.Zero : value.Handle;
		}
	}

	public static class JNINativeWrapper
	{
		/// <summary>Wraps a native callback; with no Java VM to call it, the callback is used as it is.</summary>
		public static Delegate CreateDelegate (Delegate dlg)
		{
			if (dlg == null)
				throw new ArgumentNullException (nameof (dlg));
			return dlg;
		}
	}

	public static partial class JNIEnv
	{
		static readonly object referencesLock = new object ();
		static readonly Dictionary<IntPtr, object> references = new Dictionary<IntPtr, object> ();
		static long lastHandle;

		/// <summary>Hands out a new reference to value; null gets the null reference.</summary>
		internal static IntPtr NewReference (object value)
		{
			if (value == null)
				return IntPtr.Zero;
			lock (referencesLock) {
				var handle = new IntPtr (++lastHandle);
				references.Add (handle, value);
				return handle;
			}
		}

		/// <summary>The value a reference points at, or null; TransferLocalRef releases the reference.</summary>
		internal static object GetReferenced (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle == IntPtr.Zero)
				return null;
			lock (referencesLock) {
				references.TryGetValue (handle, out var value);
				if ((transfer & (JniHandleOwnership.TransferLocalRef | JniHandleOwnership.TransferGlobalRef)) != 0)
					references.Remove (handle);
				return value;
			}
		}

		static void DeleteReference (IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return;
			lock (referencesLock)
				references.Remove (handle);
		}

		public static IntPtr NewString (string text) => NewReference (text);

		public static string GetString (IntPtr value, JniHandleOwnership transfer) => GetReferenced (value, transfer) as string;

		public static void DeleteLocalRef (IntPtr jobject) => DeleteReference (jobject);

		public static IntPtr NewGlobalRef (IntPtr jobject) => NewReference (GetReferenced (jobject, JniHandleOwnership.DoNotTransfer));

		public static void DeleteGlobalRef (IntPtr jobject) => DeleteReference (jobject);

		public static IntPtr ToLocalJniHandle (IJavaObject value) => NewReference (value);

		/// <summary>No Java VM loads classes, so every object's class is the null reference.</summary>
		public static IntPtr GetObjectClass (IntPtr jobject) => IntPtr.Zero;

		public static string GetClassNameFromInstance (IntPtr jobject) => GetReferenced (jobject, JniHandleOwnership.DoNotTransfer)?.GetType ().FullName;

		/// <summary>No Java class is loaded, so nothing is an instance of one.</summary>
		public static bool IsInstanceOf (IntPtr obj, IntPtr clazz) => false;

		public static IntPtr GetMethodID (IntPtr kls, string name, string signature) => IntPtr.Zero;

		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod)
		{
		}

		public static unsafe void CallVoidMethod (IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
		}

		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod) => IntPtr.Zero;

		public static unsafe IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => IntPtr.Zero;

		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod) => false;

		public static unsafe bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => false;

		public static int CallIntMethod (IntPtr jobject, IntPtr jmethod) => 0;

		public static unsafe int CallIntMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => 0;

		public static long CallLongMethod (IntPtr jobject, IntPtr jmethod) => 0;

		public static unsafe long CallLongMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => 0;

		public static IntPtr NewArray<T> (T [] array) => array == null ? IntPtr.Zero : NewReference (array.Clone ());

		/// <summary>A copy of the referenced array with elements of element_type.</summary>
		public static Array GetArray (IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
		{
			if (!(GetReferenced (array_ptr, transfer) is Array source))
				return null;
			var result = Array.CreateInstance (element_type, source.Length);
			Array.Copy (source, result, source.Length);
			return result;
		}

		public static void CopyArray<T> (T [] src, IntPtr dest)
		{
			if (src != null && GetReferenced (dest, JniHandleOwnership.DoNotTransfer) is Array target)
				Array.Copy (src, target, Math.Min (src.Length, target.Length));
		}

		public static void CopyArray<T> (IntPtr src, T [] dest)
		{
			if (dest != null && GetReferenced (src, JniHandleOwnership.DoNotTransfer) is Array source)
				Array.Copy (source, dest, Math.Min (source.Length, dest.Length));
		}
	}

	/// <summary>A Java array; handed over as a reference to the managed list.</summary>
	public partial class JavaArray<T> : Java.Lang.Object
	{
		public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => JNIEnv.GetReferenced (handle, transfer) as IList<T>;

		public static IntPtr ToLocalJniHandle (IList<T> value) => JNIEnv.NewReference (value);
	}

	/// <summary>A java.util.Map; handed over as a reference to the managed dictionary.</summary>
	public partial class JavaDictionary : Java.Lang.Object
	{
		public static IDictionary FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => JNIEnv.GetReferenced (handle, transfer) as IDictionary;

		public static IntPtr ToLocalJniHandle (IDictionary dictionary) => JNIEnv.NewReference (dictionary);
	}

	public partial class JavaDictionary<K, V> : JavaDictionary
	{
		public static IDictionary<K, V> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => JNIEnv.GetReferenced (handle, transfer) as IDictionary<K, V>;

		public static IntPtr ToLocalJniHandle (IDictionary<K, V> dictionary) => JNIEnv.NewReference (dictionary);
	}

	/// <summary>A java.util.List; handed over as a reference to the managed list.</summary>
	public partial class JavaList : Java.Lang.Object
	{
		public static IList FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => JNIEnv.GetReferenced (handle, transfer) as IList;

		public static IntPtr ToLocalJniHandle (IList list) => JNIEnv.NewReference (list);
	}

	public partial class JavaList<T> : JavaList
	{
		public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => JNIEnv.GetReferenced (handle, transfer) as IList<T>;

		public static IntPtr ToLocalJniHandle (IList<T> list) => JNIEnv.NewReference (list);
	}

	/// <summary>A java.util.Set; handed over as a reference to the managed collection.</summary>
	public partial class JavaSet<T> : Java.Lang.Object
	{
		public static ICollection<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => JNIEnv.GetReferenced (handle, transfer) as ICollection<T>;

		public static IntPtr ToLocalJniHandle (ICollection<T> items) => JNIEnv.NewReference (items);
	}
}
