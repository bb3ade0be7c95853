// Stand-in for the Android platform (Mono.Android): Java.Interop, the layer between managed peers and the Java VM.
// There is no Java VM on this machine, so every call made through JniPeerMembers answers its type's default value
// (null reference, 0, false) and creating a Java instance answers an empty reference.

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Java.Interop
{
	public enum JniObjectReferenceType
	{
		Invalid = 0,
		Local = 1,
		Global = 2,
		WeakGlobal = 3,
	}

	/// <summary>A reference to a Java object; Handle is zero for Java null.</summary>
	public struct JniObjectReference
	{
		public JniObjectReference (IntPtr handle, JniObjectReferenceType type = JniObjectReferenceType.Invalid)
		{
			Handle = handle;
			Type = handle == IntPtr.Zero ? JniObjectReferenceType.Invalid : type;
		}

		public IntPtr Handle { get; }

		public JniObjectReferenceType Type { get; }

		public bool IsValid => Handle != IntPtr.Zero;
	}

	/// <summary>One argument of a JNI call: a primitive value or an object reference, sharing one slot.</summary>
	[StructLayout (LayoutKind.Explicit)]
	public struct JniArgumentValue
	{
		[FieldOffset (0)] readonly bool z;
		[FieldOffset (0)] readonly int i;
		[FieldOffset (0)] readonly long j;
		[FieldOffset (0)] readonly float f;
		[FieldOffset (0)] readonly double d;
		[FieldOffset (0)] readonly IntPtr l;

		public JniArgumentValue (bool value)
		{
			this = default;
			z = value;
		}

		public JniArgumentValue (int value)
		{
			this = default;
			i = value;
		}

		public JniArgumentValue (long value)
		{
			this = default;
			j = value;
		}

		public JniArgumentValue (float value)
		{
			this = default;
			f = value;
		}

		public JniArgumentValue (double value)
		{
			this = default;
			d = value;
		}

		public JniArgumentValue (IntPtr value)
		{
			this = default;
			l = value;
		}

		public JniArgumentValue (JniObjectReference value)
			: this (value.Handle)
		{
		}

		public JniArgumentValue (IJavaPeerable value)
			: this (value == null ? IntPtr.Zero : value.PeerReference.Handle)
		{
		}
	}

	/// <summary>A managed object that stands for a Java object.</summary>
	public interface IJavaPeerable : IDisposable
	{
		JniObjectReference PeerReference { get; }

		JniPeerMembers JniPeerMembers { get; }
	}

	/// <summary>The Java class of a binding type.</summary>
	public sealed class JniType
	{
		public JniType (string name) => Name = name;

		public string Name { get; }

		/// <summary>No Java VM loads the class, so the reference is empty.</summary>
		public JniObjectReference PeerReference => default;
	}

	/// <summary>
	/// Looks up and calls the Java members of one binding type. Without a Java VM each call answers
	/// the default value of its return type.
	/// </summary>
	public class JniPeerMembers
	{
		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType, bool isInterface = false)
		{
			JniPeerTypeName = jniPeerTypeName;
			ManagedPeerType = managedPeerType;
			IsInterface = isInterface;
			JniPeerType = new JniType (jniPeerTypeName);
			InstanceMethods = new JniInstanceMethods (this);
			StaticMethods = new JniStaticMethods (this);
			InstanceFields = new JniInstanceFields (this);
			StaticFields = new JniStaticFields (this);
		}

		public string JniPeerTypeName { get; }

		public Type ManagedPeerType { get; }

		public bool IsInterface { get; }

		public JniType JniPeerType { get; }

		public JniInstanceMethods InstanceMethods { get; }

		public JniStaticMethods StaticMethods { get; }

		public JniInstanceFields InstanceFields { get; }

		public JniStaticFields StaticFields { get; }

		public sealed unsafe class JniInstanceMethods
		{
			internal JniInstanceMethods (JniPeerMembers members) => Members = members;

			public JniPeerMembers Members { get; }

			public JniObjectReference StartCreateInstance (string constructorSignature, Type declaringType, JniArgumentValue* parameters) => default;

			public void FinishCreateInstance (string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters)
			{
			}

			public void InvokeVirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
			}

			public bool InvokeVirtualBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => false;

			public int InvokeVirtualInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;

			public long InvokeVirtualInt64Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;

			public JniObjectReference InvokeVirtualObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;

			public void InvokeNonvirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
			}

			public bool InvokeNonvirtualBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => false;

			public int InvokeNonvirtualInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;

			public long InvokeNonvirtualInt64Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;

			public JniObjectReference InvokeNonvirtualObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;

			public void InvokeAbstractVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
			}
		}

		public sealed unsafe class JniStaticMethods
		{
			internal JniStaticMethods (JniPeerMembers members) => Members = members;

			public JniPeerMembers Members { get; }

			public void InvokeVoidMethod (string encodedMember, JniArgumentValue* parameters)
			{
			}

			public bool InvokeBooleanMethod (string encodedMember, JniArgumentValue* parameters) => false;

			public JniObjectReference InvokeObjectMethod (string encodedMember, JniArgumentValue* parameters) => default;
		}

		public sealed class JniInstanceFields
		{
			internal JniInstanceFields (JniPeerMembers members) => Members = members;

			public JniPeerMembers Members { get; }
		}

		public sealed class JniStaticFields
		{
			internal JniStaticFields (JniPeerMembers members) => Members = members;

			public JniPeerMembers Members { get; }

			public int GetInt32Value (string encodedMember) => 0;

			public JniObjectReference GetObjectValue (string encodedMember) => default;

			public void SetValue (string encodedMember, int value)
			{
			}

			public void SetValue (string encodedMember, JniObjectReference value)
			{
			}
		}
	}

	/// <summary>Names the Java type parameters of a generic Java interface or class.</summary>
	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method, AllowMultiple = false)]
	public sealed class JavaTypeParametersAttribute : Attribute
	{
		public JavaTypeParametersAttribute (string [] typeParameters) => TypeParameters = typeParameters;

		public string [] TypeParameters { get; }
	}

	public static partial class JavaObjectExtensions
	{
		/// <summary>The object as TResult; without a Java VM a peer has only its managed type, so this is a checked cast.</summary>
		public static TResult JavaCast<TResult> (this Android.Runtime.IJavaObject instance)
			where TResult : class, Android.Runtime.IJavaObject
			=> Android.Runtime.Extensions.JavaCast<TResult> (instance);
	}

	/// <summary>Exposes a managed method to Java under a name; with no Java VM it only marks the method.</summary>
	[AttributeUsage (AttributeTargets.Method | AttributeTargets.Constructor, AllowMultiple = false)]
	public sealed class ExportAttribute : Attribute
	{
		public ExportAttribute ()
		{
		}

		public ExportAttribute (string name) => Name = name;

		public string Name { get; }

		public string [] Throws { get; set; }
	}

	/// <summary>
	/// Maps Java class names to managed binding types. Bindings register their packages here; a Java
	/// name is looked up among the managed type names a package lists.
	/// </summary>
	public static class TypeManager
	{
		static readonly object packagesLock = new object ();
		static readonly Dictionary<string, List<Converter<string, Type>>> packages = new Dictionary<string, List<Converter<string, Type>>> (StringComparer.Ordinal);

		public static void RegisterPackages (string [] packageNames, Converter<string, Type> [] lookups)
		{
			lock (packagesLock) {
				for (int i = 0; i < packageNames.Length; i++) {
					if (!packages.TryGetValue (packageNames [i], out var list))
						packages.Add (packageNames [i], list = new List<Converter<string, Type>> ());
					list.Add (lookups [i]);
				}
			}
		}

		/// <summary>
		/// The managed type name mapped to a Java class name. mappings holds "java/name:Managed.Type"
		/// entries sorted by Java name.
		/// </summary>
		public static string LookupTypeMapping (string [] mappings, string javaType)
		{
			int lo = 0, hi = mappings.Length - 1;
			while (lo <= hi) {
				int mid = lo + (hi - lo) / 2;
				string entry = mappings [mid];
				int colon = entry.IndexOf (':');
				string javaName = colon < 0 ? entry : entry.Substring (0, colon);
				int c = string.CompareOrdinal (javaName, javaType);
				if (c == 0)
					return colon < 0 ? null : entry.Substring (colon + 1);
				if (c < 0)
					lo = mid + 1;
				else
					hi = mid - 1;
			}
			return null;
		}
	}
}
