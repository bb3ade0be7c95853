/*
 * Binds the Java interface com/torvarel/dispatcher/Dispatch and two of its nested Java classes to
 * C# through the Xamarin.Android JNI layer. The interface members only declare mappings: each
 * Register attribute pairs a C# member with a Java method name, a JNI signature and a handler on
 * IDispatchInvoker. DefaultImpls calls static Java methods that take the dispatch object as an
 * explicit first argument, packing arguments into stack-allocated JNI arrays. Keys mirrors Java
 * string constants and reads a singleton from a Java static field. Each nested class keeps one
 * static JniPeerMembers, bound to its Java class name, that every call and handle lookup in that
 * class goes through.
 */
using System.Collections.Generic;
using Java.Lang;
using Org.Json;

namespace Com.Torvarel.Dispatcher
{
    /// <summary>
    /// Binds this interface to the Java type com/torvarel/dispatcher/Dispatch. The third value names
    /// the invoker type used when Java objects are wrapped as IDispatch.
    /// </summary>
    [Android.Runtime.Register("com/torvarel/dispatcher/Dispatch", "", "Com.Torvarel.Dispatcher.IDispatchInvoker")]
    public interface IDispatch : Android.Runtime.IJavaObject, System.IDisposable, Java.Interop.IJavaPeerable
    {
        /// <summary>
        /// Read-only from C#: only a getter is registered, mapped to Java getId returning a String.
        /// </summary>
        string Id
        {
            // The third Register argument names a handler method, then the type and assembly that
            // hold it; the runtime looks up GetGetIdHandler on IDispatchInvoker in
            // Torvarel.Platform.Droid, so renaming that type or assembly breaks the binding.
            [Android.Runtime.Register("getId", "()Ljava/lang/String;", "GetGetIdHandler:Com.Torvarel.Dispatcher.IDispatchInvoker, Torvarel.Platform.Droid")]
            get;
        }

        /// <summary>
        /// Typed as the boxed Java.Lang.Long, matching the Ljava/lang/Long; signature, so the value
        /// can be null, unlike a C# long.
        /// </summary>
        Long Timestamp
        {
            [Android.Runtime.Register("getTimestamp", "()Ljava/lang/Long;", "GetGetTimestampHandler:Com.Torvarel.Dispatcher.IDispatchInvoker, Torvarel.Platform.Droid")]
            get;
            // The setter has its own handler name, which encodes the parameter type
            // (Ljava_lang_Long_) so overloads stay distinct.
            [Android.Runtime.Register("setTimestamp", "(Ljava/lang/Long;)V", "GetSetTimestamp_Ljava_lang_Long_Handler:Com.Torvarel.Dispatcher.IDispatchInvoker, Torvarel.Platform.Droid")]
            set;
        }

        /// <summary>
        /// Maps to a Java Map parameter, so every value must be a Java.Lang.Object; a plain C# int
        /// or string has to be wrapped, for example as Java.Lang.Integer or Java.Lang.String,
        /// before insertion.
        /// </summary>
        [Android.Runtime.Register("addAll", "(Ljava/util/Map;)V", "GetAddAll_Ljava_util_Map_Handler:Com.Torvarel.Dispatcher.IDispatchInvoker, Torvarel.Platform.Droid")]
        void AddAll(IDictionary<string, Java.Lang.Object> data);

        /// <summary>
        /// Returns an untyped Java object for the key; callers must cast or convert it themselves.
        /// </summary>
        [Android.Runtime.Register("get", "(Ljava/lang/String;)Ljava/lang/Object;", "GetGet_Ljava_lang_String_Handler:Com.Torvarel.Dispatcher.IDispatchInvoker, Torvarel.Platform.Droid")]
        Java.Lang.Object Get(string key);

        /// <summary>
        /// Exposed as a method rather than a property because the Java name is payload, not a getX
        /// form, and it maps to a Java Map returned as a dictionary.
        /// </summary>
        [Android.Runtime.Register("payload", "()Ljava/util/Map;", "GetPayloadHandler:Com.Torvarel.Dispatcher.IDispatchInvoker, Torvarel.Platform.Droid")]
        IDictionary<string, Java.Lang.Object> Payload();

        /// <summary>
        /// Marked obsolete, so calls raise a compiler warning; encode, encodeCollection and
        /// encodeString all share the JNI parameter list (JSONStringer, String, Object) with a void
        /// return.
        /// </summary>
        [System.Obsolete("deprecated")]
        [Android.Runtime.Register("encode", "(Lorg/json/JSONStringer;Ljava/lang/String;Ljava/lang/Object;)V", "GetEncode_Lorg_json_JSONStringer_Ljava_lang_String_Ljava_lang_Object_Handler:Com.Torvarel.Dispatcher.IDispatchInvoker, Torvarel.Platform.Droid")]
        void Encode(JSONStringer jsonStringer, string key, Java.Lang.Object value);

        [System.Obsolete("deprecated")]
        [Android.Runtime.Register("encodeCollection", "(Lorg/json/JSONStringer;Ljava/lang/String;Ljava/lang/Object;)V", "GetEncodeCollection_Lorg_json_JSONStringer_Ljava_lang_String_Ljava_lang_Object_Handler:Com.Torvarel.Dispatcher.IDispatchInvoker, Torvarel.Platform.Droid")]
        void EncodeCollection(JSONStringer jsonStringer, string key, Java.Lang.Object value);

        [System.Obsolete("deprecated")]
        [Android.Runtime.Register("encodeString", "(Lorg/json/JSONStringer;Ljava/lang/String;Ljava/lang/Object;)V", "GetEncodeString_Lorg_json_JSONStringer_Ljava_lang_String_Ljava_lang_Object_Handler:Com.Torvarel.Dispatcher.IDispatchInvoker, Torvarel.Platform.Droid")]
        void EncodeString(JSONStringer jsonStringer, string key, Java.Lang.Object value);

        /// <summary>
        /// Obsolete like the encode methods; returns the Java String converted to a C# string.
        /// </summary>
        [System.Obsolete("deprecated")]
        [Android.Runtime.Register("toJsonString", "()Ljava/lang/String;", "GetToJsonStringHandler:Com.Torvarel.Dispatcher.IDispatchInvoker, Torvarel.Platform.Droid")]
        string ToJsonString();

        /// <summary>
        /// DoNotGenerateAcw = true stops the build from generating an Android callable wrapper, so
        /// this class only wraps the existing Java class Dispatch$DefaultImpls.
        /// </summary>
        [Android.Runtime.Register("com/torvarel/dispatcher/Dispatch$DefaultImpls", DoNotGenerateAcw = true)]
        public sealed class DefaultImpls : Java.Lang.Object
        {
            /// <summary>
            /// Shared JNI signature for the three encode methods. Because they are static, the
            /// Dispatch receiver becomes the first parameter, ahead of the three parameters the
            /// interface methods take.
            /// </summary>
            private const string EncoderSignature = "(Lcom/torvarel/dispatcher/Dispatch;Lorg/json/JSONStringer;Ljava/lang/String;Ljava/lang/Object;)V";

            /// <summary>
            /// Resolves the Java class by its JNI name once, when the type is initialized; every
            /// static invocation and class handle below goes through this instance.
            /// </summary>
            private static readonly Java.Interop.JniPeerMembers _members = new Android.Runtime.XAPeerMembers("com/torvarel/dispatcher/Dispatch$DefaultImpls", typeof(IDispatch.DefaultImpls));

            /// <summary>
            /// Handle of the Java class reference held by _members, for use by other binding code
            /// in this assembly.
            /// </summary>
            internal static System.IntPtr class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            /// <summary>
            /// Returning the static _members makes wrapper instances resolve methods against
            /// Dispatch$DefaultImpls rather than a base class.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            public override Java.Interop.JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            /// <summary>
            /// Tells the Java.Lang.Object base which Java class this wrapper corresponds to; it
            /// must match _members or class-based lookups go to the wrong type.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            protected override System.IntPtr ThresholdClass
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            /// <summary>
            /// Reports the managed type registered with _members, the counterpart of
            /// ThresholdClass.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            protected override System.Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Used by the runtime to wrap an existing Java reference; transfer says whether the
            /// wrapper takes ownership of that reference.
            /// </summary>
            internal DefaultImpls(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// Each public encoder prefixes EncoderSignature with its Java method name and a dot,
            /// the name.signature form the JniPeerMembers lookup expects; for example "encode." +
            /// EncoderSignature yields
            /// "encode.(Lcom/torvarel/dispatcher/Dispatch;Lorg/json/JSONStringer;Ljava/lang/String;Ljava/lang/Object;)V".
            /// </summary>
            [System.Obsolete("deprecated")]
            [Android.Runtime.Register("encode", "(Lcom/torvarel/dispatcher/Dispatch;Lorg/json/JSONStringer;Ljava/lang/String;Ljava/lang/Object;)V", "")]
            public static void Encode(IDispatch this_, JSONStringer jsonStringer, string key, Java.Lang.Object value) { InvokeEncoder("encode." + EncoderSignature, this_, jsonStringer, key, value); }
            [System.Obsolete("deprecated")]
            [Android.Runtime.Register("encodeCollection", "(Lcom/torvarel/dispatcher/Dispatch;Lorg/json/JSONStringer;Ljava/lang/String;Ljava/lang/Object;)V", "")]
            public static void EncodeCollection(IDispatch this_, JSONStringer jsonStringer, string key, Java.Lang.Object value) { InvokeEncoder("encodeCollection." + EncoderSignature, this_, jsonStringer, key, value); }
            [System.Obsolete("deprecated")]
            [Android.Runtime.Register("encodeString", "(Lcom/torvarel/dispatcher/Dispatch;Lorg/json/JSONStringer;Ljava/lang/String;Ljava/lang/Object;)V", "")]
            public static void EncodeString(IDispatch this_, JSONStringer jsonStringer, string key, Java.Lang.Object value) { InvokeEncoder("encodeString." + EncoderSignature, this_, jsonStringer, key, value); }

            /// <summary>
            /// Static form of Get: the dispatch object is passed explicitly as the first JNI
            /// argument instead of being the receiver.
            /// </summary>
            [Android.Runtime.Register("get", "(Lcom/torvarel/dispatcher/Dispatch;Ljava/lang/String;)Ljava/lang/Object;", "")]
            public static unsafe Java.Lang.Object Get(IDispatch this_, string key)
            {
                // Creates a JNI local reference for the key; it must be released in the finally
                // block, because local references are limited per native frame.
                System.IntPtr nativeKey = Android.Runtime.JNIEnv.NewString(key);
                try
                {
                    // Two slots, ordered as in the signature: Dispatch first, then the String key.
                    Java.Interop.JniArgumentValue* args = stackalloc Java.Interop.JniArgumentValue[2];
                    // A null this_ is sent as a null JNI reference and is not rejected here; the
                    // Java side decides what happens.
                    args[0] = new Java.Interop.JniArgumentValue(this_ == null ? System.IntPtr.Zero : this_.Handle);
                    args[1] = new Java.Interop.JniArgumentValue(nativeKey);
                    // The member string must match the Register signature exactly, or the method
                    // lookup fails at run time.
                    Java.Interop.JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("get.(Lcom/torvarel/dispatcher/Dispatch;Ljava/lang/String;)Ljava/lang/Object;", args);
                    // TransferLocalRef hands the returned local reference to the wrapper, which
                    // releases it, so it is not deleted again here.
                    return Java.Lang.Object.GetObject<Java.Lang.Object>(result.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    // Runs even if the Java call throws, so the key reference is freed on every
                    // path.
                    Android.Runtime.JNIEnv.DeleteLocalRef(nativeKey);
                    // Keeps the managed wrapper, and with it the Java object behind this_.Handle,
                    // from being collected while Java still uses the raw handle.
                    System.GC.KeepAlive(this_);
                }
            }

            [System.Obsolete("deprecated")]
            [Android.Runtime.Register("toJsonString", "(Lcom/torvarel/dispatcher/Dispatch;)Ljava/lang/String;", "")]
            public static unsafe string ToJsonString(IDispatch this_)
            {
                // No string argument is created here, so the finally block has only the KeepAlive
                // to do.
                try
                {
                    // One slot: the Dispatch object is the only parameter of the static
                    // toJsonString.
                    Java.Interop.JniArgumentValue* args = stackalloc Java.Interop.JniArgumentValue[1];
                    args[0] = new Java.Interop.JniArgumentValue(this_ == null ? System.IntPtr.Zero : this_.Handle);
                    Java.Interop.JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("toJsonString.(Lcom/torvarel/dispatcher/Dispatch;)Ljava/lang/String;", args);
                    // Converts the returned Java String to a C# string and, through
                    // TransferLocalRef, releases the local reference in the same step.
                    return Android.Runtime.JNIEnv.GetString(result.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    System.GC.KeepAlive(this_);
                }
            }

            /// <summary>
            /// Shared body of the three encoders; encodedMember picks the Java method, and
            /// everything else is identical because they share EncoderSignature.
            /// </summary>
            private static unsafe void InvokeEncoder(string encodedMember, IDispatch this_, JSONStringer jsonStringer, string key, Java.Lang.Object value)
            {
                System.IntPtr nativeKey = Android.Runtime.JNIEnv.NewString(key);
                try
                {
                    // Four slots in EncoderSignature order: Dispatch, JSONStringer, String key,
                    // Object value.
                    Java.Interop.JniArgumentValue* args = stackalloc Java.Interop.JniArgumentValue[4];
                    args[0] = new Java.Interop.JniArgumentValue(this_ == null ? System.IntPtr.Zero : this_.Handle);
                    // A null jsonStringer or value becomes a null JNI reference, as with this_.
                    args[1] = new Java.Interop.JniArgumentValue(jsonStringer == null ? System.IntPtr.Zero : jsonStringer.Handle);
                    args[2] = new Java.Interop.JniArgumentValue(nativeKey);
                    args[3] = new Java.Interop.JniArgumentValue(value == null ? System.IntPtr.Zero : value.Handle);
                    // Void call; a Java exception raised here propagates to the caller after the
                    // finally block runs.
                    _members.StaticMethods.InvokeVoidMethod(encodedMember, args);
                }
                finally
                {
                    // The key local reference is freed first, then every managed argument whose
                    // raw handle went into args is kept alive until the call has returned.
                    Android.Runtime.JNIEnv.DeleteLocalRef(nativeKey);
                    System.GC.KeepAlive(this_);
                    System.GC.KeepAlive(jsonStringer);
                    System.GC.KeepAlive(value);
                }
            }
        }

        /// <summary>
        /// Mirrors Java string constants as C# const fields; const values are compiled into calling
        /// assemblies, so a change here only reaches callers when they are rebuilt.
        /// </summary>
        [Android.Runtime.Register("com/torvarel/dispatcher/Dispatch$Keys", DoNotGenerateAcw = true)]
        public sealed class Keys : Java.Lang.Object
        {
            /// <summary>
            /// Register maps each constant to its Java field name; the C# value is a copy and is
            /// not read from Java at run time.
            /// </summary>
            [Android.Runtime.Register("APP_BUILD")]
            public const string AppBuild = "app_build";
            [Android.Runtime.Register("APP_MEMORY_USAGE")]
            public const string AppMemoryUsage = "app_memory_usage";
            [Android.Runtime.Register("APP_NAME")]
            public const string AppName = "app_name";
            [Android.Runtime.Register("APP_RDNS")]
            public const string AppRdns = "app_rdns";
            [Android.Runtime.Register("APP_UUID")]
            public const string AppUuid = "app_uuid";
            [Android.Runtime.Register("APP_VERSION")]
            public const string AppVersion = "app_version";
            [Android.Runtime.Register("CARRIER")]
            public const string Carrier = "carrier";
            [Android.Runtime.Register("CARRIER_ISO")]
            public const string CarrierIso = "carrier_iso";
            [Android.Runtime.Register("CARRIER_MCC")]
            public const string CarrierMcc = "carrier_mcc";
            [Android.Runtime.Register("CARRIER_MNC")]
            public const string CarrierMnc = "carrier_mnc";
            [Android.Runtime.Register("CONNECTION_TYPE")]
            public const string ConnectionType = "connection_type";
            [Android.Runtime.Register("CONSENT_CATEGORIES")]
            public const string ConsentCategories = "consent_categories";
            /// <summary>
            /// Several values do not follow the name_in_snake_case pattern: this one is
            /// "do_not_sell", and ConsentPolicy, DeviceOrigin, DeviceOsName and DevicePlatform have
            /// no prefix either.
            /// </summary>
            [Android.Runtime.Register("CONSENT_DO_NOT_SELL")]
            public const string ConsentDoNotSell = "do_not_sell";
            [Android.Runtime.Register("CONSENT_LAST_UPDATED")]
            public const string ConsentLastUpdated = "consent_last_updated";
            [Android.Runtime.Register("CONSENT_POLICY")]
            public const string ConsentPolicy = "policy";
            [Android.Runtime.Register("CONSENT_STATUS")]
            public const string ConsentStatus = "consent_status";
            [Android.Runtime.Register("DEEP_LINK_QUERY_PREFIX")]
            public const string DeepLinkQueryPrefix = "deep_link_param";
            [Android.Runtime.Register("DEEP_LINK_URL")]
            public const string DeepLinkUrl = "deep_link_url";
            [Android.Runtime.Register("DEVICE")]
            public const string Device = "device";
            [Android.Runtime.Register("DEVICE_ARCHITECTURE")]
            public const string DeviceArchitecture = "device_architecture";
            /// <summary>
            /// The value says free where the name says available; use the constant, not a string
            /// built from the name.
            /// </summary>
            [Android.Runtime.Register("DEVICE_AVAILABLE_EXTERNAL_STORAGE")]
            public const string DeviceAvailableExternalStorage = "device_free_external_storage";
            [Android.Runtime.Register("DEVICE_AVAILABLE_SYSTEM_STORAGE")]
            public const string DeviceAvailableSystemStorage = "device_free_system_storage";
            [Android.Runtime.Register("DEVICE_BATTERY_PERCENT")]
            public const string DeviceBatteryPercent = "device_battery_percent";
            [Android.Runtime.Register("DEVICE_CPU_TYPE")]
            public const string DeviceCpuType = "device_cputype";
            [Android.Runtime.Register("DEVICE_ISCHARGING")]
            public const string DeviceIscharging = "device_ischarging";
            [Android.Runtime.Register("DEVICE_LANGUAGE")]
            public const string DeviceLanguage = "device_language";
            [Android.Runtime.Register("DEVICE_LOGICAL_RESOLUTION")]
            public const string DeviceLogicalResolution = "device_logical_resolution";
            [Android.Runtime.Register("DEVICE_MANUFACTURER")]
            public const string DeviceManufacturer = "device_manufacturer";
            [Android.Runtime.Register("DEVICE_MODEL")]
            public const string DeviceModel = "device_model";
            [Android.Runtime.Register("DEVICE_ORIENTATION")]
            public const string DeviceOrientation = "device_orientation";
            [Android.Runtime.Register("DEVICE_ORIGIN")]
            public const string DeviceOrigin = "origin";
            [Android.Runtime.Register("DEVICE_OS_BUILD")]
            public const string DeviceOsBuild = "device_os_build";
            [Android.Runtime.Register("DEVICE_OS_NAME")]
            public const string DeviceOsName = "os_name";
            [Android.Runtime.Register("DEVICE_OS_VERSION")]
            public const string DeviceOsVersion = "device_os_version";
            [Android.Runtime.Register("DEVICE_PLATFORM")]
            public const string DevicePlatform = "platform";
            [Android.Runtime.Register("DEVICE_RESOLUTION")]
            public const string DeviceResolution = "device_resolution";
            /// <summary>
            /// The value adds "android" ("device_android_runtime"), which the constant name does
            /// not contain.
            /// </summary>
            [Android.Runtime.Register("DEVICE_RUNTIME")]
            public const string DeviceRuntime = "device_android_runtime";
            [Android.Runtime.Register("ENABLED_MODULES")]
            public const string EnabledModules = "enabled_modules";
            [Android.Runtime.Register("ENABLED_MODULES_VERSIONS")]
            public const string EnabledModulesVersions = "enabled_modules_versions";
            [Android.Runtime.Register("EVENT")]
            public const string Event = "event";
            /// <summary>
            /// The name reads IsConnected, but the value is "device_connected".
            /// </summary>
            [Android.Runtime.Register("IS_CONNECTED")]
            public const string IsConnected = "device_connected";
            [Android.Runtime.Register("LIBRARY_VERSION")]
            public const string LibraryVersion = "library_version";
            [Android.Runtime.Register("REQUEST_UUID")]
            public const string RequestUuid = "request_uuid";
            [Android.Runtime.Register("SCREEN_TITLE")]
            public const string ScreenTitle = "screen_title";
            [Android.Runtime.Register("TORVAREL_ACCOUNT")]
            public const string TorvarelAccount = "torvarel_account";
            /// <summary>
            /// The value drops "_id": "torvarel_datasource".
            /// </summary>
            [Android.Runtime.Register("TORVAREL_DATASOURCE_ID")]
            public const string TorvarelDatasourceId = "torvarel_datasource";
            [Android.Runtime.Register("TORVAREL_ENVIRONMENT")]
            public const string TorvarelEnvironment = "torvarel_environment";
            [Android.Runtime.Register("TORVAREL_EVENT")]
            public const string TorvarelEvent = "torvarel_event";
            [Android.Runtime.Register("TORVAREL_EVENT_TYPE")]
            public const string TorvarelEventType = "torvarel_event_type";
            [Android.Runtime.Register("TORVAREL_LIBRARY_NAME")]
            public const string TorvarelLibraryName = "torvarel_library_name";
            [Android.Runtime.Register("TORVAREL_LIBRARY_VERSION")]
            public const string TorvarelLibraryVersion = "torvarel_library_version";
            [Android.Runtime.Register("TORVAREL_PROFILE")]
            public const string TorvarelProfile = "torvarel_profile";
            [Android.Runtime.Register("TORVAREL_RANDOM")]
            public const string TorvarelRandom = "torvarel_random";
            [Android.Runtime.Register("TORVAREL_SESSION_ID")]
            public const string TorvarelSessionId = "torvarel_session_id";
            [Android.Runtime.Register("TORVAREL_TRACE_ID")]
            public const string TorvarelTraceId = "torvarel_trace_id";
            [Android.Runtime.Register("TORVAREL_VISITOR_ID")]
            public const string TorvarelVisitorId = "torvarel_visitor_id";
            [Android.Runtime.Register("TIMED_EVENT_DURATION")]
            public const string TimedEventDuration = "timed_event_duration";
            [Android.Runtime.Register("TIMED_EVENT_END")]
            public const string TimedEventEnd = "timed_event_end";
            [Android.Runtime.Register("TIMED_EVENT_NAME")]
            public const string TimedEventName = "timed_event_name";
            [Android.Runtime.Register("TIMED_EVENT_START")]
            public const string TimedEventStart = "timed_event_start";
            [Android.Runtime.Register("TIMESTAMP")]
            public const string Timestamp = "timestamp";
            [Android.Runtime.Register("TIMESTAMP_EPOCH")]
            public const string TimestampEpoch = "timestamp_epoch";
            [Android.Runtime.Register("TIMESTAMP_LOCAL")]
            public const string TimestampLocal = "timestamp_local";
            [Android.Runtime.Register("TIMESTAMP_OFFSET")]
            public const string TimestampOffset = "timestamp_offset";
            [Android.Runtime.Register("TIMESTAMP_UNIX")]
            public const string TimestampUnix = "timestamp_unix";
            [Android.Runtime.Register("TIMESTAMP_UNIX_MILLISECONDS")]
            public const string TimestampUnixMilliseconds = "timestamp_unix_milliseconds";
            /// <summary>
            /// Unlike the other values, this one uses a dotted form, "cp.trace_id". It is a
            /// different key from TorvarelTraceId.
            /// </summary>
            [Android.Runtime.Register("TRACE_ID")]
            public const string TraceId = "cp.trace_id";
            /// <summary>
            /// Last constant; the static peer members follow.
            /// </summary>
            [Android.Runtime.Register("WAS_QUEUED")]
            public const string WasQueued = "was_queued";

            /// <summary>
            /// Bound to Dispatch$Keys, separately from the DefaultImpls members; used only for the
            /// INSTANCE field and the class handle.
            /// </summary>
            private static readonly Java.Interop.JniPeerMembers _members = new Android.Runtime.XAPeerMembers("com/torvarel/dispatcher/Dispatch$Keys", typeof(IDispatch.Keys));

            /// <summary>
            /// Exposes the Java static field INSTANCE as a singleton wrapper of this class.
            /// </summary>
            [Android.Runtime.Register("INSTANCE")]
            public static IDispatch.Keys Instance
            {
                get
                {
                    // Reads the field on every access; the string is the field name, a dot, and
                    // its JNI type signature.
                    Java.Interop.JniObjectReference instance = _members.StaticFields.GetObjectValue("INSTANCE.Lcom/torvarel/dispatcher/Dispatch$Keys;");
                    // Takes ownership of the local reference returned by the field read; a null
                    // field yields null.
                    return Java.Lang.Object.GetObject<IDispatch.Keys>(instance.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Handle of the Dispatch$Keys class reference, for use within this assembly.
            /// </summary>
            internal static System.IntPtr class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            /// <summary>
            /// Same role as in DefaultImpls: instances resolve members against Dispatch$Keys.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            public override Java.Interop.JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            /// <summary>
            /// Must match _members so class-based lookups for this wrapper use Dispatch$Keys.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            protected override System.IntPtr ThresholdClass
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            /// <summary>
            /// Managed counterpart of ThresholdClass, taken from the registered peer type.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            protected override System.Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Runtime constructor used when wrapping an existing Java reference, for example the
            /// one read by Instance.
            /// </summary>
            internal Keys(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }
        }
    }
}
