/*
 * Wraps a Java object that implements the consent-management-policy interface so managed code can
 * call it through JNI, and also supplies static callback handlers that route calls from Java into
 * a managed implementation. The constructor checks the handle against the Java interface, then
 * keeps a global reference to the object's own class. Each wrapper member looks up a JNI method ID
 * on that class the first time it runs, caches it, calls it on the instance handle and converts
 * the result into a managed bool, string, wrapped object or dictionary. Each n_ handler does the
 * reverse: it finds the managed peer for a Java handle and forwards to the matching interface
 * member, returning Java values as local references. Dispose frees the class reference before the
 * base disposal runs.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core.Consent {
	/// <summary>
	/// Binds this invoker to the Java interface name, and DoNotGenerateAcw stops an Android
	/// callable wrapper from being generated for it.
	/// </summary>
	[global::Android.Runtime.Register ("com/torvarel/core/consent/ConsentManagementPolicy", DoNotGenerateAcw=true)]
	internal class IConsentManagementPolicyInvoker : global::Java.Lang.Object, global::Com.Torvarel.Core.Consent.IConsentManagementPolicy {
		/// <summary>
		/// Shared peer-member table keyed on the Java interface name; JniPeerMembers, ThresholdType
		/// and java_class_ref all read from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvarel/core/consent/ConsentManagementPolicy", typeof (IConsentManagementPolicyInvoker));

		/// <summary>
		/// Handle of the interface class itself, used only by Validate for the instance-of check;
		/// it differs from class_ref, which is the concrete class of the wrapped object.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returns the static table, so every instance of this invoker shares one set of peer
			// members.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Returns the instance's concrete class rather than the interface class, so the base
			// class works against the runtime type of the wrapped Java object.
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's class, set in the constructor and cleared in
		/// Dispose. Every GetMethodID lookup below resolves against it, so method IDs come from the
		/// concrete class.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed object for the handle, and transfer decides whether the returned
		/// wrapper takes ownership of the reference.
		/// </summary>
		public static new IConsentManagementPolicy? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IConsentManagementPolicy> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the constructor initializer, before the base constructor takes the handle,
		/// so an object that does not implement the interface causes an InvalidCastException naming
		/// its actual Java class and no wrapper is built.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.torvarel.core.consent.ConsentManagementPolicy"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The zero check and the reset below ensure the global reference is deleted only once,
			// even if Dispose runs more than once.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			// Base disposal runs last, after the class reference has been released.
			base.Dispose (disposing);
		}

	public IConsentManagementPolicyInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
	{
			// GetObjectClass returns a local reference that is only valid in the current JNI
			// frame, so it is promoted to a global reference for the life of the wrapper.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			// Deleting the local reference right away keeps each construction from holding a slot
			// in the local reference table.
			JNIEnv.DeleteLocalRef (local_ref);
	}

	/// <summary>
	/// Static cache for the callback delegate. Holding it in a static field keeps the delegate from
	/// being collected while native code may still call through it.
	/// </summary>
	static Delegate? cb_getConsentLoggingEnabled;
#pragma warning disable 0169
	/// <summary>
	/// Builds the delegate on the first request and returns the cached one afterwards; the
	/// _JniMarshal_PP_Z cast fixes the native shape as (env, this) returning a boolean.
	/// </summary>
	static Delegate GetGetConsentLoggingEnabledHandler ()
	{
		if (cb_getConsentLoggingEnabled == null)
			cb_getConsentLoggingEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_GetConsentLoggingEnabled);
		return cb_getConsentLoggingEnabled;
	}

	/// <summary>
	/// Entry point from Java. It uses DoNotTransfer because the calling frame owns native__this,
	/// and the null-forgiving operator assumes the handle maps to a managed implementer.
	/// </summary>
	static bool n_GetConsentLoggingEnabled (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Torvarel.Core.Consent.IConsentManagementPolicy __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Consent.IConsentManagementPolicy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		return __this.ConsentLoggingEnabled;
	}
#pragma warning restore 0169

	/// <summary>
	/// Per-instance method ID, zero until the first call to the getter fills it.
	/// </summary>
	IntPtr id_getConsentLoggingEnabled;
	public unsafe bool ConsentLoggingEnabled {
		get {
			if (id_getConsentLoggingEnabled == IntPtr.Zero)
				id_getConsentLoggingEnabled = JNIEnv.GetMethodID (class_ref, "getConsentLoggingEnabled", "()Z");
			try {
				return JNIEnv.CallBooleanMethod  (((global::Java.Lang.Object) this).Handle, id_getConsentLoggingEnabled);
			} finally {
			}
		}
	}

	static Delegate? cb_getConsentLoggingEventName;
#pragma warning disable 0169
	static Delegate GetGetConsentLoggingEventNameHandler ()
	{
		if (cb_getConsentLoggingEventName == null)
			cb_getConsentLoggingEventName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetConsentLoggingEventName);
		return cb_getConsentLoggingEventName;
	}

	static IntPtr n_GetConsentLoggingEventName (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Torvarel.Core.Consent.IConsentManagementPolicy __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Consent.IConsentManagementPolicy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// NewString creates a new Java string and returns a local reference to it, which becomes
		// the return value of the Java call.
		return JNIEnv.NewString (__this.ConsentLoggingEventName);
	}
#pragma warning restore 0169

	IntPtr id_getConsentLoggingEventName;
	public unsafe string? ConsentLoggingEventName {
		get {
			if (id_getConsentLoggingEventName == IntPtr.Zero)
				id_getConsentLoggingEventName = JNIEnv.GetMethodID (class_ref, "getConsentLoggingEventName", "()Ljava/lang/String;");
			try {
				// TransferLocalRef lets GetString read the returned java.lang.String and then free
				// its local reference, so repeated calls do not pile up references.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_getConsentLoggingEventName), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}

	static Delegate? cb_getCookieUpdateEventName;
#pragma warning disable 0169
	static Delegate GetGetCookieUpdateEventNameHandler ()
	{
		if (cb_getCookieUpdateEventName == null)
			cb_getCookieUpdateEventName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCookieUpdateEventName);
		return cb_getCookieUpdateEventName;
	}

	static IntPtr n_GetCookieUpdateEventName (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Torvarel.Core.Consent.IConsentManagementPolicy __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Consent.IConsentManagementPolicy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// Converts the managed event name into a Java string in the same way as the consent
		// logging event name handler above.
		return JNIEnv.NewString (__this.CookieUpdateEventName);
	}
#pragma warning restore 0169

	IntPtr id_getCookieUpdateEventName;
	public unsafe string? CookieUpdateEventName {
		get {
			if (id_getCookieUpdateEventName == IntPtr.Zero)
				id_getCookieUpdateEventName = JNIEnv.GetMethodID (class_ref, "getCookieUpdateEventName", "()Ljava/lang/String;");
			try {
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_getCookieUpdateEventName), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}

	static Delegate? cb_getCookieUpdateRequired;
#pragma warning disable 0169
	static Delegate GetGetCookieUpdateRequiredHandler ()
	{
		if (cb_getCookieUpdateRequired == null)
			cb_getCookieUpdateRequired = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_GetCookieUpdateRequired);
		return cb_getCookieUpdateRequired;
	}

	static bool n_GetCookieUpdateRequired (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Torvarel.Core.Consent.IConsentManagementPolicy __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Consent.IConsentManagementPolicy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		return __this.CookieUpdateRequired;
	}
#pragma warning restore 0169

	IntPtr id_getCookieUpdateRequired;
	public unsafe bool CookieUpdateRequired {
		get {
			if (id_getCookieUpdateRequired == IntPtr.Zero)
				id_getCookieUpdateRequired = JNIEnv.GetMethodID (class_ref, "getCookieUpdateRequired", "()Z");
			try {
				// Calls the Java boolean getter directly; no conversion is needed because JNI
				// booleans map onto bool.
				return JNIEnv.CallBooleanMethod  (((global::Java.Lang.Object) this).Handle, id_getCookieUpdateRequired);
			} finally {
			}
		}
	}

	static Delegate? cb_getDefaultConsentExpiry;
#pragma warning disable 0169
	static Delegate GetGetDefaultConsentExpiryHandler ()
	{
		if (cb_getDefaultConsentExpiry == null)
			cb_getDefaultConsentExpiry = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDefaultConsentExpiry);
		return cb_getDefaultConsentExpiry;
	}

	static IntPtr n_GetDefaultConsentExpiry (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Torvarel.Core.Consent.IConsentManagementPolicy __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Consent.IConsentManagementPolicy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// Returns the managed ConsentExpiry as a local JNI reference to its underlying Java
		// object.
		return JNIEnv.ToLocalJniHandle (__this.DefaultConsentExpiry);
	}
#pragma warning restore 0169

	IntPtr id_getDefaultConsentExpiry;
	public unsafe global::Com.Torvarel.Core.Consent.ConsentExpiry? DefaultConsentExpiry {
		get {
			if (id_getDefaultConsentExpiry == IntPtr.Zero)
				id_getDefaultConsentExpiry = JNIEnv.GetMethodID (class_ref, "getDefaultConsentExpiry", "()Lcom/torvarel/core/consent/ConsentExpiry;");
			try {
				// GetObject takes over the local reference returned by the call and yields the
				// registered managed peer for that Java object, or a new wrapper if none exists.
				return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Consent.ConsentExpiry> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_getDefaultConsentExpiry), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}

	static Delegate? cb_getName;
#pragma warning disable 0169
	static Delegate GetGetNameHandler ()
	{
		if (cb_getName == null)
			cb_getName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetName);
		return cb_getName;
	}

	static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Torvarel.Core.Consent.IConsentManagementPolicy __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Consent.IConsentManagementPolicy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// Hands the managed Name to Java as a new local string reference.
		return JNIEnv.NewString (__this.Name);
	}
#pragma warning restore 0169

	IntPtr id_getName;
	public unsafe string? Name {
		get {
			if (id_getName == IntPtr.Zero)
				id_getName = JNIEnv.GetMethodID (class_ref, "getName", "()Ljava/lang/String;");
			try {
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_getName), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}


	static Delegate? cb_getUserConsentPreferences;
#pragma warning disable 0169
	static Delegate GetGetUserConsentPreferencesHandler ()
	{
		if (cb_getUserConsentPreferences == null)
			cb_getUserConsentPreferences = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetUserConsentPreferences);
		return cb_getUserConsentPreferences;
	}

	static IntPtr n_GetUserConsentPreferences (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Torvarel.Core.Consent.IConsentManagementPolicy __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Consent.IConsentManagementPolicy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		return JNIEnv.ToLocalJniHandle (__this.UserConsentPreferences);
	}
#pragma warning restore 0169

	/// <summary>
	/// Callback delegate for the setter half of UserConsentPreferences; its shape _JniMarshal_PPL_V
	/// takes one object argument and returns nothing.
	/// </summary>
	static Delegate? cb_setUserConsentPreferences_Lcom_torvarel_core_consent_UserConsentPreferences_;
#pragma warning disable 0169
	static Delegate GetSetUserConsentPreferences_Lcom_torvarel_core_consent_UserConsentPreferences_Handler ()
	{
		if (cb_setUserConsentPreferences_Lcom_torvarel_core_consent_UserConsentPreferences_ == null)
			cb_setUserConsentPreferences_Lcom_torvarel_core_consent_UserConsentPreferences_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetUserConsentPreferences_Lcom_torvarel_core_consent_UserConsentPreferences_);
		return cb_setUserConsentPreferences_Lcom_torvarel_core_consent_UserConsentPreferences_;
	}

	static void n_SetUserConsentPreferences_Lcom_torvarel_core_consent_UserConsentPreferences_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
	{
		global::Com.Torvarel.Core.Consent.IConsentManagementPolicy __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Consent.IConsentManagementPolicy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// The argument reference belongs to the Java caller, so it is wrapped with DoNotTransfer
		// and is not freed here.
		global::Com.Torvarel.Core.Consent.UserConsentPreferences? value = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Consent.UserConsentPreferences> (native_value, JniHandleOwnership.DoNotTransfer);
		__this.UserConsentPreferences = value;
	}
#pragma warning restore 0169

	IntPtr id_getUserConsentPreferences;
	/// <summary>
	/// The getter and the setter each cache their own method ID, because they are separate Java
	/// methods.
	/// </summary>
	IntPtr id_setUserConsentPreferences_Lcom_torvarel_core_consent_UserConsentPreferences_;
	public unsafe global::Com.Torvarel.Core.Consent.UserConsentPreferences? UserConsentPreferences {
		get {
			if (id_getUserConsentPreferences == IntPtr.Zero)
				id_getUserConsentPreferences = JNIEnv.GetMethodID (class_ref, "getUserConsentPreferences", "()Lcom/torvarel/core/consent/UserConsentPreferences;");
			try {
				return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Consent.UserConsentPreferences> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_getUserConsentPreferences), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
		set {
			if (id_setUserConsentPreferences_Lcom_torvarel_core_consent_UserConsentPreferences_ == IntPtr.Zero)
				id_setUserConsentPreferences_Lcom_torvarel_core_consent_UserConsentPreferences_ = JNIEnv.GetMethodID (class_ref, "setUserConsentPreferences", "(Lcom/torvarel/core/consent/UserConsentPreferences;)V");
			// A one-slot argument array on the stack holds the single JNI argument for the setter
			// call.
			JValue* __args = stackalloc JValue [1];
			// A null managed value becomes a zero handle, which Java receives as null.
			__args [0] = new JValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_setUserConsentPreferences_Lcom_torvarel_core_consent_UserConsentPreferences_, __args);
		}
	}

	static Delegate? cb_policyStatusInfo;
#pragma warning disable 0169
	static Delegate GetPolicyStatusInfoHandler ()
	{
		if (cb_policyStatusInfo == null)
			cb_policyStatusInfo = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_PolicyStatusInfo);
		return cb_policyStatusInfo;
	}

	static IntPtr n_PolicyStatusInfo (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Torvarel.Core.Consent.IConsentManagementPolicy __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Consent.IConsentManagementPolicy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// Converts the managed dictionary from PolicyStatusInfo into a java.util.Map and returns a
		// local reference to it.
		return global::Android.Runtime.JavaDictionary<string, Java.Lang.Object>.ToLocalJniHandle (__this.PolicyStatusInfo ());
	}
#pragma warning restore 0169

	IntPtr id_policyStatusInfo;
	public unsafe global::System.Collections.Generic.IDictionary<string, Java.Lang.Object>? PolicyStatusInfo ()
	{
		if (id_policyStatusInfo == IntPtr.Zero)
			id_policyStatusInfo = JNIEnv.GetMethodID (class_ref, "policyStatusInfo", "()Ljava/util/Map;");
		try {
			// FromJniHandle wraps the returned Map as an IDictionary of string to Java.Lang.Object
			// and takes over the local reference.
			return global::Android.Runtime.JavaDictionary<string, Java.Lang.Object>.FromJniHandle (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_policyStatusInfo), JniHandleOwnership.TransferLocalRef);
		} finally {
		}
	}

	static Delegate? cb_shouldDrop;
#pragma warning disable 0169
	static Delegate GetShouldDropHandler ()
	{
		if (cb_shouldDrop == null)
			cb_shouldDrop = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_ShouldDrop);
		return cb_shouldDrop;
	}

	static bool n_ShouldDrop (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Torvarel.Core.Consent.IConsentManagementPolicy __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Consent.IConsentManagementPolicy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// Forwards the Java shouldDrop call to the managed implementation and returns its boolean
		// unchanged.
		return __this.ShouldDrop ();
	}
#pragma warning restore 0169

	IntPtr id_shouldDrop;
	/// <summary>
	/// Uses the same lazy method-ID pattern as the property getters, even though this member is
	/// exposed as a method rather than a property.
	/// </summary>
	public unsafe bool ShouldDrop ()
	{
		if (id_shouldDrop == IntPtr.Zero)
			id_shouldDrop = JNIEnv.GetMethodID (class_ref, "shouldDrop", "()Z");
		try {
			return JNIEnv.CallBooleanMethod  (((global::Java.Lang.Object) this).Handle, id_shouldDrop);
		} finally {
		}
	}

	static Delegate? cb_shouldQueue;
#pragma warning disable 0169
	static Delegate GetShouldQueueHandler ()
	{
		if (cb_shouldQueue == null)
			cb_shouldQueue = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_ShouldQueue);
		return cb_shouldQueue;
	}

	static bool n_ShouldQueue (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Torvarel.Core.Consent.IConsentManagementPolicy __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Consent.IConsentManagementPolicy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// Forwards the Java shouldQueue call to the managed implementation.
		return __this.ShouldQueue ();
	}
#pragma warning restore 0169

	IntPtr id_shouldQueue;
	/// <summary>
	/// Looks up the "()Z" shouldQueue method once per instance and calls it on the wrapped object.
	/// </summary>
	public unsafe bool ShouldQueue ()
	{
		if (id_shouldQueue == IntPtr.Zero)
			id_shouldQueue = JNIEnv.GetMethodID (class_ref, "shouldQueue", "()Z");
		try {
			return JNIEnv.CallBooleanMethod  (((global::Java.Lang.Object) this).Handle, id_shouldQueue);
		} finally {
		}
	}

	}
}
