/*
 * Exposes the Java class com/elbelio/cyfsecurity/CYFManager to C# by forwarding its Java methods
 * and its static field across JNI through one shared _members table, which caches field and method
 * IDs. Outbound calls turn managed arguments into JNI handles or Java strings and invoke the Java
 * method named by a name-plus-signature key. They then release any temporary string references and
 * keep argument wrappers alive until the call returns. Inbound calls run the other way: when Java
 * invokes an overridable method on a managed subclass, the delegate that a Get…Handler connector
 * builds lazily reaches an n_ method, which wraps the raw handles and calls the managed virtual
 * member. Managed code keeps no state beyond _members and the cached delegates; the status value,
 * the qPf field and every listener live on the Java side, and no call order is checked here.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Elbelio.Cyfsecurity {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.elbelio.cyfsecurity']/class[@name='CYFManager']"
	[global::Android.Runtime.Register ("com/elbelio/cyfsecurity/CYFManager", DoNotGenerateAcw=true)]
	public class CYFManager : global::Java.Lang.Object, global::TzGUKt.IJchSP {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.elbelio.cyfsecurity']/class[@name='CYFManager']/field[@name='DSC_REFRESH_INTERVAL']"
		[Register ("DSC_REFRESH_INTERVAL")]
		public const int DscRefreshInterval = (int) (3600);

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elbelio.cyfsecurity']/class[@name='CYFManager']/field[@name='qPf']"
		[Register ("qPf")]
		public static int QPf {
			// Reads the Java static int field on every access, found by the key "qPf.I", which is
			// the field name plus the JNI type code I. Nothing is cached in C#, so two reads can
			// differ if Java code writes the field between them.
			get {
				int __ret = _members.StaticFields.GetInt32Value ("qPf.I");
				return __ret;
			}
			set {
				try {
					// Writes straight into the Java static field, so Java code using CYFManager
					// and every later managed read see the new value. The try with an empty
					// finally adds no cleanup here.
					_members.StaticFields.SetValue ("qPf.I", value);
				} finally {
				}
			}
		}

		/// <summary>
		/// Gives the raw JNI handle of the Java class, taken from _members. The `new` modifier
		/// hides the inherited member of the same name, so code in this binding that uses class_ref
		/// gets CYFManager's class and not java.lang.Object's.
		/// </summary>
		internal static new nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// These attributes hide the JNI plumbing members from debugger views and editor
		/// completion. They stay overridable because the Java.Lang.Object base reads them at run
		/// time.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returning this class's own table makes base-class lookups resolve against
			// com/elbelio/cyfsecurity/CYFManager. Returning the base table instead would search
			// the wrong Java class for these member keys.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override nint ThresholdClass {
			// Together with ThresholdType, this names the Java class and managed type the binding
			// stands for. The base class compares an instance's runtime type against them to tell
			// an exact CYFManager from a managed subclass.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Gives the managed type registered in _members, here typeof(CYFManager), so every
			// subclass reports the same threshold type and not its own.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Only the runtime and subclasses can use this constructor, and no constructor here
		/// creates a new Java CYFManager from C#. It wraps a Java object that already exists at
		/// javaReference. The transfer value says whether the wrapper takes over that reference
		/// (TransferLocalRef, TransferGlobalRef) or leaves it with its current owner
		/// (DoNotTransfer).
		/// </summary>
		protected CYFManager (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// The single table every member shares. It resolves the Java class by its JNI name on
		/// first use and caches IDs under the "name.signature" keys in each __id constant. Each key
		/// must match the Java member's name and JNI signature exactly, or the lookup fails at the
		/// first call that uses it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/elbelio/cyfsecurity/CYFManager", typeof (CYFManager));

		// Java method com.elbelio.cyfsecurity.CYFManager.getDCIManager
		public virtual unsafe global::TzGUKt.QcYYbH? DCIManager {
			// Ties the getter to the Java method getDCIManager with signature ()LtzGUKt/QcYYbH;.
			// It also names GetGetDCIManagerHandler as the connector the runtime asks for when a
			// managed subclass overrides this property.
			[global::Android.Runtime.Register ("getDCIManager", "()LtzGUKt/QcYYbH;", "GetGetDCIManagerHandler")]
			get {
				// The key joins the Java method name and its JNI signature, so an overloaded Java
				// name still maps to exactly one method ID in the _members cache.
				const string __id = "getDCIManager.()LtzGUKt/QcYYbH;";
				try {
					// InvokeVirtualObjectMethod returns a JNI local reference to whatever the Java
					// getter produced. Passing null for the arguments matches the empty parameter
					// list in the signature.
					global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef hands ownership of that local reference to the wrapper
					// lookup, so the reference is released after wrapping and does not build up in
					// the local-reference table. A Java null comes back as a null QcYYbH rather
					// than an exception.
					return global::Java.Lang.Object.GetObject<global::TzGUKt.QcYYbH> (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
		/// <summary>
		/// Holds the Java-to-managed delegate. It stays null until the runtime first asks for the
		/// handler. Keeping it in a static field stops the delegate from being collected while
		/// native code still holds a pointer to it.
		/// </summary>
		static Delegate? cb_getDCIManager_GetDCIManager_LtzGUKt_QcYYbH_;
#pragma warning disable 0169
		/// <summary>
		/// The connector named in the Register attribute. It builds the delegate on first request
		/// and returns that same instance on every later request.
		/// </summary>
		static Delegate GetGetDCIManagerHandler ()
		{
			// JNINativeWrapper.CreateDelegate wraps n_GetDCIManager so that a managed exception
			// thrown inside it is passed to Java as a Java exception instead of unwinding through
			// native frames. The cast to _JniMarshal_PP_L fixes the shape: environment pointer,
			// this pointer, object return.
			if (cb_getDCIManager_GetDCIManager_LtzGUKt_QcYYbH_ == null)
				cb_getDCIManager_GetDCIManager_LtzGUKt_QcYYbH_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDCIManager);
			return cb_getDCIManager_GetDCIManager_LtzGUKt_QcYYbH_;
		}

		/// <summary>
		/// Runs when Java calls getDCIManager on an object whose class is a managed subclass, so a
		/// C# override decides what Java gets back.
		/// </summary>
		static IntPtr n_GetDCIManager (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the this handle belongs to the Java call frame and the
			// wrapper must not free it. The `!` only tells the compiler the lookup is non-null,
			// since an instance method always has an instance.
			global::Com.Elbelio.Cyfsecurity.CYFManager __this = global::Java.Lang.Object.GetObject<global::Com.Elbelio.Cyfsecurity.CYFManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle turns the managed result into a new local reference, or zero for
			// null, which becomes the Java method's return value. Reading DCIManager here reaches
			// the subclass override when one exists.
			return JNIEnv.ToLocalJniHandle (__this.DCIManager);
		}
#pragma warning restore 0169

		// Java method com.elbelio.cyfsecurity.CYFManager.getDciStatus
		public virtual unsafe int DciStatus {
			// Getter and setter map to two separate Java methods, getDciStatus and setDciStatus.
			// The C# property keeps no copy, so each read crosses JNI and returns whatever the
			// Java side holds at that moment.
			[global::Android.Runtime.Register ("getDciStatus", "()I", "GetGetDciStatusHandler")]
			get {
				const string __id = "getDciStatus.()I";
				try {
					// The int comes back by value with no reference to release, which is why this
					// getter needs no ownership handling, unlike DCIManager.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
			// The setter has its own Register attribute because Java sees it as a separate void
			// method, (I)V, with its own connector, GetSetDciStatus_IHandler.
			[global::Android.Runtime.Register ("setDciStatus", "(I)V", "GetSetDciStatus_IHandler")]
			set {
				const string __id = "setDciStatus.(I)V";
				try {
					// One JniArgumentValue slot is allocated on the stack for the single int
					// parameter. Stack memory is enough because the Java call finishes before the
					// setter returns.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Getter and setter each get their own cached delegate, since Java may call either one
		/// alone on a managed subclass.
		/// </summary>
		static Delegate? cb_getDciStatus_GetDciStatus_I;
#pragma warning disable 0169
		static Delegate GetGetDciStatusHandler ()
		{
			if (cb_getDciStatus_GetDciStatus_I == null)
				cb_getDciStatus_GetDciStatus_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetDciStatus);
			return cb_getDciStatus_GetDciStatus_I;
		}

		/// <summary>
		/// Reads the managed DciStatus, so an overriding getter decides the value Java sees. A
		/// subclass that does not override it falls through to the Java implementation.
		/// </summary>
		static int n_GetDciStatus (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Elbelio.Cyfsecurity.CYFManager __this = global::Java.Lang.Object.GetObject<global::Com.Elbelio.Cyfsecurity.CYFManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.DciStatus;
		}
#pragma warning restore 0169

		static Delegate? cb_setDciStatus_SetDciStatus_I_V;
#pragma warning disable 0169
		static Delegate GetSetDciStatus_IHandler ()
		{
			if (cb_setDciStatus_SetDciStatus_I_V == null)
				cb_setDciStatus_SetDciStatus_I_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetDciStatus_I);
			return cb_setDciStatus_SetDciStatus_I_V;
		}

		static void n_SetDciStatus_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Elbelio.Cyfsecurity.CYFManager __this = global::Java.Lang.Object.GetObject<global::Com.Elbelio.Cyfsecurity.CYFManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Assigning the property routes the Java int into the managed setter. For example,
			// Java calling setDciStatus(2) on a subclass runs DciStatus = 2 through whichever
			// setter that subclass defines.
			__this.DciStatus = p0;
		}
#pragma warning restore 0169

		// Java method com.elbelio.cyfsecurity.CYFManager.canRefreshDSC
		[global::Android.Runtime.Register ("canRefreshDSC", "()Ljava/lang/Boolean;", "GetCanRefreshDSCHandler")]
		public virtual unsafe global::Java.Lang.Boolean? CanRefreshDSC ()
		{
			// The Java method returns java.lang.Boolean, a boxed object and not a C# bool. When
			// Java returns null the result is null, so callers need a null check before calling
			// BooleanValue().
			const string __id = "canRefreshDSC.()Ljava/lang/Boolean;";
			try {
				global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef releases the returned local reference once the Boolean wrapper
				// exists.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate? cb_canRefreshDSC_CanRefreshDSC_Ljava_lang_Boolean_;
#pragma warning disable 0169
		static Delegate GetCanRefreshDSCHandler ()
		{
			if (cb_canRefreshDSC_CanRefreshDSC_Ljava_lang_Boolean_ == null)
				cb_canRefreshDSC_CanRefreshDSC_Ljava_lang_Boolean_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_CanRefreshDSC);
			return cb_canRefreshDSC_CanRefreshDSC_Ljava_lang_Boolean_;
		}

		static IntPtr n_CanRefreshDSC (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Elbelio.Cyfsecurity.CYFManager __this = global::Java.Lang.Object.GetObject<global::Com.Elbelio.Cyfsecurity.CYFManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A managed override's Boolean goes back to Java as a new local reference. A null
			// result reaches Java as null, which is neither true nor false there.
			return JNIEnv.ToLocalJniHandle (__this.CanRefreshDSC ());
		}
#pragma warning restore 0169

		// Java method com.elbelio.cyfsecurity.CYFManager.clearFocusListener
		[global::Android.Runtime.Register ("clearFocusListener", "(Landroid/app/Activity;)V", "GetClearFocusListener_Landroid_app_Activity_Handler")]
		public virtual unsafe void ClearFocusListener (global::Android.App.Activity? p0)
		{
			// The signature (Landroid/app/Activity;)V takes one Activity and returns nothing, so
			// the call yields no result to check.
			const string __id = "clearFocusListener.(Landroid/app/Activity;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null Activity is sent as a zero handle, which Java receives as null. How the
				// Java method treats null is decided there.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// KeepAlive keeps the Activity wrapper reachable until the Java call returns.
				// Without it the collector could finalize the wrapper and release its handle while
				// Java is still using the object.
				global::System.GC.KeepAlive (p0);
			}
		}

		static Delegate? cb_clearFocusListener_ClearFocusListener_Landroid_app_Activity__V;
#pragma warning disable 0169
		/// <summary>
		/// This connector is only used for subclass overrides. Plain C# calls to ClearFocusListener
		/// go outbound and never touch this delegate.
		/// </summary>
		static Delegate GetClearFocusListener_Landroid_app_Activity_Handler ()
		{
			if (cb_clearFocusListener_ClearFocusListener_Landroid_app_Activity__V == null)
				cb_clearFocusListener_ClearFocusListener_Landroid_app_Activity__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ClearFocusListener_Landroid_app_Activity_);
			return cb_clearFocusListener_ClearFocusListener_Landroid_app_Activity__V;
		}

		static void n_ClearFocusListener_Landroid_app_Activity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Elbelio.Cyfsecurity.CYFManager __this = global::Java.Lang.Object.GetObject<global::Com.Elbelio.Cyfsecurity.CYFManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps Java's Activity handle without taking ownership, so the caller's frame still
			// frees it. If a managed wrapper already exists for that Java object, the lookup can
			// return it instead of making a new one.
			global::Android.App.Activity? p0 = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ClearFocusListener (p0);
		}
#pragma warning restore 0169

		// Java method com.elbelio.cyfsecurity.CYFManager.createMotionListener
		[global::Android.Runtime.Register ("createMotionListener", "(Landroid/app/Application;)V", "GetCreateMotionListener_Landroid_app_Application_Handler")]
		public virtual unsafe void CreateMotionListener (global::Android.App.Application? p0)
		{
			// Same one-argument pattern as ClearFocusListener, but with an Application. C# keeps
			// no record of created listeners, so calling this twice makes two Java calls, and any
			// handling of duplicates happens in Java.
			const string __id = "createMotionListener.(Landroid/app/Application;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// The Application wrapper is kept reachable for the length of the call, even
				// though the application object itself usually outlives it.
				global::System.GC.KeepAlive (p0);
			}
		}

		static Delegate? cb_createMotionListener_CreateMotionListener_Landroid_app_Application__V;
#pragma warning disable 0169
		static Delegate GetCreateMotionListener_Landroid_app_Application_Handler ()
		{
			if (cb_createMotionListener_CreateMotionListener_Landroid_app_Application__V == null)
				cb_createMotionListener_CreateMotionListener_Landroid_app_Application__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_CreateMotionListener_Landroid_app_Application_);
			return cb_createMotionListener_CreateMotionListener_Landroid_app_Application__V;
		}

		static void n_CreateMotionListener_Landroid_app_Application_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Elbelio.Cyfsecurity.CYFManager __this = global::Java.Lang.Object.GetObject<global::Com.Elbelio.Cyfsecurity.CYFManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the Application handle without ownership and passes it on, so a subclass
			// override sees an ordinary Application object.
			global::Android.App.Application? p0 = global::Java.Lang.Object.GetObject<global::Android.App.Application> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.CreateMotionListener (p0);
		}
#pragma warning restore 0169

		// Java method com.elbelio.cyfsecurity.CYFManager.createOrientationListener
		[global::Android.Runtime.Register ("createOrientationListener", "(Landroid/app/Application;)V", "GetCreateOrientationListener_Landroid_app_Application_Handler")]
		public virtual unsafe void CreateOrientationListener (global::Android.App.Application? p0)
		{
			// Mirrors CreateMotionListener with a different Java method key. Nothing in C# links
			// these calls to StartOrientationListener or StopOrientationListener, so any order
			// those need is not checked here.
			const string __id = "createOrientationListener.(Landroid/app/Application;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		static Delegate? cb_createOrientationListener_CreateOrientationListener_Landroid_app_Application__V;
#pragma warning disable 0169
		static Delegate GetCreateOrientationListener_Landroid_app_Application_Handler ()
		{
			if (cb_createOrientationListener_CreateOrientationListener_Landroid_app_Application__V == null)
				cb_createOrientationListener_CreateOrientationListener_Landroid_app_Application__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_CreateOrientationListener_Landroid_app_Application_);
			return cb_createOrientationListener_CreateOrientationListener_Landroid_app_Application__V;
		}

		static void n_CreateOrientationListener_Landroid_app_Application_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Elbelio.Cyfsecurity.CYFManager __this = global::Java.Lang.Object.GetObject<global::Com.Elbelio.Cyfsecurity.CYFManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.App.Application? p0 = global::Java.Lang.Object.GetObject<global::Android.App.Application> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Forwards to the managed virtual method, so a subclass override runs in place of the
			// Java body when Java calls createOrientationListener on it.
			__this.CreateOrientationListener (p0);
		}
#pragma warning restore 0169

		// Java method com.elbelio.cyfsecurity.CYFManager.decryptString
		[global::Android.Runtime.Register ("decryptString", "()V", "GetDecryptStringHandler")]
		public virtual unsafe void DecryptString ()
		{
			// No string crosses the boundary in either direction: the Java signature is ()V, so
			// the call affects only Java-side state and gives C# nothing to inspect.
			const string __id = "decryptString.()V";
			try {
				// null is passed as the argument pointer because the signature takes no
				// parameters, and no stack slots are allocated.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate? cb_decryptString_DecryptString_V;
#pragma warning disable 0169
		static Delegate GetDecryptStringHandler ()
		{
			if (cb_decryptString_DecryptString_V == null)
				cb_decryptString_DecryptString_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_DecryptString);
			return cb_decryptString_DecryptString_V;
		}

		/// <summary>
		/// Forwarded on the Java thread that made the call. A managed override runs on that same
		/// thread.
		/// </summary>
		static void n_DecryptString (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Elbelio.Cyfsecurity.CYFManager __this = global::Java.Lang.Object.GetObject<global::Com.Elbelio.Cyfsecurity.CYFManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.DecryptString ();
		}
#pragma warning restore 0169

		// Java method com.elbelio.cyfsecurity.CYFManager.enableBackgroundTouchEvent
		[global::Android.Runtime.Register ("enableBackgroundTouchEvent", "()V", "GetEnableBackgroundTouchEventHandler")]
		public virtual unsafe void EnableBackgroundTouchEvent ()
		{
			// Another call with no arguments and no result. Whether it may be called before any
			// listener is created is decided in Java, since C# checks nothing first.
			const string __id = "enableBackgroundTouchEvent.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate? cb_enableBackgroundTouchEvent_EnableBackgroundTouchEvent_V;
#pragma warning disable 0169
		static Delegate GetEnableBackgroundTouchEventHandler ()
		{
			if (cb_enableBackgroundTouchEvent_EnableBackgroundTouchEvent_V == null)
				cb_enableBackgroundTouchEvent_EnableBackgroundTouchEvent_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_EnableBackgroundTouchEvent);
			return cb_enableBackgroundTouchEvent_EnableBackgroundTouchEvent_V;
		}

		static void n_EnableBackgroundTouchEvent (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Elbelio.Cyfsecurity.CYFManager __this = global::Java.Lang.Object.GetObject<global::Com.Elbelio.Cyfsecurity.CYFManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Reaches the managed virtual method, so a subclass can intercept Java's call to
			// enableBackgroundTouchEvent.
			__this.EnableBackgroundTouchEvent ();
		}
#pragma warning restore 0169

		// Java method com.elbelio.cyfsecurity.CYFManager.encryptString
		[global::Android.Runtime.Register ("encryptString", "()V", "GetEncryptStringHandler")]
		public virtual unsafe void EncryptString ()
		{
			// Shaped like DecryptString: no parameters, void return, and any effect stays in
			// Java-side state.
			const string __id = "encryptString.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate? cb_encryptString_EncryptString_V;
#pragma warning disable 0169
		static Delegate GetEncryptStringHandler ()
		{
			if (cb_encryptString_EncryptString_V == null)
				cb_encryptString_EncryptString_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_EncryptString);
			return cb_encryptString_EncryptString_V;
		}

		static void n_EncryptString (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Elbelio.Cyfsecurity.CYFManager __this = global::Java.Lang.Object.GetObject<global::Com.Elbelio.Cyfsecurity.CYFManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Forwards the Java call unchanged; there are no arguments to convert.
			__this.EncryptString ();
		}
#pragma warning restore 0169

		// Java method com.elbelio.cyfsecurity.CYFManager.initializeAdditionalManager
		[global::Android.Runtime.Register ("initializeAdditionalManager", "(Landroid/app/Application;)V", "GetInitializeAdditionalManager_Landroid_app_Application_Handler")]
		public virtual unsafe void InitializeAdditionalManager (global::Android.App.Application? p0)
		{
			// One Application argument, like the other initialize methods. Each initialize method
			// is a separate Java call, and C# does not record which ones have run.
			const string __id = "initializeAdditionalManager.(Landroid/app/Application;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the Application wrapper alive until the Java method returns, for the same
				// reason as in ClearFocusListener.
				global::System.GC.KeepAlive (p0);
			}
		}

		static Delegate? cb_initializeAdditionalManager_InitializeAdditionalManager_Landroid_app_Application__V;
#pragma warning disable 0169
		static Delegate GetInitializeAdditionalManager_Landroid_app_Application_Handler ()
		{
			if (cb_initializeAdditionalManager_InitializeAdditionalManager_Landroid_app_Application__V == null)
				cb_initializeAdditionalManager_InitializeAdditionalManager_Landroid_app_Application__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_InitializeAdditionalManager_Landroid_app_Application_);
			return cb_initializeAdditionalManager_InitializeAdditionalManager_Landroid_app_Application__V;
		}

		static void n_InitializeAdditionalManager_Landroid_app_Application_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Elbelio.Cyfsecurity.CYFManager __this = global::Java.Lang.Object.GetObject<global::Com.Elbelio.Cyfsecurity.CYFManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.App.Application? p0 = global::Java.Lang.Object.GetObject<global::Android.App.Application> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Passes the wrapped Application to the managed method, where a subclass override can
			// take over the Java call.
			__this.InitializeAdditionalManager (p0);
		}
#pragma warning restore 0169

		// Java method com.elbelio.cyfsecurity.CYFManager.initializeBackgroundEventManager
		[global::Android.Runtime.Register ("initializeBackgroundEventManager", "(Landroid/app/Application;)V", "GetInitializeBackgroundEventManager_Landroid_app_Application_Handler")]
		public virtual unsafe void InitializeBackgroundEventManager (global::Android.App.Application? p0)
		{
			// Same shape as InitializeAdditionalManager, with a different method key. The two
			// calls share no managed state.
			const string __id = "initializeBackgroundEventManager.(Landroid/app/Application;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		static Delegate? cb_initializeBackgroundEventManager_InitializeBackgroundEventManager_Landroid_app_Application__V;
#pragma warning disable 0169
		static Delegate GetInitializeBackgroundEventManager_Landroid_app_Application_Handler ()
		{
			if (cb_initializeBackgroundEventManager_InitializeBackgroundEventManager_Landroid_app_Application__V == null)
				cb_initializeBackgroundEventManager_InitializeBackgroundEventManager_Landroid_app_Application__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_InitializeBackgroundEventManager_Landroid_app_Application_);
			return cb_initializeBackgroundEventManager_InitializeBackgroundEventManager_Landroid_app_Application__V;
		}

		static void n_InitializeBackgroundEventManager_Landroid_app_Application_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Elbelio.Cyfsecurity.CYFManager __this = global::Java.Lang.Object.GetObject<global::Com.Elbelio.Cyfsecurity.CYFManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.App.Application? p0 = global::Java.Lang.Object.GetObject<global::Android.App.Application> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Forwards to the managed virtual method with the wrapped Application.
			__this.InitializeBackgroundEventManager (p0);
		}
#pragma warning restore 0169

		// Java method com.elbelio.cyfsecurity.CYFManager.initializeDCIManager
		[global::Android.Runtime.Register ("initializeDCIManager", "(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;)V", "GetInitializeDCIManager_Landroid_app_Application_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void InitializeDCIManager (global::Android.App.Application? p0, string? p1, string? p2)
		{
			// Both Java strings are created before the try so that the finally can release them.
			// NewString gives a zero handle for a null C# string, which Java sees as null.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			const string __id = "initializeDCIManager.(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;)V";
			try {
				// Three argument slots in parameter order: the Application handle, then the two
				// string handles. This order must match the signature (Application, String,
				// String), or Java would read arguments of the wrong type.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (native_p2);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Deleting the local string references right after the call keeps the JNI
				// local-reference table from growing when this runs often on one thread. Deleting
				// a local reference does not free a string that Java code still refers to.
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
				// Only the Application wrapper needs KeepAlive. The strings were handled through
				// their own local references, which the lines above release.
				global::System.GC.KeepAlive (p0);
			}
		}

		static Delegate? cb_initializeDCIManager_InitializeDCIManager_Landroid_app_Application_Ljava_lang_String_Ljava_lang_String__V;
#pragma warning disable 0169
		static Delegate GetInitializeDCIManager_Landroid_app_Application_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_initializeDCIManager_InitializeDCIManager_Landroid_app_Application_Ljava_lang_String_Ljava_lang_String__V == null)
				cb_initializeDCIManager_InitializeDCIManager_Landroid_app_Application_Ljava_lang_String_Ljava_lang_String__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_InitializeDCIManager_Landroid_app_Application_Ljava_lang_String_Ljava_lang_String_);
			return cb_initializeDCIManager_InitializeDCIManager_Landroid_app_Application_Ljava_lang_String_Ljava_lang_String__V;
		}

		static void n_InitializeDCIManager_Landroid_app_Application_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Elbelio.Cyfsecurity.CYFManager __this = global::Java.Lang.Object.GetObject<global::Com.Elbelio.Cyfsecurity.CYFManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.App.Application? p0 = global::Java.Lang.Object.GetObject<global::Android.App.Application> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The Java strings are copied into C# strings, and DoNotTransfer leaves the Java
			// references to the caller's frame. The `!` affects only the compiler, so a Java null
			// still arrives as a null string.
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer)!;
			string? p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer)!;
			__this.InitializeDCIManager (p0, p1, p2);
		}
#pragma warning restore 0169

		// Java method com.elbelio.cyfsecurity.CYFManager.initializeSystemInfoManager
		[global::Android.Runtime.Register ("initializeSystemInfoManager", "(Landroid/app/Application;)V", "GetInitializeSystemInfoManager_Landroid_app_Application_Handler")]
		public virtual unsafe void InitializeSystemInfoManager (global::Android.App.Application? p0)
		{
			// Takes one Application and returns nothing. C# does not check whether an Application
			// was given before the Java call.
			const string __id = "initializeSystemInfoManager.(Landroid/app/Application;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		static Delegate? cb_initializeSystemInfoManager_InitializeSystemInfoManager_Landroid_app_Application__V;
#pragma warning disable 0169
		static Delegate GetInitializeSystemInfoManager_Landroid_app_Application_Handler ()
		{
			if (cb_initializeSystemInfoManager_InitializeSystemInfoManager_Landroid_app_Application__V == null)
				cb_initializeSystemInfoManager_InitializeSystemInfoManager_Landroid_app_Application__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_InitializeSystemInfoManager_Landroid_app_Application_);
			return cb_initializeSystemInfoManager_InitializeSystemInfoManager_Landroid_app_Application__V;
		}

		static void n_InitializeSystemInfoManager_Landroid_app_Application_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Elbelio.Cyfsecurity.CYFManager __this = global::Java.Lang.Object.GetObject<global::Com.Elbelio.Cyfsecurity.CYFManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.App.Application? p0 = global::Java.Lang.Object.GetObject<global::Android.App.Application> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Passes the wrapped Application on, so a managed override sees the same object Java
			// passed.
			__this.InitializeSystemInfoManager (p0);
		}
#pragma warning restore 0169

		// Java method com.elbelio.cyfsecurity.CYFManager.isDCIAvailable
		[global::Android.Runtime.Register ("isDCIAvailable", "()Ljava/lang/Boolean;", "GetIsDCIAvailableHandler")]
		public virtual unsafe global::Java.Lang.Boolean? IsDCIAvailable ()
		{
			// Like CanRefreshDSC, this gives a nullable java.lang.Boolean, which has three states:
			// true, false and null.
			const string __id = "isDCIAvailable.()Ljava/lang/Boolean;";
			try {
				global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// If Java returns Boolean.FALSE, the result is a non-null wrapper whose
				// BooleanValue() is false. A check such as `x != null && x.BooleanValue()`
				// therefore treats both null and false as not available.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate? cb_isDCIAvailable_IsDCIAvailable_Ljava_lang_Boolean_;
#pragma warning disable 0169
		static Delegate GetIsDCIAvailableHandler ()
		{
			if (cb_isDCIAvailable_IsDCIAvailable_Ljava_lang_Boolean_ == null)
				cb_isDCIAvailable_IsDCIAvailable_Ljava_lang_Boolean_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_IsDCIAvailable);
			return cb_isDCIAvailable_IsDCIAvailable_Ljava_lang_Boolean_;
		}

		static IntPtr n_IsDCIAvailable (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Elbelio.Cyfsecurity.CYFManager __this = global::Java.Lang.Object.GetObject<global::Com.Elbelio.Cyfsecurity.CYFManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A managed override's Boolean is returned to Java as a new local reference, or as
			// null.
			return JNIEnv.ToLocalJniHandle (__this.IsDCIAvailable ());
		}
#pragma warning restore 0169

		// Java method com.elbelio.cyfsecurity.CYFManager.onInitFailure
		[global::Android.Runtime.Register ("onInitFailure", "(Ljava/lang/String;Lcom/elbelio/cyfsecurity/SDKInitFailure;)V", "GetOnInitFailure_Ljava_lang_String_Lcom_elbelio_cyfsecurity_SDKInitFailure_Handler")]
		public virtual unsafe void OnInitFailure (string? p0, global::Com.Elbelio.Cyfsecurity.SDKInitFailure? p1)
		{
			// The string is converted before the try so that the finally can delete its local
			// reference. The SDKInitFailure argument is already a Java object, so its wrapper only
			// needs KeepAlive.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			const string __id = "onInitFailure.(Ljava/lang/String;Lcom/elbelio/cyfsecurity/SDKInitFailure;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				// A null SDKInitFailure is sent as a zero handle. The string slot comes first to
				// match the signature order (String, SDKInitFailure).
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// The string reference is freed first, then the failure object's wrapper is kept
				// reachable up to this point. The two cleanups do not depend on each other.
				JNIEnv.DeleteLocalRef (native_p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		static Delegate? cb_onInitFailure_OnInitFailure_Ljava_lang_String_Lcom_elbelio_cyfsecurity_SDKInitFailure__V;
#pragma warning disable 0169
		static Delegate GetOnInitFailure_Ljava_lang_String_Lcom_elbelio_cyfsecurity_SDKInitFailure_Handler ()
		{
			if (cb_onInitFailure_OnInitFailure_Ljava_lang_String_Lcom_elbelio_cyfsecurity_SDKInitFailure__V == null)
				cb_onInitFailure_OnInitFailure_Ljava_lang_String_Lcom_elbelio_cyfsecurity_SDKInitFailure__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnInitFailure_Ljava_lang_String_Lcom_elbelio_cyfsecurity_SDKInitFailure_);
			return cb_onInitFailure_OnInitFailure_Ljava_lang_String_Lcom_elbelio_cyfsecurity_SDKInitFailure__V;
		}

		static void n_OnInitFailure_Ljava_lang_String_Lcom_elbelio_cyfsecurity_SDKInitFailure_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Elbelio.Cyfsecurity.CYFManager __this = global::Java.Lang.Object.GetObject<global::Com.Elbelio.Cyfsecurity.CYFManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			// The failure object is wrapped without ownership, and a Java null becomes a null
			// reference here.
			global::Com.Elbelio.Cyfsecurity.SDKInitFailure? p1 = global::Java.Lang.Object.GetObject<global::Com.Elbelio.Cyfsecurity.SDKInitFailure> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnInitFailure (p0, p1);
		}
#pragma warning restore 0169

		// Java method com.elbelio.cyfsecurity.CYFManager.onInitSuccess
		[global::Android.Runtime.Register ("onInitSuccess", "()V", "GetOnInitSuccessHandler")]
		public virtual unsafe void OnInitSuccess ()
		{
			// Calling this from C# runs the Java method onInitSuccess. When Java calls
			// onInitSuccess on a managed subclass, n_OnInitSuccess routes the call to the override
			// instead.
			const string __id = "onInitSuccess.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate? cb_onInitSuccess_OnInitSuccess_V;
#pragma warning disable 0169
		static Delegate GetOnInitSuccessHandler ()
		{
			if (cb_onInitSuccess_OnInitSuccess_V == null)
				cb_onInitSuccess_OnInitSuccess_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnInitSuccess);
			return cb_onInitSuccess_OnInitSuccess_V;
		}

		static void n_OnInitSuccess (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Elbelio.Cyfsecurity.CYFManager __this = global::Java.Lang.Object.GetObject<global::Com.Elbelio.Cyfsecurity.CYFManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Forwards with no arguments; the override decides what happens when Java reports
			// success.
			__this.OnInitSuccess ();
		}
#pragma warning restore 0169

		// Java method com.elbelio.cyfsecurity.CYFManager.removeRep
		[global::Android.Runtime.Register ("removeRep", "(Landroid/view/Window;)V", "")]
		public static unsafe void RemoveRep (global::Android.Views.Window? p0)
		{
			// RemoveRep is static, and its Register attribute names no connector. It cannot be
			// overridden, and Java calls to it never enter managed code.
			const string __id = "removeRep.(Landroid/view/Window;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Goes through StaticMethods with no instance, so it can run before any CYFManager
				// wrapper exists. A null Window reaches Java as null.
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Java method com.elbelio.cyfsecurity.CYFManager.removeTextListener
		[global::Android.Runtime.Register ("removeTextListener", "(Landroid/view/ViewGroup;)V", "GetRemoveTextListener_Landroid_view_ViewGroup_Handler")]
		public virtual unsafe void RemoveTextListener (global::Android.Views.ViewGroup? p0)
		{
			// One ViewGroup argument. Unlike SetTextListener, this takes no Context, so the two
			// calls do not have mirrored parameter lists.
			const string __id = "removeTextListener.(Landroid/view/ViewGroup;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the ViewGroup wrapper reachable until Java has finished with the call.
				global::System.GC.KeepAlive (p0);
			}
		}

		static Delegate? cb_removeTextListener_RemoveTextListener_Landroid_view_ViewGroup__V;
#pragma warning disable 0169
		static Delegate GetRemoveTextListener_Landroid_view_ViewGroup_Handler ()
		{
			if (cb_removeTextListener_RemoveTextListener_Landroid_view_ViewGroup__V == null)
				cb_removeTextListener_RemoveTextListener_Landroid_view_ViewGroup__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RemoveTextListener_Landroid_view_ViewGroup_);
			return cb_removeTextListener_RemoveTextListener_Landroid_view_ViewGroup__V;
		}

		static void n_RemoveTextListener_Landroid_view_ViewGroup_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Elbelio.Cyfsecurity.CYFManager __this = global::Java.Lang.Object.GetObject<global::Com.Elbelio.Cyfsecurity.CYFManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Views.ViewGroup? p0 = global::Java.Lang.Object.GetObject<global::Android.Views.ViewGroup> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Passes the wrapped ViewGroup to the managed method, so a subclass override handles
			// Java's call.
			__this.RemoveTextListener (p0);
		}
#pragma warning restore 0169

		// Java method com.elbelio.cyfsecurity.CYFManager.removeTouchListener
		[global::Android.Runtime.Register ("removeTouchListener", "(Landroid/app/Activity;Landroid/view/Window;)V", "GetRemoveTouchListener_Landroid_app_Activity_Landroid_view_Window_Handler")]
		public virtual unsafe void RemoveTouchListener (global::Android.App.Activity? p0, global::Android.Views.Window? p1)
		{
			// Takes an Activity and a Window, while SetTouchListener takes only a Window. C# does
			// not pair the two calls or check that a listener was set before removal.
			const string __id = "removeTouchListener.(Landroid/app/Activity;Landroid/view/Window;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Each argument may be null on its own, and each becomes a separate zero or real
				// handle.
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
				// Both wrappers are kept alive until the Java call returns, since Java may touch
				// either object during the call.
				global::System.GC.KeepAlive (p1);
			}
		}

		static Delegate? cb_removeTouchListener_RemoveTouchListener_Landroid_app_Activity_Landroid_view_Window__V;
#pragma warning disable 0169
		static Delegate GetRemoveTouchListener_Landroid_app_Activity_Landroid_view_Window_Handler ()
		{
			if (cb_removeTouchListener_RemoveTouchListener_Landroid_app_Activity_Landroid_view_Window__V == null)
				cb_removeTouchListener_RemoveTouchListener_Landroid_app_Activity_Landroid_view_Window__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_RemoveTouchListener_Landroid_app_Activity_Landroid_view_Window_);
			return cb_removeTouchListener_RemoveTouchListener_Landroid_app_Activity_Landroid_view_Window__V;
		}

		static void n_RemoveTouchListener_Landroid_app_Activity_Landroid_view_Window_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Elbelio.Cyfsecurity.CYFManager __this = global::Java.Lang.Object.GetObject<global::Com.Elbelio.Cyfsecurity.CYFManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.App.Activity? p0 = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.Window? p1 = global::Java.Lang.Object.GetObject<global::Android.Views.Window> (native_p1, JniHandleOwnership.DoNotTransfer);
			// Both handles are wrapped without ownership before the managed method runs, so the
			// override sees the Activity and Window Java passed.
			__this.RemoveTouchListener (p0, p1);
		}
#pragma warning restore 0169

		// Java method com.elbelio.cyfsecurity.CYFManager.setBaseUrl
		[global::Android.Runtime.Register ("setBaseUrl", "(Ljava/lang/String;)V", "GetSetBaseUrl_Ljava_lang_String_Handler")]
		public virtual unsafe void SetBaseUrl (string? p0)
		{
			// The URL string becomes a Java string local reference before the call. C# does not
			// check its content, so the text reaches Java as given and a null string arrives as
			// Java null.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			const string __id = "setBaseUrl.(Ljava/lang/String;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Freeing the string reference here does not undo the setting; only the temporary
				// local reference is released.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate? cb_setBaseUrl_SetBaseUrl_Ljava_lang_String__V;
#pragma warning disable 0169
		static Delegate GetSetBaseUrl_Ljava_lang_String_Handler ()
		{
			if (cb_setBaseUrl_SetBaseUrl_Ljava_lang_String__V == null)
				cb_setBaseUrl_SetBaseUrl_Ljava_lang_String__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetBaseUrl_Ljava_lang_String_);
			return cb_setBaseUrl_SetBaseUrl_Ljava_lang_String__V;
		}

		static void n_SetBaseUrl_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Elbelio.Cyfsecurity.CYFManager __this = global::Java.Lang.Object.GetObject<global::Com.Elbelio.Cyfsecurity.CYFManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The string is copied from Java before the managed SetBaseUrl runs, so an override
			// receives an ordinary C# string.
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.SetBaseUrl (p0);
		}
#pragma warning restore 0169

		// Java method com.elbelio.cyfsecurity.CYFManager.setFocusListener
		[global::Android.Runtime.Register ("setFocusListener", "(Landroid/app/Activity;)V", "GetSetFocusListener_Landroid_app_Activity_Handler")]
		public virtual unsafe void SetFocusListener (global::Android.App.Activity? p0)
		{
			// The counterpart of ClearFocusListener, taking the same one-Activity argument. Each
			// call goes straight to Java, so C# does not guard against setting twice without
			// clearing.
			const string __id = "setFocusListener.(Landroid/app/Activity;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		static Delegate? cb_setFocusListener_SetFocusListener_Landroid_app_Activity__V;
#pragma warning disable 0169
		static Delegate GetSetFocusListener_Landroid_app_Activity_Handler ()
		{
			if (cb_setFocusListener_SetFocusListener_Landroid_app_Activity__V == null)
				cb_setFocusListener_SetFocusListener_Landroid_app_Activity__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetFocusListener_Landroid_app_Activity_);
			return cb_setFocusListener_SetFocusListener_Landroid_app_Activity__V;
		}

		static void n_SetFocusListener_Landroid_app_Activity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Elbelio.Cyfsecurity.CYFManager __this = global::Java.Lang.Object.GetObject<global::Com.Elbelio.Cyfsecurity.CYFManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.App.Activity? p0 = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Forwards the wrapped Activity to the managed virtual method.
			__this.SetFocusListener (p0);
		}
#pragma warning restore 0169

		// Java method com.elbelio.cyfsecurity.CYFManager.setTextListener
		[global::Android.Runtime.Register ("setTextListener", "(Landroid/view/ViewGroup;Landroid/content/Context;)V", "GetSetTextListener_Landroid_view_ViewGroup_Landroid_content_Context_Handler")]
		public virtual unsafe void SetTextListener (global::Android.Views.ViewGroup? p0, global::Android.Content.Context? p1)
		{
			// The two SetTextListener overloads differ only in their first parameter, and C# picks
			// one by the static type of that argument. SetTextListener(null, ctx) does not compile
			// because it is ambiguous, so a cast such as (EditText?)null is needed.
			const string __id = "setTextListener.(Landroid/view/ViewGroup;Landroid/content/Context;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Both handles go in the order the signature lists them: ViewGroup first, then
				// Context.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		static Delegate? cb_setTextListener_SetTextListener_Landroid_view_ViewGroup_Landroid_content_Context__V;
#pragma warning disable 0169
		static Delegate GetSetTextListener_Landroid_view_ViewGroup_Landroid_content_Context_Handler ()
		{
			if (cb_setTextListener_SetTextListener_Landroid_view_ViewGroup_Landroid_content_Context__V == null)
				cb_setTextListener_SetTextListener_Landroid_view_ViewGroup_Landroid_content_Context__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_SetTextListener_Landroid_view_ViewGroup_Landroid_content_Context_);
			// Each overload has its own cached delegate and connector, so overriding one overload
			// does not affect Java calls to the other.
			return cb_setTextListener_SetTextListener_Landroid_view_ViewGroup_Landroid_content_Context__V;
		}

		static void n_SetTextListener_Landroid_view_ViewGroup_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Elbelio.Cyfsecurity.CYFManager __this = global::Java.Lang.Object.GetObject<global::Com.Elbelio.Cyfsecurity.CYFManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Views.ViewGroup? p0 = global::Java.Lang.Object.GetObject<global::Android.Views.ViewGroup> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context? p1 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetTextListener (p0, p1);
		}
#pragma warning restore 0169

		// Java method com.elbelio.cyfsecurity.CYFManager.setTextListener
		[global::Android.Runtime.Register ("setTextListener", "(Landroid/widget/EditText;Landroid/content/Context;)V", "GetSetTextListener_Landroid_widget_EditText_Landroid_content_Context_Handler")]
		public virtual unsafe void SetTextListener (global::Android.Widget.EditText? p0, global::Android.Content.Context? p1)
		{
			// The JNI signature in this key selects the Java overload that takes an EditText. If
			// it matched the ViewGroup key instead, this call would reach the other Java method.
			const string __id = "setTextListener.(Landroid/widget/EditText;Landroid/content/Context;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
				// Keeps the EditText and Context wrappers alive through the Java call, as in the
				// ViewGroup overload.
				global::System.GC.KeepAlive (p1);
			}
		}

		static Delegate? cb_setTextListener_SetTextListener_Landroid_widget_EditText_Landroid_content_Context__V;
#pragma warning disable 0169
		static Delegate GetSetTextListener_Landroid_widget_EditText_Landroid_content_Context_Handler ()
		{
			if (cb_setTextListener_SetTextListener_Landroid_widget_EditText_Landroid_content_Context__V == null)
				cb_setTextListener_SetTextListener_Landroid_widget_EditText_Landroid_content_Context__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_SetTextListener_Landroid_widget_EditText_Landroid_content_Context_);
			return cb_setTextListener_SetTextListener_Landroid_widget_EditText_Landroid_content_Context__V;
		}

		static void n_SetTextListener_Landroid_widget_EditText_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Elbelio.Cyfsecurity.CYFManager __this = global::Java.Lang.Object.GetObject<global::Com.Elbelio.Cyfsecurity.CYFManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Widget.EditText? p0 = global::Java.Lang.Object.GetObject<global::Android.Widget.EditText> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context? p1 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p1, JniHandleOwnership.DoNotTransfer);
			// C# overload resolution uses the static types of p0 and p1, so this calls the
			// EditText overload, or a subclass's override of it.
			__this.SetTextListener (p0, p1);
		}
#pragma warning restore 0169

		// Java method com.elbelio.cyfsecurity.CYFManager.setTouchListener
		[global::Android.Runtime.Register ("setTouchListener", "(Landroid/view/Window;)V", "GetSetTouchListener_Landroid_view_Window_Handler")]
		public virtual unsafe void SetTouchListener (global::Android.Views.Window? p0)
		{
			// Takes just the Window. The matching RemoveTouchListener also wants an Activity, and
			// C# does not link the two.
			const string __id = "setTouchListener.(Landroid/view/Window;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		static Delegate? cb_setTouchListener_SetTouchListener_Landroid_view_Window__V;
#pragma warning disable 0169
		static Delegate GetSetTouchListener_Landroid_view_Window_Handler ()
		{
			if (cb_setTouchListener_SetTouchListener_Landroid_view_Window__V == null)
				cb_setTouchListener_SetTouchListener_Landroid_view_Window__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetTouchListener_Landroid_view_Window_);
			return cb_setTouchListener_SetTouchListener_Landroid_view_Window__V;
		}

		static void n_SetTouchListener_Landroid_view_Window_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Elbelio.Cyfsecurity.CYFManager __this = global::Java.Lang.Object.GetObject<global::Com.Elbelio.Cyfsecurity.CYFManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Views.Window? p0 = global::Java.Lang.Object.GetObject<global::Android.Views.Window> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Forwards the wrapped Window to the managed method, so a subclass override handles
			// Java's setTouchListener call.
			__this.SetTouchListener (p0);
		}
#pragma warning restore 0169

		// Java method com.elbelio.cyfsecurity.CYFManager.startMotionListener
		[global::Android.Runtime.Register ("startMotionListener", "()V", "GetStartMotionListenerHandler")]
		public virtual unsafe void StartMotionListener ()
		{
			// Takes no arguments. C# does not check that CreateMotionListener ran first; any such
			// need is left to Java.
			const string __id = "startMotionListener.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate? cb_startMotionListener_StartMotionListener_V;
#pragma warning disable 0169
		static Delegate GetStartMotionListenerHandler ()
		{
			if (cb_startMotionListener_StartMotionListener_V == null)
				cb_startMotionListener_StartMotionListener_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StartMotionListener);
			return cb_startMotionListener_StartMotionListener_V;
		}

		static void n_StartMotionListener (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Elbelio.Cyfsecurity.CYFManager __this = global::Java.Lang.Object.GetObject<global::Com.Elbelio.Cyfsecurity.CYFManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Forwards Java's startMotionListener call to the managed virtual method.
			__this.StartMotionListener ();
		}
#pragma warning restore 0169

		// Java method com.elbelio.cyfsecurity.CYFManager.startOrientationListener
		[global::Android.Runtime.Register ("startOrientationListener", "()V", "GetStartOrientationListenerHandler")]
		public virtual unsafe void StartOrientationListener ()
		{
			// Shaped like StartMotionListener, but for the orientation methods. C# keeps no
			// started-or-stopped flag, so repeated starts all reach Java.
			const string __id = "startOrientationListener.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate? cb_startOrientationListener_StartOrientationListener_V;
#pragma warning disable 0169
		static Delegate GetStartOrientationListenerHandler ()
		{
			if (cb_startOrientationListener_StartOrientationListener_V == null)
				cb_startOrientationListener_StartOrientationListener_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StartOrientationListener);
			return cb_startOrientationListener_StartOrientationListener_V;
		}

		static void n_StartOrientationListener (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Elbelio.Cyfsecurity.CYFManager __this = global::Java.Lang.Object.GetObject<global::Com.Elbelio.Cyfsecurity.CYFManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.StartOrientationListener ();
		}
#pragma warning restore 0169

		// Java method com.elbelio.cyfsecurity.CYFManager.stopMotionListener
		[global::Android.Runtime.Register ("stopMotionListener", "()V", "GetStopMotionListenerHandler")]
		public virtual unsafe void StopMotionListener ()
		{
			// The counterpart of StartMotionListener. Calling it without a prior start still makes
			// the Java call, because C# tracks no state.
			const string __id = "stopMotionListener.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate? cb_stopMotionListener_StopMotionListener_V;
#pragma warning disable 0169
		static Delegate GetStopMotionListenerHandler ()
		{
			if (cb_stopMotionListener_StopMotionListener_V == null)
				cb_stopMotionListener_StopMotionListener_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StopMotionListener);
			return cb_stopMotionListener_StopMotionListener_V;
		}

		static void n_StopMotionListener (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Elbelio.Cyfsecurity.CYFManager __this = global::Java.Lang.Object.GetObject<global::Com.Elbelio.Cyfsecurity.CYFManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Forwards to the managed virtual method, with no arguments to convert.
			__this.StopMotionListener ();
		}
#pragma warning restore 0169

		// Java method com.elbelio.cyfsecurity.CYFManager.stopOrientationListener
		[global::Android.Runtime.Register ("stopOrientationListener", "()V", "GetStopOrientationListenerHandler")]
		public virtual unsafe void StopOrientationListener ()
		{
			// Shaped like StopMotionListener, but for the orientation methods.
			const string __id = "stopOrientationListener.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate? cb_stopOrientationListener_StopOrientationListener_V;
#pragma warning disable 0169
		static Delegate GetStopOrientationListenerHandler ()
		{
			if (cb_stopOrientationListener_StopOrientationListener_V == null)
				cb_stopOrientationListener_StopOrientationListener_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StopOrientationListener);
			return cb_stopOrientationListener_StopOrientationListener_V;
		}

		static void n_StopOrientationListener (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Elbelio.Cyfsecurity.CYFManager __this = global::Java.Lang.Object.GetObject<global::Com.Elbelio.Cyfsecurity.CYFManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.StopOrientationListener ();
		}
#pragma warning restore 0169

		// Java method com.elbelio.cyfsecurity.CYFManager.updateSensorDataCache
		[global::Android.Runtime.Register ("updateSensorDataCache", "()V", "GetUpdateSensorDataCacheHandler")]
		public virtual unsafe void UpdateSensorDataCache ()
		{
			// Takes no input and returns nothing, so any cache it refreshes is Java-side state
			// that C# can only observe through other calls.
			const string __id = "updateSensorDataCache.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate? cb_updateSensorDataCache_UpdateSensorDataCache_V;
#pragma warning disable 0169
		static Delegate GetUpdateSensorDataCacheHandler ()
		{
			if (cb_updateSensorDataCache_UpdateSensorDataCache_V == null)
				cb_updateSensorDataCache_UpdateSensorDataCache_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_UpdateSensorDataCache);
			return cb_updateSensorDataCache_UpdateSensorDataCache_V;
		}

		static void n_UpdateSensorDataCache (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Elbelio.Cyfsecurity.CYFManager __this = global::Java.Lang.Object.GetObject<global::Com.Elbelio.Cyfsecurity.CYFManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The last connector target. Like the others, it wraps this without ownership and
			// calls the managed virtual method on the Java caller's thread.
			__this.UpdateSensorDataCache ();
		}
#pragma warning restore 0169

	}
}
