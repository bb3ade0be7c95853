/*
 * Gives managed code a handle on a Java CooldownHelper and its nested CooldownStatus enum. The
 * constructor sends Java two long intervals, a Kotlin Function0 and a starting status.
 * IsInCooldown asks Java about a last-fetch value, and UpdateStatus passes Java a new status. The
 * managed side only marshals arguments and results. Each class has its own static members table,
 * and because both are sealed every call is dispatched nonvirtually.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core.Network {

	// Metadata.xml XPath class reference: path="/package[@name='com.torvarel.core.network']/class[@name='CooldownHelper']"
	[global::Android.Runtime.Register ("com/torvarel/core/network/CooldownHelper", DoNotGenerateAcw=true)]
	public sealed class CooldownHelper : global::Java.Lang.Object {

		/// <summary>
		/// This is the JNI handle of the Java class, taken from _members.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

		/// <summary>
		/// ThresholdClass and ThresholdType name the Java class and managed type this wrapper
		/// binds.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// This constructor wraps a Java object that already exists, and no Java constructor runs.
		/// </summary>
		internal CooldownHelper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Caches Java method and field ids, and each member looks up its target here by a
		/// name-plus-signature id.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/torvarel/core/network/CooldownHelper", typeof (CooldownHelper));

		// Metadata.xml XPath constructor reference: path="/package[@name='com.torvarel.core.network']/class[@name='CooldownHelper']/constructor[@name='CooldownHelper' and count(parameter)=4 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='kotlin.jvm.functions.Function0'] and parameter[4][@type='com.torvarel.core.network.CooldownHelper.CooldownStatus']]"
		[Register (".ctor", "(JJLkotlin/jvm/functions/Function0;Lcom/torvarel/core/network/CooldownHelper$CooldownStatus;)V", "")]
		public unsafe CooldownHelper (long maxInterval, long baseInterval, global::Kotlin.Jvm.Functions.IFunction0 timingProvider, global::Com.Torvarel.Core.Network.CooldownHelper.CooldownStatus initialStatus) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already set, the Java object already exists, so a second one is not
			// created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The four slots follow the Java signature (J, J, Function0, CooldownStatus). The
				// longs go by value and the objects by handle, with a null object sent as
				// IntPtr.Zero.
				var __args = stackalloc global::Java.Interop.JniArgumentValue [4];
				__args [0] = new global::Java.Interop.JniArgumentValue (maxInterval);
				__args [1] = new global::Java.Interop.JniArgumentValue (baseInterval);
				__args [2] = new global::Java.Interop.JniArgumentValue ((timingProvider == null) ? IntPtr.Zero : ((global::Java.Lang.Object) timingProvider).Handle);
				__args [3] = new global::Java.Interop.JniArgumentValue ((initialStatus == null) ? IntPtr.Zero : ((global::Java.Lang.Object) initialStatus).Handle);
				// The object is created in two calls around SetHandle. SetHandle binds the
				// returned reference to this wrapper and takes ownership of that local reference
				// before FinishCreateInstance completes construction.
				var __r = _members.InstanceMethods.StartCreateInstance ("(JJLkotlin/jvm/functions/Function0;Lcom/torvarel/core/network/CooldownHelper$CooldownStatus;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(JJLkotlin/jvm/functions/Function0;Lcom/torvarel/core/network/CooldownHelper$CooldownStatus;)V", this, __args);
			} finally {
				// Only raw handles went into the argument slots, so both wrappers are kept
				// reachable until the construction calls have returned.
				global::System.GC.KeepAlive (timingProvider);
				global::System.GC.KeepAlive (initialStatus);
			}
		}

		// Metadata.xml XPath method reference: path="/package[@name='com.torvarel.core.network']/class[@name='CooldownHelper']/method[@name='getBaseInterval' and count(parameter)=0]"
		public unsafe long BaseInterval {
			[Register ("getBaseInterval", "()J", "")]
			get {
				const string __id = "getBaseInterval.()J";
				// The value is fetched from Java on every read and is not cached in managed code.
				return _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/package[@name='com.torvarel.core.network']/class[@name='CooldownHelper']/method[@name='getMaxInterval' and count(parameter)=0]"
		public unsafe long MaxInterval {
			[Register ("getMaxInterval", "()J", "")]
			get {
				const string __id = "getMaxInterval.()J";
				// Like BaseInterval, this reads from Java on every access.
				return _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/package[@name='com.torvarel.core.network']/class[@name='CooldownHelper']/method[@name='isInCooldown' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("isInCooldown", "(J)Z", "")]
		public unsafe bool IsInCooldown (long lastFetch)
		{
			const string __id = "isInCooldown.(J)Z";

			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			// lastFetch goes to Java as a 64-bit long (J). The decision is made in Java, and its
			// boolean result comes back unchanged.
			__args [0] = new global::Java.Interop.JniArgumentValue (lastFetch);
			var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __args);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/package[@name='com.torvarel.core.network']/class[@name='CooldownHelper']/method[@name='updateStatus' and count(parameter)=1 and parameter[1][@type='com.torvarel.core.network.CooldownHelper.CooldownStatus']]"
		[Register ("updateStatus", "(Lcom/torvarel/core/network/CooldownHelper$CooldownStatus;)V", "")]
		public unsafe void UpdateStatus (global::Com.Torvarel.Core.Network.CooldownHelper.CooldownStatus status)
		{
			const string __id = "updateStatus.(Lcom/torvarel/core/network/CooldownHelper$CooldownStatus;)V";
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null status is sent to Java as a null reference, and the finally block keeps
				// the wrapper alive for the length of the call.
				__args [0] = new global::Java.Interop.JniArgumentValue ((status == null) ? IntPtr.Zero : ((global::Java.Lang.Object) status).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (status);
			}
		}

		// Metadata.xml XPath class reference: path="/package[@name='com.torvarel.core.network']/class[@name='CooldownHelper']/class[@name='CooldownStatus']"
		[global::Android.Runtime.Register ("com/torvarel/core/network/CooldownHelper$CooldownStatus", DoNotGenerateAcw=true)]
		public sealed class CooldownStatus : global::Java.Lang.Enum {

			/// <summary>
			/// new hides an inherited class_ref so that this one returns the enum's own class
			/// handle.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			internal CooldownStatus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// The enum has its own table, keyed by its nested binary name with '$'.
			/// </summary>
			static readonly JniPeerMembers _members =  new XAPeerMembers ("com/torvarel/core/network/CooldownHelper$CooldownStatus", typeof (CooldownStatus));

			// Metadata.xml XPath field reference: path="/package[@name='com.torvarel.core.network']/class[@name='CooldownHelper.CooldownStatus']/field[@name='Failure']"
			[Register ("Failure")]
			public static global::Com.Torvarel.Core.Network.CooldownHelper.CooldownStatus Failure {
				get {
					// The static Java field is read on every access. TransferLocalRef hands the
					// returned local reference to GetObject, so reading the field repeatedly does
					// not pile up references.
					return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Network.CooldownHelper.CooldownStatus> (_members.StaticFields.GetObjectValue ("Failure.Lcom/torvarel/core/network/CooldownHelper$CooldownStatus;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/package[@name='com.torvarel.core.network']/class[@name='CooldownHelper.CooldownStatus']/field[@name='Success']"
			[Register ("Success")]
			public static global::Com.Torvarel.Core.Network.CooldownHelper.CooldownStatus Success {
				get {
					// This works the same way as Failure, but for the Success field.
					return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Network.CooldownHelper.CooldownStatus> (_members.StaticFields.GetObjectValue ("Success.Lcom/torvarel/core/network/CooldownHelper$CooldownStatus;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/package[@name='com.torvarel.core.network']/class[@name='CooldownHelper.CooldownStatus']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/torvarel/core/network/CooldownHelper$CooldownStatus;", "")]
			public static unsafe global::Com.Torvarel.Core.Network.CooldownHelper.CooldownStatus? ValueOf (string? value)
			{
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/torvarel/core/network/CooldownHelper$CooldownStatus;";
				// The managed string becomes a new Java string local reference, which the finally
				// block deletes whether or not the call throws.
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					__args [0] = new global::Java.Interop.JniArgumentValue (native_value);
					// This calls the enum's static valueOf, and a name that matches no constant
					// makes the Java side throw.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Network.CooldownHelper.CooldownStatus> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}

			// Metadata.xml XPath method reference: path="/package[@name='com.torvarel.core.network']/class[@name='CooldownHelper.CooldownStatus']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/torvarel/core/network/CooldownHelper$CooldownStatus;", "")]
			public static unsafe global::Com.Torvarel.Core.Network.CooldownHelper.CooldownStatus?[]? Values ()
			{
				const string __id = "values.()[Lcom/torvarel/core/network/CooldownHelper$CooldownStatus;";
				// values returns a Java array. GetArray copies it into a managed CooldownStatus
				// array and takes ownership of the array's local reference.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return (global::Com.Torvarel.Core.Network.CooldownHelper.CooldownStatus[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Torvarel.Core.Network.CooldownHelper.CooldownStatus));
			}
		}

	}
}
