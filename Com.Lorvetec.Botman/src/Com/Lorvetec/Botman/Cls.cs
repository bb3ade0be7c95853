/*
 * Exposes a Java class's static API to C#: integer log-level constants, two static fields accessed
 * directly through JNI, and static methods. The methods set up the SDK with an Application and a
 * string, run or turn off checks, read sensor data and a test-data map, submit a string, set the
 * log level and show a challenge that reports back through a callback. Methods with arguments pack
 * them into a stack-allocated JNI argument buffer, call the Java method looked up by name and
 * signature through the shared _members table, then delete any string local references and keep
 * passed Java objects alive until the call ends. Two nested callback interfaces each have an
 * Invoker that wraps a Java implementation for use from C#, and static handler getters that route
 * Java calls into managed implementations. Callback objects reach Java through SetSDKInitCallBack
 * and ShowChallengeAction.
 */
using Android.Runtime;
using Java.Interop;
using System;
using System.Collections.Generic;

namespace Com.Lorvetec.Botman {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']"
	[global::Android.Runtime.Register ("com/lorvetec/botman/CYFMonitor", DoNotGenerateAcw=true)]
	public class CYFMonitor : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']/field[@name='ERROR']"
		[Register ("ERROR")]
		public const int Error = (int) 6;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']/field[@name='INFO']"
		[Register ("INFO")]
		public const int Info = (int) 4;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']/field[@name='NONE']"
		[Register ("NONE")]
		public const int None = (int) 15;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']/field[@name='WARN']"
		[Register ("WARN")]
		public const int Warn = (int) 5;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']/field[@name='neZ']"
		[Register ("neZ")]
		public static int StateValue {
			// Each get reads the Java static int field afresh; nothing is cached in C#, so values
			// written by Java are seen at once. The key is field name plus JNI type I.
			get {
				const string __id = "neZ.I";

				var __v = _members.StaticFields.GetInt32Value (__id);
				return __v;
			}
			// Writes straight into the Java static field, so Java code reading it sees the new
			// value immediately.
			set {
				const string __id = "neZ.I";

				try {
					_members.StaticFields.SetValue (__id, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']/field[@name='tGG']"
		[Register ("tGG")]
		public static global::System.Collections.Generic.IList<char> CharTable {
			// The [C in the key is the JNI type of a char array; each get fetches the field again
			// and returns a new wrapper.
			get {
				const string __id = "tGG.[C";

				var __v = _members.StaticFields.GetObjectValue (__id);
				// The wrapper takes over the local reference returned by the field read, so it is
				// not deleted here.
				return global::Android.Runtime.JavaArray<char>.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "tGG.[C";

				// ToLocalJniHandle builds a Java char array from value as a local reference.
				IntPtr native_value = global::Android.Runtime.JavaArray<char>.ToLocalJniHandle (value);
				try {
					_members.StaticFields.SetValue (__id, new JniObjectReference (native_value));
				} finally {
					// Once the static field refers to the array, the local reference is no longer
					// needed, and deleting it in finally releases it even if SetValue throws.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// JNI class reference for this Java class, identical to ThresholdClass.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Runtime entry for wrapping a Java object that already exists; transfer controls
		/// ownership of javaReference.
		/// </summary>
		protected CYFMonitor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Shared by every static and instance member below; maps the Java class to this managed
		/// type and caches field and method IDs.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/lorvetec/botman/CYFMonitor", typeof (CYFMonitor));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']/constructor[@name='CYFMonitor' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe CYFMonitor () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation if a Java peer was already bound during construction, so no second
			// Java object is made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// SetHandle must bind the new object, taking over its local reference, before
				// FinishCreateInstance runs on this.
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// A separate peer table for the nested callback interface, bound to its Invoker type so a
		/// Java object implementing the interface is wrapped as that Invoker when it crosses into
		/// C#.
		/// </summary>
		static readonly JniPeerMembers _members_com_lorvetec_botman_CYFMonitor_ChallengeActionCallback =new XAPeerMembers ("com/lorvetec/botman/CYFMonitor$ChallengeActionCallback", typeof (IChallengeActionCallbackInvoker));

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor.ChallengeActionCallback']"
		[Register ("com/lorvetec/botman/CYFMonitor$ChallengeActionCallback", "", "Com.Lorvetec.Botman.CYFMonitor/IChallengeActionCallbackInvoker")]
		public interface IChallengeActionCallback : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor.ChallengeActionCallback']/method[@name='onChallengeActionCancel' and count(parameter)=0]"
			[Register ("onChallengeActionCancel", "()V", "GetOnChallengeActionCancelHandler:Com.Lorvetec.Botman.CYFMonitor/IChallengeActionCallbackInvoker, Aka.And")]
			void OnChallengeActionCancel ();

			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor.ChallengeActionCallback']/method[@name='onChallengeActionFailure' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("onChallengeActionFailure", "(Ljava/lang/String;)V", "GetOnChallengeActionFailure_Ljava_lang_String_Handler:Com.Lorvetec.Botman.CYFMonitor/IChallengeActionCallbackInvoker, Aka.And")]
			void OnChallengeActionFailure (string? p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor.ChallengeActionCallback']/method[@name='onChallengeActionSuccess' and count(parameter)=0]"
			[Register ("onChallengeActionSuccess", "()V", "GetOnChallengeActionSuccessHandler:Com.Lorvetec.Botman.CYFMonitor/IChallengeActionCallbackInvoker, Aka.And")]
			void OnChallengeActionSuccess ();

		}

		/// <summary>
		/// Wraps a Java object that implements the challenge callback; each interface method
		/// forwards to Java through InvokeAbstractVoidMethod, which dispatches on the Java object's
		/// own class.
		/// </summary>
		[global::Android.Runtime.Register ("com/lorvetec/botman/CYFMonitor$ChallengeActionCallback", DoNotGenerateAcw=true)]
		internal class IChallengeActionCallbackInvoker : global::Java.Lang.Object, IChallengeActionCallback {
			static IntPtr java_class_ref {
				get { return _members_com_lorvetec_botman_CYFMonitor_ChallengeActionCallback.JniPeerType.PeerReference.Handle; }
			}

			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members_com_lorvetec_botman_CYFMonitor_ChallengeActionCallback; }
			}

			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members_com_lorvetec_botman_CYFMonitor_ChallengeActionCallback.JniPeerType.PeerReference.Handle; }
			}
		
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members_com_lorvetec_botman_CYFMonitor_ChallengeActionCallback.ManagedPeerType; }
			}

			/// <summary>
			/// Public because the runtime creates this wrapper directly from a Java handle.
			/// </summary>
			public IChallengeActionCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor.ChallengeActionCallback']/method[@name='onChallengeActionCancel' and count(parameter)=0]"
			static Delegate? cb_onChallengeActionCancel_OnChallengeActionCancel_V;

			/// <summary>
			/// Named in the interface's Register attribute so the runtime can bind the Java method
			/// to n_OnChallengeActionCancel for managed implementations. The delegate is built once
			/// and kept in a static field, so the same instance stays referenced while Java may
			/// call it.
			/// </summary>
			static Delegate GetOnChallengeActionCancelHandler ()
			{
				if (cb_onChallengeActionCancel_OnChallengeActionCancel_V == null)
					cb_onChallengeActionCancel_OnChallengeActionCancel_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnChallengeActionCancel);
				return cb_onChallengeActionCancel_OnChallengeActionCancel_V;
			}

			/// <summary>
			/// Java-to-managed path: finds the managed object for the Java this without taking
			/// ownership, then calls its implementation. If no peer is found, the call on null
			/// throws.
			/// </summary>
			static void n_OnChallengeActionCancel (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Lorvetec.Botman.CYFMonitor.IChallengeActionCallback __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Botman.CYFMonitor.IChallengeActionCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.OnChallengeActionCancel ();
			}

			/// <summary>
			/// Managed-to-Java path, with no arguments, so no buffer is passed.
			/// </summary>
			public unsafe void OnChallengeActionCancel ()
			{
				try {
					_members_com_lorvetec_botman_CYFMonitor_ChallengeActionCallback.InstanceMethods.InvokeAbstractVoidMethod ("onChallengeActionCancel.()V", this, null);
				} finally {
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor.ChallengeActionCallback']/method[@name='onChallengeActionFailure' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			static Delegate? cb_onChallengeActionFailure_OnChallengeActionFailure_Ljava_lang_String__V;

			/// <summary>
			/// Lazily creates and caches the delegate for the one-String failure callback; the
			/// cached field keeps it alive.
			/// </summary>
			static Delegate GetOnChallengeActionFailure_Ljava_lang_String_Handler ()
			{
				if (cb_onChallengeActionFailure_OnChallengeActionFailure_Ljava_lang_String__V == null)
					cb_onChallengeActionFailure_OnChallengeActionFailure_Ljava_lang_String__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnChallengeActionFailure_Ljava_lang_String_);
				return cb_onChallengeActionFailure_OnChallengeActionFailure_Ljava_lang_String__V;
			}

			/// <summary>
			/// DoNotTransfer because the Java caller owns native_p0; the text is copied into a
			/// managed string before the callback runs, and a null Java string arrives as null.
			/// </summary>
			static void n_OnChallengeActionFailure_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Lorvetec.Botman.CYFMonitor.IChallengeActionCallback __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Botman.CYFMonitor.IChallengeActionCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnChallengeActionFailure (p0);
			}

			/// <summary>
			/// The string argument gets its own local reference, deleted in finally after the Java
			/// call returns or throws.
			/// </summary>
			public unsafe void OnChallengeActionFailure (string? p0)
			{
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					_members_com_lorvetec_botman_CYFMonitor_ChallengeActionCallback.InstanceMethods.InvokeAbstractVoidMethod ("onChallengeActionFailure.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor.ChallengeActionCallback']/method[@name='onChallengeActionSuccess' and count(parameter)=0]"
			static Delegate? cb_onChallengeActionSuccess_OnChallengeActionSuccess_V;

			/// <summary>
			/// Caches the delegate for the success callback the same way as the other handler
			/// getters.
			/// </summary>
			static Delegate GetOnChallengeActionSuccessHandler ()
			{
				if (cb_onChallengeActionSuccess_OnChallengeActionSuccess_V == null)
					cb_onChallengeActionSuccess_OnChallengeActionSuccess_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnChallengeActionSuccess);
				return cb_onChallengeActionSuccess_OnChallengeActionSuccess_V;
			}

			/// <summary>
			/// Looks up the managed peer for the Java caller without taking its reference and calls
			/// OnChallengeActionSuccess on it.
			/// </summary>
			static void n_OnChallengeActionSuccess (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Lorvetec.Botman.CYFMonitor.IChallengeActionCallback __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Botman.CYFMonitor.IChallengeActionCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.OnChallengeActionSuccess ();
			}

			/// <summary>
			/// Forwards the success notification to the wrapped Java object.
			/// </summary>
			public unsafe void OnChallengeActionSuccess ()
			{
				try {
					_members_com_lorvetec_botman_CYFMonitor_ChallengeActionCallback.InstanceMethods.InvokeAbstractVoidMethod ("onChallengeActionSuccess.()V", this, null);
				} finally {
				}
			}

		}

		/// <summary>
		/// Peer table for the SDK-init callback interface, bound to ICYFSDKInitCallbackInvoker so
		/// Java implementations are wrapped by that type.
		/// </summary>
		static readonly JniPeerMembers _members_com_lorvetec_botman_CYFMonitor_CYFSDKInitCallback =new XAPeerMembers ("com/lorvetec/botman/CYFMonitor$CYFSDKInitCallback", typeof (ICYFSDKInitCallbackInvoker));

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor.CYFSDKInitCallback']"
		[Register ("com/lorvetec/botman/CYFMonitor$CYFSDKInitCallback", "", "Com.Lorvetec.Botman.CYFMonitor/ICYFSDKInitCallbackInvoker")]
		public interface ICYFSDKInitCallback : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor.CYFSDKInitCallback']/method[@name='onSDKInitFailure' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("onSDKInitFailure", "(Ljava/lang/String;)V", "GetOnSDKInitFailure_Ljava_lang_String_Handler:Com.Lorvetec.Botman.CYFMonitor/ICYFSDKInitCallbackInvoker, Aka.And")]
			void OnSDKInitFailure (string? p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor.CYFSDKInitCallback']/method[@name='onSDKInitSuccess' and count(parameter)=0]"
			[Register ("onSDKInitSuccess", "()V", "GetOnSDKInitSuccessHandler:Com.Lorvetec.Botman.CYFMonitor/ICYFSDKInitCallbackInvoker, Aka.And")]
			void OnSDKInitSuccess ();

		}

		/// <summary>
		/// Lets a Java-side init callback be held and called from C#; its two methods forward to
		/// the Java object.
		/// </summary>
		[global::Android.Runtime.Register ("com/lorvetec/botman/CYFMonitor$CYFSDKInitCallback", DoNotGenerateAcw=true)]
		internal class ICYFSDKInitCallbackInvoker : global::Java.Lang.Object, ICYFSDKInitCallback {
			static IntPtr java_class_ref {
				get { return _members_com_lorvetec_botman_CYFMonitor_CYFSDKInitCallback.JniPeerType.PeerReference.Handle; }
			}

			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members_com_lorvetec_botman_CYFMonitor_CYFSDKInitCallback; }
			}

			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members_com_lorvetec_botman_CYFMonitor_CYFSDKInitCallback.JniPeerType.PeerReference.Handle; }
			}
		
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members_com_lorvetec_botman_CYFMonitor_CYFSDKInitCallback.ManagedPeerType; }
			}

			/// <summary>
			/// Created by the runtime for a Java handle; transfer sets who owns it.
			/// </summary>
			public ICYFSDKInitCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor.CYFSDKInitCallback']/method[@name='onSDKInitFailure' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			static Delegate? cb_onSDKInitFailure_OnSDKInitFailure_Ljava_lang_String__V;

			/// <summary>
			/// Builds the one-String failure delegate once and caches it statically, so repeated
			/// registrations reuse it and it is not collected.
			/// </summary>
			static Delegate GetOnSDKInitFailure_Ljava_lang_String_Handler ()
			{
				if (cb_onSDKInitFailure_OnSDKInitFailure_Ljava_lang_String__V == null)
					cb_onSDKInitFailure_OnSDKInitFailure_Ljava_lang_String__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnSDKInitFailure_Ljava_lang_String_);
				return cb_onSDKInitFailure_OnSDKInitFailure_Ljava_lang_String__V;
			}

			/// <summary>
			/// Wraps the Java this without taking ownership, copies the message into a managed
			/// string, then calls the managed OnSDKInitFailure.
			/// </summary>
			static void n_OnSDKInitFailure_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Lorvetec.Botman.CYFMonitor.ICYFSDKInitCallback __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Botman.CYFMonitor.ICYFSDKInitCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnSDKInitFailure (p0);
			}

			/// <summary>
			/// Converts the message to a local reference that lives only for this call; it is
			/// deleted in finally.
			/// </summary>
			public unsafe void OnSDKInitFailure (string? p0)
			{
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					_members_com_lorvetec_botman_CYFMonitor_CYFSDKInitCallback.InstanceMethods.InvokeAbstractVoidMethod ("onSDKInitFailure.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor.CYFSDKInitCallback']/method[@name='onSDKInitSuccess' and count(parameter)=0]"
			static Delegate? cb_onSDKInitSuccess_OnSDKInitSuccess_V;

			/// <summary>
			/// Caches the success-handler delegate on first request.
			/// </summary>
			static Delegate GetOnSDKInitSuccessHandler ()
			{
				if (cb_onSDKInitSuccess_OnSDKInitSuccess_V == null)
					cb_onSDKInitSuccess_OnSDKInitSuccess_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnSDKInitSuccess);
				return cb_onSDKInitSuccess_OnSDKInitSuccess_V;
			}

			/// <summary>
			/// Java calls this when initialisation succeeds; it finds the managed peer and calls
			/// OnSDKInitSuccess.
			/// </summary>
			static void n_OnSDKInitSuccess (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Lorvetec.Botman.CYFMonitor.ICYFSDKInitCallback __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Botman.CYFMonitor.ICYFSDKInitCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.OnSDKInitSuccess ();
			}

			/// <summary>
			/// Forwards to the Java implementation, with no arguments.
			/// </summary>
			public unsafe void OnSDKInitSuccess ()
			{
				try {
					_members_com_lorvetec_botman_CYFMonitor_CYFSDKInitCallback.InstanceMethods.InvokeAbstractVoidMethod ("onSDKInitSuccess.()V", this, null);
				} finally {
				}
			}

		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']/method[@name='getSensorData' and count(parameter)=0]"
		public static unsafe string? SensorData {
			// Each read of the property calls the Java static method again; no value is cached on
			// the managed side.
			[Register ("getSensorData", "()Ljava/lang/String;", "")]
			get  {
				const string __id = "getSensorData.()Ljava/lang/String;";
				try {
					JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					// Takes over the returned local reference and copies it into a managed string;
					// a null Java result gives null.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']/method[@name='Eme' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("Eme", "(Ljava/lang/String;)V", "")]
		public static unsafe void SubmitValue (string? p0)
		{
			// A null p0 is passed to Java as a null reference; the method returns nothing.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.StaticMethods.InvokeVoidMethod ("Eme.(Ljava/lang/String;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']/method[@name='collectTestData' and count(parameter)=0]"
		[Register ("collectTestData", "()Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<global::Java.Lang.Integer, string?>? CollectTestData ()
		{
			try {
				// The key records that Java returns a HashMap; the result is exposed as a
				// dictionary with Integer keys and String values.
				JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod ("collectTestData.()Ljava/util/HashMap;", null);
				// The dictionary wrapper takes over the local reference, so it is not deleted
				// here.
				return global::Android.Runtime.JavaDictionary<global::Java.Lang.Integer, string?>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']/method[@name='configureChallengeAction' and count(parameter)=2 and parameter[1][@type='android.app.Application'] and parameter[2][@type='java.lang.String']]"
		[Register ("configureChallengeAction", "(Landroid/app/Application;Ljava/lang/String;)V", "")]
		public static unsafe void ConfigureChallengeAction (global::Android.App.Application? p0, string? p1)
		{
			// Only p1 needs a new local reference; the Application already has a handle, which is
			// passed as is, or a zero handle when p0 is null.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				_members.StaticMethods.InvokeVoidMethod ("configureChallengeAction.(Landroid/app/Application;Ljava/lang/String;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				// Keeps the Application wrapper reachable until the Java call has returned, so its
				// handle cannot be released while Java is still using it.
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']/method[@name='disableIntegrationChecks' and count(parameter)=0]"
		[Register ("disableIntegrationChecks", "()V", "")]
		public static unsafe void DisableIntegrationChecks ()
		{
			// No arguments are passed, so the argument pointer is null.
			try {
				_members.StaticMethods.InvokeVoidMethod ("disableIntegrationChecks.()V", null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']/method[@name='enableBackground' and count(parameter)=0]"
		[Register ("enableBackground", "()V", "")]
		public static unsafe void EnableBackground ()
		{
			// Like DisableIntegrationChecks, a bare static void call with no arguments.
			try {
				_members.StaticMethods.InvokeVoidMethod ("enableBackground.()V", null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']/method[@name='initializeSDK' and count(parameter)=2 and parameter[1][@type='android.app.Application'] and parameter[2][@type='java.lang.String']]"
		[Register ("initializeSDK", "(Landroid/app/Application;Ljava/lang/String;)V", "")]
		public static unsafe void InitializeSDK (global::Android.App.Application? p0, string? p1)
		{
			// The argument layout matches ConfigureChallengeAction: Application handle first, then
			// the string local reference.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				_members.StaticMethods.InvokeVoidMethod ("initializeSDK.(Landroid/app/Application;Ljava/lang/String;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				// Holds p0 alive across the Java call for the same reason as in
				// ConfigureChallengeAction.
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']/method[@name='initializeSDKWithPow' and count(parameter)=2 and parameter[1][@type='android.app.Application'] and parameter[2][@type='java.lang.String']]"
		[Obsolete ("deprecated")]
		[Register ("initializeSDKWithPow", "(Landroid/app/Application;Ljava/lang/String;)V", "")]
		public static unsafe void InitializeSDKWithPow (global::Android.App.Application? p0, string? p1)
		{
			// Marked Obsolete, but it still forwards both arguments to the Java method with the
			// same layout as InitializeSDK.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				_members.StaticMethods.InvokeVoidMethod ("initializeSDKWithPow.(Landroid/app/Application;Ljava/lang/String;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']/method[@name='runIntegrationChecks' and count(parameter)=0]"
		[Register ("runIntegrationChecks", "()V", "")]
		public static unsafe void RunIntegrationChecks ()
		{
			// No arguments; calls the Java static method and returns nothing.
			try {
				_members.StaticMethods.InvokeVoidMethod ("runIntegrationChecks.()V", null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']/method[@name='runIntegrationChecksWithCCAEnabled' and count(parameter)=0]"
		[Register ("runIntegrationChecksWithCCAEnabled", "()V", "")]
		public static unsafe void RunIntegrationChecksWithCCAEnabled ()
		{
			// Same shape as RunIntegrationChecks, calling the other Java method name.
			try {
				_members.StaticMethods.InvokeVoidMethod ("runIntegrationChecksWithCCAEnabled.()V", null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']/method[@name='setLogLevel' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setLogLevel", "(I)V", "")]
		public static unsafe void SetLogLevel (int p0)
		{
			// p0 is passed as a plain JNI int with no range check here; for example,
			// SetLogLevel(Warn) sends 5, and None sends 15.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				_members.StaticMethods.InvokeVoidMethod ("setLogLevel.(I)V", __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']/method[@name='setSDKInitCallBack' and count(parameter)=1 and parameter[1][@type='com.lorvetec.botman.CYFMonitor.CYFSDKInitCallback']]"
		[Register ("setSDKInitCallBack", "(Lcom/lorvetec/botman/CYFMonitor$CYFSDKInitCallback;)V", "")]
		public static unsafe void SetSDKInitCallBack (CYFMonitor.ICYFSDKInitCallback? p0)
		{
			// p0 may be a managed implementation, which Java later calls back through the handler
			// delegates, or an Invoker wrapping a Java object; either way its Handle is passed,
			// and null sends a zero handle.
			const string __id = "setSDKInitCallBack.(Lcom/lorvetec/botman/CYFMonitor$CYFSDKInitCallback;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// Keeps the callback's wrapper reachable until Java has received it.
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']/method[@name='showChallengeAction' and count(parameter)=6 and parameter[1][@type='android.app.Activity'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='com.lorvetec.botman.CYFMonitor.ChallengeActionCallback']]"
		[Register ("showChallengeAction", "(Landroid/app/Activity;Ljava/lang/String;IIILcom/lorvetec/botman/CYFMonitor$ChallengeActionCallback;)Z", "")]
		public static unsafe bool ShowChallengeAction (global::Android.App.Activity? p0, string? p1, int p2, int p3, int p4, CYFMonitor.IChallengeActionCallback? p5)
		{
			// Java argument order is Activity, String, three ints, callback; only the string needs
			// a new local reference to delete.
			const string __id = "showChallengeAction.(Landroid/app/Activity;Ljava/lang/String;IIILcom/lorvetec/botman/CYFMonitor$ChallengeActionCallback;)Z";
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				__args [4] = new JniArgumentValue (p4);
				__args [5] = new JniArgumentValue ((p5 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p5).Handle);
				// The boolean comes back directly from Java with no conversion.
				var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				GC.KeepAlive (p0);
				// Keeps the Activity and the callback wrappers alive until the Java call returns.
				GC.KeepAlive (p5);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']/method[@name='showChallengeAction' and count(parameter)=6 and parameter[1][@type='android.app.Activity'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='com.lorvetec.botman.CYFMonitor.ChallengeActionCallback']]"
		[Register ("showChallengeAction", "(Landroid/app/Activity;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/lorvetec/botman/CYFMonitor$ChallengeActionCallback;)Z", "")]
		public static unsafe bool ShowChallengeAction (global::Android.App.Activity? p0, string? p1, string? p2, string? p3, string? p4, CYFMonitor.IChallengeActionCallback? p5)
		{
			// This overload takes four strings instead of one string and three ints; the JNI
			// signature in the key picks the matching Java overload.
			const string __id = "showChallengeAction.(Landroid/app/Activity;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/lorvetec/botman/CYFMonitor$ChallengeActionCallback;)Z";
			// Each string gets its own local reference before the try; null strings become zero
			// handles.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			IntPtr native_p3 = JNIEnv.NewString (p3);
			IntPtr native_p4 = JNIEnv.NewString (p4);
			try {
				// The six slots follow the Java parameter order; a wrong order would send handles
				// as the wrong types.
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (native_p2);
				__args [3] = new JniArgumentValue (native_p3);
				__args [4] = new JniArgumentValue (native_p4);
				__args [5] = new JniArgumentValue ((p5 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p5).Handle);
				var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
				return __rm;
			} finally {
				// All four string references are deleted here whether the call returns or throws.
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
				JNIEnv.DeleteLocalRef (native_p3);
				JNIEnv.DeleteLocalRef (native_p4);
				GC.KeepAlive (p0);
				GC.KeepAlive (p5);
			}
		}

	}
}
