/*
 * Exposes a Java integration-check object to managed code through JNI. Each managed method
 * forwards to the Java method of the same name by looking it up with a "name.signature" key in the
 * single static _members table, so the Java side performs every check. Calls can also run the
 * other way: each virtual method has a static n_ entry point and a delegate built on first use,
 * which lets Java reach a managed override when a subclass is registered with the runtime. An
 * instance comes from the Instance property or from GetInstance. The string constants hold the
 * titles and messages for the different failed checks.
 */
using Android.App;
using Android.Runtime;
using Java.Interop;
using System;

namespace AppProtection
{

    /// <summary>
    /// The Register name must match the Java class's JNI name exactly, and _members and the method
    /// signatures below repeat it. DoNotGenerateAcw means no Java callable wrapper is made for this
    /// type, so the Java class must already be present in the app.
    /// </summary>
    [Register("tzGUKt/SLdWRr", DoNotGenerateAcw = true)]
    public class IntegrationChecker : Java.Lang.Object
    {
        /// <summary>
        /// Each title and message is a C# const, so callers compile the text into their own code
        /// and must be rebuilt to see a change. The Register attribute ties each constant to the
        /// Java field of that name, but nothing here reads the field at run time.
        /// </summary>
        [Register ("CONFIG_API_FETCH_COMPLETE_MESSAGE")]
        public const string ConfigApiFetchCompleteMessage = "The configuration API fetch not completed. Major detection functionality may not work";

        /// <summary>
        /// By its text, ConfigApiFetchCompleteMessage reports a fetch that did not complete and
        /// goes with ConfigApiFetchNotCompletedTitle. ConfigApiFetchMessage reports a failed fetch
        /// and goes with ConfigApiFetchTitle.
        /// </summary>
        [Register ("CONFIG_API_FETCH_MESSAGE")]
        public const string ConfigApiFetchMessage = "The configuration API fetch failed. Please ensure the correct base URL is provided; otherwise, major detection functionality may not work. More details: https://docs.sdk.example/integration-guide";

        [Register ("CONFIG_API_FETCH_NOT_COMPLETED_TITLE")]
        public const string ConfigApiFetchNotCompletedTitle = "Configuration API Fetch Not Completed";

        [Register ("CONFIG_API_FETCH_TITLE")]
        public const string ConfigApiFetchTitle = "Configuration API Fetch Failed";

        [Register ("DEVICE_MOTION_CHECK_MESSAGE")]
        public const string DeviceMotionCheckMessage = "Unable to read from the device motion sensor.";

        [Register ("DEVICE_MOTION_CHECK_TITLE")]
        public const string DeviceMotionCheckTitle = "Device Motion Check Failed";

        [Register ("DEVICE_ORIENTATION_CHECK_MESSAGE")]
        public const string DeviceOrientationCheckMessage = "Unable to read from the device orientation sensor.";

        [Register ("DEVICE_ORIENTATION_CHECK_TITLE")]
        public const string DeviceOrientationCheckTitle = "Device Orientation Check Failed";

        [Register ("EVENT_LISTENER_CHECK_MESSAGE")]
        public const string EventListenerCheckMessage = "Unable to register the event listeners.";

        [Register ("EVENT_LISTENER_CHECK_TITLE")]
        public const string EventListenerCheckTitle = "Event Listener Registration Failed";

        [Register ("FINAL_INTEGRITY_CHECK_MESSAGE")]
        public const string FinalIntegrityCheckMessage = "Integrity check(s) failed. Please check integrity check messages in the console.";

        [Register ("FINAL_INTEGRITY_CHECK_TITLE")]
        public const string FinalIntegrityCheckTitle = "Final Integrity Check Failed";

        [Register ("INVALID_CCA_MESSAGE")]
        public const string InvalidCcaMessage = "CCA is not enabled in the integration checks. If you want to include the CCA please call this method runIntegrationChecksWithCCAEnabled() to set up CCA for integration check. More details: https://docs.sdk.example/integration-guide";

        [Register ("INVALID_CCA_TITLE")]
        public const string InvalidCcaTitle = "Initialization Check Failed";

        /// <summary>
        /// InvalidFinalCcaMessage has no title constant of its own in this class, unlike
        /// InvalidCcaMessage, which pairs with InvalidCcaTitle.
        /// </summary>
        [Register ("INVALID_FINAL_CCA_MESSAGE")]
        public const string InvalidFinalCcaMessage = "CCA is not enabled. More details: https://docs.sdk.example/integration-guide";

        [Register ("INVALID_INIT_METHOD_MESSAGE")]
        public const string InvalidInitMethodMessage = "We are removing this feature soon. Please use initializeSDK(Application, String) method instead.";

        [Register ("INVALID_INIT_METHOD_TITLE")]
        public const string InvalidInitMethodTitle = "Initialization Method Check Failed";

        [Register ("INVALID_THREAD_MESSAGE")]
        public const string InvalidThreadMessage = "Please initialize the SDK in the main thread.";

        [Register ("INVALID_THREAD_TITLE")]
        public const string InvalidThreadTitle = "Main Thread Check Failed";

        [Register ("INVALID_URL_MESSAGE")]
        public const string InvalidUrlMessage = "The URL format is incorrect. More details: https://docs.sdk.example/integration-guide";

        [Register ("INVALID_URL_TITLE")]
        public const string InvalidUrlTitle = "Invalid URL Check Failed";

        [Register ("NO_INTERNET_MESSAGE")]
        public const string NoInternetMessage = "No Internet connection detected.";

        [Register ("NO_INTERNET_TITLE")]
        public const string NoInternetTitle = "No Internet Connection";

        [Register ("SENSOR_DATA_CHECK_MESSAGE")]
        public const string SensorDataCheckMessage = "Unable to generate the sensor data.";

        [Register ("SENSOR_DATA_CHECK_TITLE")]
        public const string SensorDataCheckTitle = "Sensor Data Creation Check Failed";

        /// <summary>
        /// Returns the JNI class handle held by _members. That table owns the handle, so callers
        /// use it without deleting it.
        /// </summary>
        internal static IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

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
        /// The runtime uses this constructor when it wraps a Java reference it already holds, such
        /// as the result of getInstance. The transfer argument says whether the new wrapper takes
        /// over that reference or leaves it with the caller.
        /// </summary>
        protected IntegrationChecker (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// Method lookups by "name.signature" key are resolved against this Java class and cached
        /// here. A key that matches no Java method fails only when that member is first called, not
        /// when the type loads.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("tzGUKt/SLdWRr", typeof (IntegrationChecker));
        /// <summary>
        /// Every read calls the Java static getInstance() again, and no wrapper is cached here.
        /// Whether the same Java object comes back each time is decided on the Java side.
        /// </summary>
        public static unsafe IntegrationChecker Instance {
            [Register ("getInstance", "()LtzGUKt/SLdWRr;", "")]
            get {
                try {
                    global::Java.Interop.JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod ("getInstance.()LtzGUKt/SLdWRr;", null);
                    // TransferLocalRef hands the returned local reference to the wrapper, which
                    // then releases it. The trailing ! only silences the compiler's null check, so
                    // a null result from Java comes back as null.
                    return global::Java.Lang.Object.GetObject<IntegrationChecker> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
                } finally {
                }
            }
        }
        /// <summary>
        /// Holds the native-callable delegate for checkForCCAIntegrity. It stays null until the
        /// runtime first asks for it through the handler below.
        /// </summary>
        static Delegate? cb_checkForCCAIntegrity_CheckForCCAIntegrity_V;
#pragma warning disable 0169
        /// <summary>
        /// This handler is named as the third Register argument on CheckForCCAIntegrity, so the
        /// runtime calls it when it binds a managed subclass's Java methods. The null check builds
        /// the delegate on the first request and returns the cached one after that.
        /// </summary>
        static Delegate GetCheckForCCAIntegrityHandler ()
        {
            if (cb_checkForCCAIntegrity_CheckForCCAIntegrity_V is null)
                cb_checkForCCAIntegrity_CheckForCCAIntegrity_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_CheckForCCAIntegrity);
            return cb_checkForCCAIntegrity_CheckForCCAIntegrity_V;
        }

        /// <summary>
        /// Java enters managed code here. The object handle is wrapped with DoNotTransfer because
        /// the reference belongs to the current JNI call. The call then dispatches virtually, so a
        /// subclass override runs.
        /// </summary>
        static void n_CheckForCCAIntegrity (IntPtr jnienv, IntPtr native__this)
        {
            IntegrationChecker __this = global::Java.Lang.Object.GetObject<IntegrationChecker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.CheckForCCAIntegrity ();
        }
#pragma warning restore 0169

        [Register ("checkForCCAIntegrity", "()V", "GetCheckForCCAIntegrityHandler")]
        public unsafe virtual void CheckForCCAIntegrity ()
        {
            // The id is the Java method name, a dot, then its JNI signature. "()V" means no
            // arguments and no return value, and the string must match the Java method for the
            // call to work.
            const string __id = "checkForCCAIntegrity.()V";
            try {
                // With no parameters, null is passed in place of an argument array.
                // InvokeVirtualVoidMethod calls virtually when the object's type is this bound
                // type and non-virtually for a managed subclass. As a result, a subclass override
                // that calls base reaches the Java code and does not loop back into itself.
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            } finally {
            }
        }

        static Delegate? cb_checkForConfigAPIIntegrity_CheckForConfigAPIIntegrity_Z_V;
#pragma warning disable 0169
        /// <summary>
        /// Same lazy pattern as the CCA handler. The cast requires _JniMarshal_PPZ_V to accept the
        /// n_ method's parameters: env, object, and a bool.
        /// </summary>
        static Delegate GetCheckForConfigAPIIntegrity_ZHandler ()
        {
            if (cb_checkForConfigAPIIntegrity_CheckForConfigAPIIntegrity_Z_V is null)
                cb_checkForConfigAPIIntegrity_CheckForConfigAPIIntegrity_Z_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_CheckForConfigAPIIntegrity_Z);
            return cb_checkForConfigAPIIntegrity_CheckForConfigAPIIntegrity_Z_V;
        }

        /// <summary>
        /// A Java primitive boolean arrives as a C# bool, so no wrapping or lifetime handling is
        /// needed, unlike the Boolean-object methods further down.
        /// </summary>
        static void n_CheckForConfigAPIIntegrity_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
            IntegrationChecker __this = global::Java.Lang.Object.GetObject<IntegrationChecker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.CheckForConfigAPIIntegrity (p0);
        }
#pragma warning restore 0169

        [Register ("checkForConfigAPIIntegrity", "(Z)V", "GetCheckForConfigAPIIntegrity_ZHandler")]
        public unsafe virtual void CheckForConfigAPIIntegrity (bool p0)
        {
            const string __id = "checkForConfigAPIIntegrity.(Z)V";
            try {
                // One stack slot holds the argument for the length of the synchronous JNI call,
                // and nothing refers to it after the method returns.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
            }
        }

        static Delegate? cb_checkForDeviceMotionIntegrity_CheckForDeviceMotionIntegrity_Ljava_lang_Boolean__V;
#pragma warning disable 0169
        /// <summary>
        /// The (Ljava/lang/Boolean;)V methods share the _JniMarshal_PPL_V delegate shape, where the
        /// argument comes in as a raw reference handle rather than a primitive.
        /// </summary>
        static Delegate GetCheckForDeviceMotionIntegrity_Ljava_lang_Boolean_Handler ()
        {
            if (cb_checkForDeviceMotionIntegrity_CheckForDeviceMotionIntegrity_Ljava_lang_Boolean__V is null)
                cb_checkForDeviceMotionIntegrity_CheckForDeviceMotionIntegrity_Ljava_lang_Boolean__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_CheckForDeviceMotionIntegrity_Ljava_lang_Boolean_);
            return cb_checkForDeviceMotionIntegrity_CheckForDeviceMotionIntegrity_Ljava_lang_Boolean__V;
        }

        static void n_CheckForDeviceMotionIntegrity_Ljava_lang_Boolean_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            IntegrationChecker __this = global::Java.Lang.Object.GetObject<IntegrationChecker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The parameter is a Java Boolean object, not a primitive, so it has three states. A
            // null reference arrives as null here, separate from true and false, and overrides
            // must allow for it.
            global::Java.Lang.Boolean? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.CheckForDeviceMotionIntegrity (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Passes the Boolean's handle to checkForDeviceMotionIntegrity. The value is only
        /// forwarded; how it is judged depends on the Java method.
        /// </summary>
        [Register ("checkForDeviceMotionIntegrity", "(Ljava/lang/Boolean;)V", "GetCheckForDeviceMotionIntegrity_Ljava_lang_Boolean_Handler")]
        public unsafe virtual void CheckForDeviceMotionIntegrity (global::Java.Lang.Boolean? p0)
        {
            const string __id = "checkForDeviceMotionIntegrity.(Ljava/lang/Boolean;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // KeepAlive keeps p0 reachable until the JNI call returns. Without it, the garbage
                // collector could finalize the wrapper and release its handle while Java is still
                // using it.
                GC.KeepAlive (p0);
            }
        }

        static Delegate? cb_checkForDeviceOrientationIntegrity_CheckForDeviceOrientationIntegrity_Ljava_lang_Boolean__V;
#pragma warning disable 0169
        static Delegate GetCheckForDeviceOrientationIntegrity_Ljava_lang_Boolean_Handler ()
        {
            if (cb_checkForDeviceOrientationIntegrity_CheckForDeviceOrientationIntegrity_Ljava_lang_Boolean__V is null)
                cb_checkForDeviceOrientationIntegrity_CheckForDeviceOrientationIntegrity_Ljava_lang_Boolean__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_CheckForDeviceOrientationIntegrity_Ljava_lang_Boolean_);
            return cb_checkForDeviceOrientationIntegrity_CheckForDeviceOrientationIntegrity_Ljava_lang_Boolean__V;
        }

        /// <summary>
        /// Same unwrapping as for device motion. The Boolean reference belongs to Java's call
        /// frame, so the wrapper does not take ownership.
        /// </summary>
        static void n_CheckForDeviceOrientationIntegrity_Ljava_lang_Boolean_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            IntegrationChecker __this = global::Java.Lang.Object.GetObject<IntegrationChecker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Java.Lang.Boolean? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.CheckForDeviceOrientationIntegrity (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Same shape as CheckForDeviceMotionIntegrity; only the Java method it calls differs.
        /// </summary>
        [Register ("checkForDeviceOrientationIntegrity", "(Ljava/lang/Boolean;)V", "GetCheckForDeviceOrientationIntegrity_Ljava_lang_Boolean_Handler")]
        public unsafe virtual void CheckForDeviceOrientationIntegrity (global::Java.Lang.Boolean? p0)
        {
            const string __id = "checkForDeviceOrientationIntegrity.(Ljava/lang/Boolean;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                GC.KeepAlive (p0);
            }
        }

        static Delegate? cb_checkForEventListenerIntegrity_CheckForEventListenerIntegrity_Ljava_lang_Boolean__V;
#pragma warning disable 0169
        static Delegate GetCheckForEventListenerIntegrity_Ljava_lang_Boolean_Handler ()
        {
            if (cb_checkForEventListenerIntegrity_CheckForEventListenerIntegrity_Ljava_lang_Boolean__V is null)
                cb_checkForEventListenerIntegrity_CheckForEventListenerIntegrity_Ljava_lang_Boolean__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_CheckForEventListenerIntegrity_Ljava_lang_Boolean_);
            return cb_checkForEventListenerIntegrity_CheckForEventListenerIntegrity_Ljava_lang_Boolean__V;
        }

        /// <summary>
        /// Entry point Java uses when a managed subclass overrides CheckForEventListenerIntegrity.
        /// </summary>
        static void n_CheckForEventListenerIntegrity_Ljava_lang_Boolean_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            IntegrationChecker __this = global::Java.Lang.Object.GetObject<IntegrationChecker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Java.Lang.Boolean? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.CheckForEventListenerIntegrity (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Forwards the possibly null Boolean to checkForEventListenerIntegrity and keeps the
        /// wrapper alive until the call ends.
        /// </summary>
        [Register ("checkForEventListenerIntegrity", "(Ljava/lang/Boolean;)V", "GetCheckForEventListenerIntegrity_Ljava_lang_Boolean_Handler")]
        public unsafe virtual void CheckForEventListenerIntegrity (global::Java.Lang.Boolean? p0)
        {
            const string __id = "checkForEventListenerIntegrity.(Ljava/lang/Boolean;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                GC.KeepAlive (p0);
            }
        }

        static Delegate? cb_checkForFinalIntegrity_CheckForFinalIntegrity_V;
#pragma warning disable 0169
        /// <summary>
        /// Handler for the parameterless checkForFinalIntegrity, built and cached like the CCA one.
        /// </summary>
        static Delegate GetCheckForFinalIntegrityHandler ()
        {
            if (cb_checkForFinalIntegrity_CheckForFinalIntegrity_V is null)
                cb_checkForFinalIntegrity_CheckForFinalIntegrity_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_CheckForFinalIntegrity);
            return cb_checkForFinalIntegrity_CheckForFinalIntegrity_V;
        }

        static void n_CheckForFinalIntegrity (IntPtr jnienv, IntPtr native__this)
        {
            IntegrationChecker __this = global::Java.Lang.Object.GetObject<IntegrationChecker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.CheckForFinalIntegrity ();
        }
#pragma warning restore 0169

        [Register ("checkForFinalIntegrity", "()V", "GetCheckForFinalIntegrityHandler")]
        public unsafe virtual void CheckForFinalIntegrity ()
        {
            // Like CheckForCCAIntegrity, this takes no arguments, so no stack buffer or KeepAlive
            // is needed.
            const string __id = "checkForFinalIntegrity.()V";
            try {
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            } finally {
            }
        }

        static Delegate? cb_checkForSensorDataIntegrity_CheckForSensorDataIntegrity_Ljava_lang_Boolean__V;
#pragma warning disable 0169
        static Delegate GetCheckForSensorDataIntegrity_Ljava_lang_Boolean_Handler ()
        {
            if (cb_checkForSensorDataIntegrity_CheckForSensorDataIntegrity_Ljava_lang_Boolean__V is null)
                cb_checkForSensorDataIntegrity_CheckForSensorDataIntegrity_Ljava_lang_Boolean__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_CheckForSensorDataIntegrity_Ljava_lang_Boolean_);
            return cb_checkForSensorDataIntegrity_CheckForSensorDataIntegrity_Ljava_lang_Boolean__V;
        }

        /// <summary>
        /// Unwraps the sensor-data Boolean the same way as the other object-argument entry points
        /// before dispatching.
        /// </summary>
        static void n_CheckForSensorDataIntegrity_Ljava_lang_Boolean_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            IntegrationChecker __this = global::Java.Lang.Object.GetObject<IntegrationChecker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Java.Lang.Boolean? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.CheckForSensorDataIntegrity (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Forwards to checkForSensorDataIntegrity with one object argument, following the same
        /// pattern as the other Boolean checks.
        /// </summary>
        [Register ("checkForSensorDataIntegrity", "(Ljava/lang/Boolean;)V", "GetCheckForSensorDataIntegrity_Ljava_lang_Boolean_Handler")]
        public unsafe virtual void CheckForSensorDataIntegrity (global::Java.Lang.Boolean? p0)
        {
            const string __id = "checkForSensorDataIntegrity.(Ljava/lang/Boolean;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                GC.KeepAlive (p0);
            }
        }

        static Delegate? cb_checkInitialization_CheckInitialization_Ljava_lang_String_Z_V;
#pragma warning disable 0169
        static Delegate GetCheckInitialization_Ljava_lang_String_ZHandler ()
        {
            if (cb_checkInitialization_CheckInitialization_Ljava_lang_String_Z_V is null)
                cb_checkInitialization_CheckInitialization_Ljava_lang_String_Z_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZ_V) n_CheckInitialization_Ljava_lang_String_Z);
            return cb_checkInitialization_CheckInitialization_Ljava_lang_String_Z_V;
        }

        /// <summary>
        /// This entry point takes a Java string and a primitive boolean, which the
        /// _JniMarshal_PPLZ_V cast must match in order.
        /// </summary>
        static void n_CheckInitialization_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
        {
            IntegrationChecker __this = global::Java.Lang.Object.GetObject<IntegrationChecker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // GetString copies the Java string into a managed string and does not take the
            // reference. The ! on the next line only silences nullability, so a null Java string
            // reaches CheckInitialization as null.
            string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.CheckInitialization (p0!, p1);
        }
#pragma warning restore 0169

        [Register ("checkInitialization", "(Ljava/lang/String;Z)V", "GetCheckInitialization_Ljava_lang_String_ZHandler")]
        public unsafe virtual void CheckInitialization (string p0, bool p1)
        {
            const string __id = "checkInitialization.(Ljava/lang/String;Z)V";
            // NewString creates a new local JNI reference holding a copy of p0. This method owns
            // that reference and must release it.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                // Two slots: the string handle first and the boolean second, in the order given by
                // the (Ljava/lang/String;Z)V signature.
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_p0);
                __args [1] = new JniArgumentValue (p1);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Deleting the reference in finally releases it even when the Java call throws.
                // Without this, each call would leave one more live local reference in the current
                // JNI frame, and that table has limited room.
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        static Delegate? cb_checkJSFetchIntegrity_CheckJSFetchIntegrity_Ljava_lang_Boolean__V;
#pragma warning disable 0169
        static Delegate GetCheckJSFetchIntegrity_Ljava_lang_Boolean_Handler ()
        {
            if (cb_checkJSFetchIntegrity_CheckJSFetchIntegrity_Ljava_lang_Boolean__V is null)
                cb_checkJSFetchIntegrity_CheckJSFetchIntegrity_Ljava_lang_Boolean__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_CheckJSFetchIntegrity_Ljava_lang_Boolean_);
            return cb_checkJSFetchIntegrity_CheckJSFetchIntegrity_Ljava_lang_Boolean__V;
        }

        static void n_CheckJSFetchIntegrity_Ljava_lang_Boolean_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            // Entry point for a managed override of checkJSFetchIntegrity, with the same Boolean
            // unwrapping as the sensor checks.
            IntegrationChecker __this = global::Java.Lang.Object.GetObject<IntegrationChecker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Java.Lang.Boolean? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.CheckJSFetchIntegrity (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Forwards the Boolean to checkJSFetchIntegrity; the finally keeps the wrapper reachable
        /// for the duration of the call.
        /// </summary>
        [Register ("checkJSFetchIntegrity", "(Ljava/lang/Boolean;)V", "GetCheckJSFetchIntegrity_Ljava_lang_Boolean_Handler")]
        public unsafe virtual void CheckJSFetchIntegrity (global::Java.Lang.Boolean? p0)
        {
            const string __id = "checkJSFetchIntegrity.(Ljava/lang/Boolean;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                GC.KeepAlive (p0);
            }
        }

        static Delegate? cb_disableIntegrationCheck_DisableIntegrationCheck_V;
#pragma warning disable 0169
        static Delegate GetDisableIntegrationCheckHandler ()
        {
            if (cb_disableIntegrationCheck_DisableIntegrationCheck_V is null)
                cb_disableIntegrationCheck_DisableIntegrationCheck_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_DisableIntegrationCheck);
            return cb_disableIntegrationCheck_DisableIntegrationCheck_V;
        }

        /// <summary>
        /// Lets Java reach a managed override of DisableIntegrationCheck. No arguments are
        /// unwrapped.
        /// </summary>
        static void n_DisableIntegrationCheck (IntPtr jnienv, IntPtr native__this)
        {
            IntegrationChecker __this = global::Java.Lang.Object.GetObject<IntegrationChecker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.DisableIntegrationCheck ();
        }
#pragma warning restore 0169

        /// <summary>
        /// Calls the Java disableIntegrationCheck with no arguments. Any effect on later check
        /// calls is decided on the Java side.
        /// </summary>
        [Register ("disableIntegrationCheck", "()V", "GetDisableIntegrationCheckHandler")]
        public unsafe virtual void DisableIntegrationCheck ()
        {
            const string __id = "disableIntegrationCheck.()V";
            try {
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            } finally {
            }
        }

        /// <summary>
        /// This overload takes an Application. Its empty third Register argument means it has no
        /// callback handler: being static, it cannot be overridden and always calls the Java method
        /// directly.
        /// </summary>
        [Register ("getInstance", "(Landroid/app/Application;)LtzGUKt/SLdWRr;", "")]
        public static unsafe global::AppProtection.IntegrationChecker GetInstance (global::Android.App.Application? p0)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                global::Java.Interop.JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod ("getInstance.(Landroid/app/Application;)LtzGUKt/SLdWRr;", __args);
                // As with Instance, the returned local reference is transferred to the wrapper,
                // and the ! does not turn a null result into an error.
                return global::Java.Lang.Object.GetObject<global::AppProtection.IntegrationChecker> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
            } finally {
                // Keeps the Application wrapper alive until getInstance has returned, for the same
                // reason as the Boolean checks.
                GC.KeepAlive (p0);
            }
        }

        /// <summary>
        /// SetFlag is bound to the Java static method jK, which takes one boolean. Being static
        /// with no handler, it has no managed override path and always goes straight to Java.
        /// </summary>
        [Register ("jK", "(Z)V", "")]
        public static unsafe void SetFlag (bool value)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (value);
                // Static calls use StaticMethods and pass no object, so no virtual or non-virtual
                // choice is made here.
                _members.StaticMethods.InvokeVoidMethod ("jK.(Z)V", __args);
            } finally {
            }
        }

        static Delegate? cb_setApplicationContext_SetApplicationContext_Landroid_app_Application__V;
#pragma warning disable 0169
        static Delegate GetSetApplicationContext_Landroid_app_Application_Handler ()
        {
            if (cb_setApplicationContext_SetApplicationContext_Landroid_app_Application__V is null)
                cb_setApplicationContext_SetApplicationContext_Landroid_app_Application__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetApplicationContext_Landroid_app_Application_);
            return cb_setApplicationContext_SetApplicationContext_Landroid_app_Application__V;
        }

        /// <summary>
        /// Converts the incoming Application reference without taking ownership, then dispatches to
        /// the possibly overridden SetApplicationContext.
        /// </summary>
        static void n_SetApplicationContext_Landroid_app_Application_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            IntegrationChecker __this = global::Java.Lang.Object.GetObject<IntegrationChecker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Android.App.Application? p0 = global::Java.Lang.Object.GetObject<global::Android.App.Application> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetApplicationContext (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Passes an Application to the Java setApplicationContext. Unlike GetInstance, this is an
        /// instance method and can be overridden, with its own callback handler.
        /// </summary>
        [Register ("setApplicationContext", "(Landroid/app/Application;)V", "GetSetApplicationContext_Landroid_app_Application_Handler")]
        public unsafe virtual void SetApplicationContext (global::Android.App.Application? p0)
        {
            const string __id = "setApplicationContext.(Landroid/app/Application;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                GC.KeepAlive (p0);
            }
        }

        static Delegate? cb_setIntegrationModeWithCCAEnabled_SetIntegrationModeWithCCAEnabled_Z_V;
#pragma warning disable 0169
        static Delegate GetSetIntegrationModeWithCCAEnabled_ZHandler ()
        {
            if (cb_setIntegrationModeWithCCAEnabled_SetIntegrationModeWithCCAEnabled_Z_V is null)
                cb_setIntegrationModeWithCCAEnabled_SetIntegrationModeWithCCAEnabled_Z_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetIntegrationModeWithCCAEnabled_Z);
            return cb_setIntegrationModeWithCCAEnabled_SetIntegrationModeWithCCAEnabled_Z_V;
        }

        /// <summary>
        /// The flag arrives as a primitive bool, so it is passed straight to the virtual method.
        /// </summary>
        static void n_SetIntegrationModeWithCCAEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
            IntegrationChecker __this = global::Java.Lang.Object.GetObject<IntegrationChecker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.SetIntegrationModeWithCCAEnabled (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// No managed object is passed, so the finally needs no KeepAlive; only the boolean is
        /// copied into the argument slot.
        /// </summary>
        [Register ("setIntegrationModeWithCCAEnabled", "(Z)V", "GetSetIntegrationModeWithCCAEnabled_ZHandler")]
        public unsafe virtual void SetIntegrationModeWithCCAEnabled (bool p0)
        {
            const string __id = "setIntegrationModeWithCCAEnabled.(Z)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
            }
        }
    }
}
