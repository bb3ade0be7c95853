/*
 * Exposes one static Java method, getDevice, to .NET through a sealed wrapper around its Java
 * class. A single static JniPeerMembers instance names that class and binds it to this managed
 * type. The property overrides hand its class handle and managed type to the Java.Lang.Object
 * base. GetDevice passes its argument as a raw JNI handle, calls the static method by name and
 * signature, and wraps the returned reference as an ICollectorFactory.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core.Collection {
	[global::Android.Runtime.Register ("com/torvarel/core/collection/DeviceCollectorKt", DoNotGenerateAcw=true)]
	public sealed class DeviceCollectorKt : global::Java.Lang.Object {


		/// <summary>
		/// Returns the JNI class handle held by the shared _members peer type, the same value
		/// ThresholdClass gives the base class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
			Justification = "It is OK as we guarantee that the class is preserved (see Properties/LinkerConfig.xml)")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:AotUnfriendlyApi",
			Justification = "It is OK as we guarantee that the class is preserved (see Properties/LinkerConfig.xml), " +
			                "and also that the marshal methods will not have to delegate to the non-AOT friendly managed side")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Gives the base class the shared _members, so member lookups made through it resolve
			// against this Java class rather than a base one.
			get {
				return _members;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
			Justification = "It is OK as we guarantee that the class is preserved (see Properties/LinkerConfig.xml)")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:AotUnfriendlyApi",
			Justification = "It is OK as we guarantee that the class is preserved (see Properties/LinkerConfig.xml), " +
			                "and also that the marshal methods will not have to delegate to the non-AOT friendly managed side")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Reads the class handle from _members on each call instead of caching it in a field.
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
			Justification = "It is OK as we guarantee that the class is preserved (see Properties/LinkerConfig.xml)")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:AotUnfriendlyApi",
			Justification = "It is OK as we guarantee that the class is preserved (see Properties/LinkerConfig.xml), " +
			                "and also that the marshal methods will not have to delegate to the non-AOT friendly managed side")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Comes from _members, so it is the typeof(DeviceCollectorKt) passed when _members was
			// built.
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer tells the base class whether this wrapper
		/// takes over and later releases javaReference or leaves it to the caller.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
			Justification = "It is OK as we guarantee that the class is preserved (see Properties/LinkerConfig.xml)")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:AotUnfriendlyApi",
			Justification = "It is OK as we guarantee that the class is preserved (see Properties/LinkerConfig.xml), " +
			                "and also that the marshal methods will not have to delegate to the non-AOT friendly managed side")]
		internal DeviceCollectorKt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Built once when the type is initialised; every property and GetDevice read from it, so
		/// the JNI name here must match the one in the Register attribute.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/torvarel/core/collection/DeviceCollectorKt", typeof (DeviceCollectorKt));

		/// <summary>
		/// The JNI signature means one Collectors argument and a CollectorFactory result.
		/// </summary>
		[Register ("getDevice", "(Lcom/torvarel/core/Collectors;)Lcom/torvarel/core/CollectorFactory;", "")]
		public static unsafe global::Com.Torvarel.Core.ICollectorFactory GetDevice (global::Com.Torvarel.Core.Collectors? obj)
		{
			try {
				// One slot, because the Java method takes exactly one argument; the stack memory
				// is freed when the method returns.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null obj is passed as IntPtr.Zero, which Java receives as null.
				__args [0] = new JniArgumentValue ((obj == null) ? IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				// The lookup key is the method name joined to its JNI signature with a dot.
				var __rm = _members.StaticMethods.InvokeObjectMethod (
					"getDevice.(Lcom/torvarel/core/Collectors;)Lcom/torvarel/core/CollectorFactory;", __args);
				// TransferLocalRef lets the wrapper own the returned local reference, so it is
				// released with the wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.ICollectorFactory> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Keeps obj reachable until the Java call ends, because after its handle is copied
				// into __args nothing else in the method refers to it.
				global::System.GC.KeepAlive (obj);
			}
		}

	}
}
