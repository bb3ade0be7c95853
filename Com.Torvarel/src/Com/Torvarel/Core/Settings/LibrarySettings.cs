/*
 * Binds a Java settings class to managed code through JNI. Every property getter and setter, every
 * ComponentN accessor and Copy calls its Java method nonvirtually through one shared peer-members
 * table, using "name.signature" keys. A new instance either wraps an existing Java reference or
 * creates a Java object, passing nine arguments that FillArguments writes in the Java signature's
 * order. Object arguments travel as raw handles, so their managed wrappers are kept alive until
 * each call returns. The etag string is copied into a JNI local reference that is freed in a
 * finally block.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core.Settings
{
    [Register("com/torvarel/core/settings/LibrarySettings", DoNotGenerateAcw = true)]
    public sealed class LibrarySettings : Java.Lang.Object
    {
        /// <summary>
        /// Peer-members table for the Java class; every JNI call in this type resolves its method
        /// through it.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/torvarel/core/settings/LibrarySettings", typeof(LibrarySettings));

        /// <summary>
        /// Raw JNI handle of the Java class, read from the same peer-members table.
        /// </summary>
        internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers => _members;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override Type ThresholdType => _members.ManagedPeerType;

        /// <summary>
        /// Wraps an existing Java reference; transfer decides whether this wrapper takes ownership
        /// of that reference.
        /// </summary>
        internal LibrarySettings(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public unsafe LibrarySettings() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means this wrapper is already bound to a Java instance, so no
            // second one is created.
            if (Handle != IntPtr.Zero)
                return;

            // StartCreateInstance and FinishCreateInstance build the Java object in two steps.
            // SetHandle between them binds this wrapper to the returned local reference and takes
            // ownership of it.
            JniObjectReference created = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        [Register(".ctor", "(ZZLcom/torvarel/core/settings/Batching;ZZIZLcom/torvarel/core/LogLevel;Ljava/lang/String;)V", "")]
        public unsafe LibrarySettings(bool collectDispatcherEnabled, bool tagManagementDispatcherEnabled, Batching batching, bool batterySaver, bool wifiOnly, int refreshInterval, bool disableLibrary, LogLevel logLevel, string etag)
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            // Must stay identical to the Register attribute and must match the slot order that
            // FillArguments writes.
            const string signature = "(ZZLcom/torvarel/core/settings/Batching;ZZIZLcom/torvarel/core/LogLevel;Ljava/lang/String;)V";
            IntPtr nativeEtag = JNIEnv.NewString(etag);
            try
            {
                // Nine stack slots, one per signature parameter, freed automatically when the
                // method returns.
                JniArgumentValue* args = stackalloc JniArgumentValue[9];
                FillArguments(args, collectDispatcherEnabled, tagManagementDispatcherEnabled, batching, batterySaver, wifiOnly, refreshInterval, disableLibrary, logLevel, nativeEtag);
                JniObjectReference created = _members.InstanceMethods.StartCreateInstance(signature, GetType(), args);
                SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(signature, this, args);
            }
            finally
            {
                // Runs whether creation succeeded or threw. The JNI string is released, and
                // batching and logLevel stay reachable until the Java call no longer uses their
                // raw handles.
                JNIEnv.DeleteLocalRef(nativeEtag);
                GC.KeepAlive(batching);
                GC.KeepAlive(logLevel);
            }
        }

        public unsafe Batching Batching
        {
            // Wraps the returned Java object. TransferLocalRef gives the call's local reference to
            // GetObject, so nothing else has to release it.
            [Register("getBatching", "()Lcom/torvarel/core/settings/Batching;", "")]
            get => GetObject<Batching>(_members.InstanceMethods.InvokeNonvirtualObjectMethod("getBatching.()Lcom/torvarel/core/settings/Batching;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            [Register("setBatching", "(Lcom/torvarel/core/settings/Batching;)V", "")]
            set
            {
                try
                {
                    // A null value is passed as IntPtr.Zero, which Java receives as null.
                    CallWithHandle("setBatching.(Lcom/torvarel/core/settings/Batching;)V", value == null ? IntPtr.Zero : value.Handle);
                }
                finally
                {
                    // Keeps the wrapper alive until the setter call has finished with its handle.
                    GC.KeepAlive(value);
                }
            }
        }

        public bool BatterySaver
        {
            // Boolean properties share CallBoolean and CallWithBoolean, passing the
            // "method.signature" key that the Register attribute names.
            [Register("getBatterySaver", "()Z", "")]
            get => CallBoolean("getBatterySaver.()Z");
            [Register("setBatterySaver", "(Z)V", "")]
            set => CallWithBoolean("setBatterySaver.(Z)V", value);
        }

        public bool CollectDispatcherEnabled
        {
            [Register("getCollectDispatcherEnabled", "()Z", "")]
            get => CallBoolean("getCollectDispatcherEnabled.()Z");
            [Register("setCollectDispatcherEnabled", "(Z)V", "")]
            set => CallWithBoolean("setCollectDispatcherEnabled.(Z)V", value);
        }

        public bool DisableLibrary
        {
            [Register("getDisableLibrary", "()Z", "")]
            get => CallBoolean("getDisableLibrary.()Z");
            [Register("setDisableLibrary", "(Z)V", "")]
            set => CallWithBoolean("setDisableLibrary.(Z)V", value);
        }

        public unsafe string Etag
        {
            // Converts the returned Java string to a managed string and releases the local
            // reference.
            [Register("getEtag", "()Ljava/lang/String;", "")]
            get => JNIEnv.GetString(_members.InstanceMethods.InvokeNonvirtualObjectMethod("getEtag.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            [Register("setEtag", "(Ljava/lang/String;)V", "")]
            set
            {
                // The managed string becomes a JNI local reference, deleted in finally even if the
                // call throws.
                IntPtr nativeValue = JNIEnv.NewString(value);
                try
                {
                    CallWithHandle("setEtag.(Ljava/lang/String;)V", nativeValue);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(nativeValue);
                }
            }
        }

        public unsafe LogLevel LogLevel
        {
            [Register("getLogLevel", "()Lcom/torvarel/core/LogLevel;", "")]
            get => GetObject<LogLevel>(_members.InstanceMethods.InvokeNonvirtualObjectMethod("getLogLevel.()Lcom/torvarel/core/LogLevel;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            [Register("setLogLevel", "(Lcom/torvarel/core/LogLevel;)V", "")]
            set
            {
                try
                {
                    // The handle is read through a cast to Java.Lang.Object. A null value becomes
                    // IntPtr.Zero.
                    CallWithHandle("setLogLevel.(Lcom/torvarel/core/LogLevel;)V", value == null ? IntPtr.Zero : ((Java.Lang.Object)value).Handle);
                }
                finally
                {
                    GC.KeepAlive(value);
                }
            }
        }

        public unsafe int RefreshInterval
        {
            [Register("getRefreshInterval", "()I", "")]
            get => _members.InstanceMethods.InvokeNonvirtualInt32Method("getRefreshInterval.()I", this, null);
            [Register("setRefreshInterval", "(I)V", "")]
            set
            {
                // An int argument is packed inline because the shared helpers only take a bool or
                // a handle.
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(value);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod("setRefreshInterval.(I)V", this, args);
            }
        }

        public bool TagManagementDispatcherEnabled
        {
            [Register("getTagManagementDispatcherEnabled", "()Z", "")]
            get => CallBoolean("getTagManagementDispatcherEnabled.()Z");
            [Register("setTagManagementDispatcherEnabled", "(Z)V", "")]
            set => CallWithBoolean("setTagManagementDispatcherEnabled.(Z)V", value);
        }

        public bool WifiOnly
        {
            [Register("getWifiOnly", "()Z", "")]
            get => CallBoolean("getWifiOnly.()Z");
            [Register("setWifiOnly", "(Z)V", "")]
            set => CallWithBoolean("setWifiOnly.(Z)V", value);
        }

        /// <summary>
        /// ComponentN return types follow the constructor's parameter order. For example,
        /// Component3 returns Batching and Component6 returns int, like the third and sixth
        /// parameters.
        /// </summary>
        [Register("component1", "()Z", "")]
        public bool Component1() => CallBoolean("component1.()Z");

        [Register("component2", "()Z", "")]
        public bool Component2() => CallBoolean("component2.()Z");

        [Register("component3", "()Lcom/torvarel/core/settings/Batching;", "")]
        public unsafe Batching Component3() =>
            GetObject<Batching>(_members.InstanceMethods.InvokeNonvirtualObjectMethod("component3.()Lcom/torvarel/core/settings/Batching;", this, null).Handle, JniHandleOwnership.TransferLocalRef);

        [Register("component4", "()Z", "")]
        public bool Component4() => CallBoolean("component4.()Z");

        [Register("component5", "()Z", "")]
        public bool Component5() => CallBoolean("component5.()Z");

        [Register("component6", "()I", "")]
        public unsafe int Component6() => _members.InstanceMethods.InvokeNonvirtualInt32Method("component6.()I", this, null);

        [Register("component7", "()Z", "")]
        public bool Component7() => CallBoolean("component7.()Z");

        [Register("component8", "()Lcom/torvarel/core/LogLevel;", "")]
        public unsafe LogLevel Component8() =>
            GetObject<LogLevel>(_members.InstanceMethods.InvokeNonvirtualObjectMethod("component8.()Lcom/torvarel/core/LogLevel;", this, null).Handle, JniHandleOwnership.TransferLocalRef);

        [Register("component9", "()Ljava/lang/String;", "")]
        public unsafe string Component9() =>
            JNIEnv.GetString(_members.InstanceMethods.InvokeNonvirtualObjectMethod("component9.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);

        /// <summary>
        /// Calls the Java copy method with all nine values supplied explicitly and wraps the
        /// LibrarySettings that Java returns.
        /// </summary>
        [Register("copy", "(ZZLcom/torvarel/core/settings/Batching;ZZIZLcom/torvarel/core/LogLevel;Ljava/lang/String;)Lcom/torvarel/core/settings/LibrarySettings;", "")]
        public unsafe LibrarySettings Copy(bool collectDispatcherEnabled, bool tagManagementDispatcherEnabled, Batching batching, bool batterySaver, bool wifiOnly, int refreshInterval, bool disableLibrary, LogLevel logLevel, string etag)
        {
            // Same etag handling as the constructor: a local JNI string freed in finally, with the
            // object arguments kept alive until the call ends.
            IntPtr nativeEtag = JNIEnv.NewString(etag);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[9];
                FillArguments(args, collectDispatcherEnabled, tagManagementDispatcherEnabled, batching, batterySaver, wifiOnly, refreshInterval, disableLibrary, logLevel, nativeEtag);
                JniObjectReference result = _members.InstanceMethods.InvokeNonvirtualObjectMethod(
                    "copy.(ZZLcom/torvarel/core/settings/Batching;ZZIZLcom/torvarel/core/LogLevel;Ljava/lang/String;)Lcom/torvarel/core/settings/LibrarySettings;",
                    this, args);
                // TransferLocalRef hands the result's local reference to the new wrapper.
                return GetObject<LibrarySettings>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeEtag);
                GC.KeepAlive(batching);
                GC.KeepAlive(logLevel);
            }
        }

        /// <summary>
        /// Shared by the constructor and Copy, whose signatures have the same parameter list. Slot
        /// i must match the i-th signature type (Z, Z, Batching, Z, Z, I, Z, LogLevel, String), so
        /// reordering breaks both callers. Null objects are written as IntPtr.Zero.
        /// </summary>
        private static unsafe void FillArguments(JniArgumentValue* args, bool collectDispatcherEnabled, bool tagManagementDispatcherEnabled, Batching batching, bool batterySaver, bool wifiOnly, int refreshInterval, bool disableLibrary, LogLevel logLevel, IntPtr nativeEtag)
        {
            args[0] = new JniArgumentValue(collectDispatcherEnabled);
            args[1] = new JniArgumentValue(tagManagementDispatcherEnabled);
            args[2] = new JniArgumentValue(batching == null ? IntPtr.Zero : batching.Handle);
            args[3] = new JniArgumentValue(batterySaver);
            args[4] = new JniArgumentValue(wifiOnly);
            args[5] = new JniArgumentValue(refreshInterval);
            args[6] = new JniArgumentValue(disableLibrary);
            args[7] = new JniArgumentValue(logLevel == null ? IntPtr.Zero : ((Java.Lang.Object)logLevel).Handle);
            args[8] = new JniArgumentValue(nativeEtag);
        }

        /// <summary>
        /// Calls a no-argument Java method that returns a boolean. methodId is the "name.signature"
        /// key.
        /// </summary>
        private unsafe bool CallBoolean(string methodId)
        {
            return _members.InstanceMethods.InvokeNonvirtualBooleanMethod(methodId, this, null);
        }

        /// <summary>
        /// Calls a void Java method with one boolean argument in a single stack slot.
        /// </summary>
        private unsafe void CallWithBoolean(string methodId, bool value)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(value);
            _members.InstanceMethods.InvokeNonvirtualVoidMethod(methodId, this, args);
        }

        /// <summary>
        /// Calls a void Java method with one object argument given as a raw handle. Callers keep
        /// the owner of that handle alive and release any local reference it came from.
        /// </summary>
        private unsafe void CallWithHandle(string methodId, IntPtr handle)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(handle);
            _members.InstanceMethods.InvokeNonvirtualVoidMethod(methodId, this, args);
        }
    }
}
