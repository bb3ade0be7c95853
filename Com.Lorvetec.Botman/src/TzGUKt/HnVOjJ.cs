/*
 * Exposes the Java class tzGUKt/HnVOjJ, a java.util.Observer, to managed code through JNI. Each
 * property or method packs its arguments, calls the Java member named by a "name.signature" string
 * through the shared static _members table, and converts the result back to a managed value. Each
 * virtual member also has a static n_ callback, reached through a lazily cached delegate, so Java
 * can call into a managed subclass override. The constructor builds the Java object from an
 * Application and an IJchSP, and all other instance members need that Java object to exist.
 */
using System;
using Android.Runtime;

namespace TzGUKt
{
    /// <summary>
    /// Ties this managed type to the existing Java class named here instead of defining a new Java
    /// type for it.
    /// </summary>
    [global::Android.Runtime.Register("tzGUKt/HnVOjJ", DoNotGenerateAcw=true)]
    public class HnVOjJ : global::Java.Lang.Object, global::Java.Util.IObserver
    {
        /// <summary>
        /// Cached callback delegate for getBackgroundEvent; it stays null until
        /// GetGetBackgroundEventHandler first runs.
        /// </summary>
        private static global::System.Delegate? cb_getBackgroundEvent_GetBackgroundEvent_Ljava_lang_String_;

        /// <summary>
        /// Wraps the Java static int field fCq. Each get and set goes straight to the Java field,
        /// so no value is kept on the managed side.
        /// </summary>
        [global::Android.Runtime.Register ("fCq")]
        public static int FCq {
            get {
                // The key is the field name plus its JNI type code, and "I" means int. It must
                // match the Java field exactly or the lookup fails.
                const string __id = "fCq.I";
            try {
                var __rm = _members.StaticFields.GetInt32Value (__id);
                return __rm;
            } finally {
            }
            }

            set {
                const string __id = "fCq.I";
            try {
                _members.StaticFields.SetValue (__id, value);
            } finally {
            }
            }
        }

        /// <summary>
        /// JNI class handle for tzGUKt/HnVOjJ, taken from the shared member table.
        /// </summary>
        internal static new global::System.IntPtr class_ref {
            get {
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
        protected override global::System.IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used when the runtime wraps a Java object that already exists. Transfer says whether
        /// this wrapper takes over the JNI reference.
        /// </summary>
        protected HnVOjJ(global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) {}

        [global::Android.Runtime.Register (".ctor", "(Landroid/app/Application;LtzGUKt/JchSP;)V", "")]
        public unsafe HnVOjJ (global::Android.App.Application? p0, global::TzGUKt.IJchSP? p1) : base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
        {
            // A nonzero handle means a Java object is already attached, for example when Java
            // itself created this instance. Building another one would orphan it.
            if (Handle != global::System.IntPtr.Zero)
                return;

            try {
                var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
                // A null argument is passed to Java as a zero handle, which Java sees as null.
                __args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args [1] = new global::Java.Interop.JniArgumentValue ((p1 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
                // GetType() is passed so that a managed subclass gets its own Java type rather
                // than the base one.
                var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/app/Application;LtzGUKt/JchSP;)V", GetType (), __args);
                // The handle is attached before FinishCreateInstance so that any callback during
                // Java construction can find this wrapper. TransferLocalRef hands the local
                // reference over to the wrapper.
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(Landroid/app/Application;LtzGUKt/JchSP;)V", this, __args);
            } finally {
                // Only raw handles went to Java, so both arguments are kept reachable until the
                // JNI call has returned.
                global::System.GC.KeepAlive (p0);
                global::System.GC.KeepAlive (p1);
            }
        }

        /// <summary>
        /// Builds the delegate once and caches it in the static field; later calls return the same
        /// one. The Register attribute on BackgroundEvent names this method as its callback
        /// factory.
        /// </summary>
        static global::System.Delegate GetGetBackgroundEventHandler ()
        {
            if (cb_getBackgroundEvent_GetBackgroundEvent_Ljava_lang_String_ is null)
                cb_getBackgroundEvent_GetBackgroundEvent_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetBackgroundEvent));
            return cb_getBackgroundEvent_GetBackgroundEvent_Ljava_lang_String_;
        }

        /// <summary>
        /// Java calls this when getBackgroundEvent runs on an object backed by a managed subclass.
        /// It looks up the existing wrapper without taking ownership of the reference, reads the
        /// possibly overridden property, and returns a new Java string handle.
        /// </summary>
        static global::System.IntPtr n_GetBackgroundEvent (global::System.IntPtr jnienv, global::System.IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::TzGUKt.HnVOjJ> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return global::Android.Runtime.JNIEnv.NewString (__this.BackgroundEvent);
        }

        public virtual unsafe string? BackgroundEvent {
            [global::Android.Runtime.Register ("getBackgroundEvent", "()Ljava/lang/String;", "GetGetBackgroundEventHandler")]
            get {
            try {
                // Calls the Java getter with no arguments.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getBackgroundEvent.()Ljava/lang/String;", this, null);
                // Turns the returned local reference into a managed string and releases that
                // reference. A null Java string comes back as null.
                return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
            }
            }
        }

        static global::System.Delegate? cb_isDataAvailable_IsDataAvailable_Z;
#pragma warning disable 0169
        static global::System.Delegate GetIsDataAvailableHandler ()
        {
            if (cb_isDataAvailable_IsDataAvailable_Z is null)
                cb_isDataAvailable_IsDataAvailable_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsDataAvailable));
            return cb_isDataAvailable_IsDataAvailable_Z;
        }

        /// <summary>
        /// Lets Java read an overridden IsDataAvailable, and the managed bool is returned as the
        /// JNI boolean.
        /// </summary>
        static bool n_IsDataAvailable (IntPtr jnienv, IntPtr native__this)
        {
            var __this = Java.Lang.Object.GetObject<TzGUKt.HnVOjJ> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.IsDataAvailable;
        }
#pragma warning restore 0169

        /// <summary>
        /// The signature "()Z" means no arguments and a boolean result. The value is read fresh
        /// from Java on every access.
        /// </summary>
        public virtual unsafe bool IsDataAvailable {
            [global::Android.Runtime.Register ("isDataAvailable", "()Z", "GetIsDataAvailableHandler")]
            get {
            try {
                var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isDataAvailable.()Z", this, null);
                return __rm;
            } finally {
            }
            }
        }

        static global::System.Delegate? cb_isDataUnreliable_IsDataUnreliable_Z;
#pragma warning disable 0169
        static global::System.Delegate GetIsDataUnreliableHandler ()
        {
            if (cb_isDataUnreliable_IsDataUnreliable_Z is null)
                cb_isDataUnreliable_IsDataUnreliable_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsDataUnreliable));
            return cb_isDataUnreliable_IsDataUnreliable_Z;
        }

        static bool n_IsDataUnreliable (IntPtr jnienv, IntPtr native__this)
        {
            var __this = Java.Lang.Object.GetObject<TzGUKt.HnVOjJ> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.IsDataUnreliable;
        }
#pragma warning restore 0169

        /// <summary>
        /// Same pattern as IsDataAvailable, but reading Java isDataUnreliable.
        /// </summary>
        public virtual unsafe bool IsDataUnreliable {
            [global::Android.Runtime.Register ("isDataUnreliable", "()Z", "GetIsDataUnreliableHandler")]
            get {
            try {
                var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isDataUnreliable.()Z", this, null);
                return __rm;
            } finally {
            }
            }
        }

        static global::System.Delegate? cb_getSensorData_GetSensorData_LQVItQF_WFwRj_;

        static global::System.Delegate GetGetSensorDataHandler ()
        {
            if (cb_getSensorData_GetSensorData_LQVItQF_WFwRj_ is null)
                cb_getSensorData_GetSensorData_LQVItQF_WFwRj_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetSensorData));
            return cb_getSensorData_GetSensorData_LQVItQF_WFwRj_;
        }

        /// <summary>
        /// ToLocalJniHandle gives Java a new local reference to the managed result's Java object.
        /// </summary>
        static global::System.IntPtr n_GetSensorData (global::System.IntPtr jnienv, global::System.IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::TzGUKt.HnVOjJ> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.SensorData);
        }

        public virtual unsafe global::QVItQF.WFwRj? SensorData {
            [global::Android.Runtime.Register ("getSensorData", "()LQVItQF/WFwRj;", "GetGetSensorDataHandler")]
            get {
            try {
                // The result is an object reference of type QVItQF/WFwRj.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getSensorData.()LQVItQF/WFwRj;", this, null);
                // GetObject reuses or creates a wrapper for the returned reference and takes
                // ownership of it. A null Java result gives null.
                return global::Java.Lang.Object.GetObject<global::QVItQF.WFwRj> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
            }
            }
        }

        static global::System.Delegate? cb_getTotalEventsCount_GetTotalEventsCount_J;

        static global::System.Delegate GetGetTotalEventsCountHandler ()
        {
            if (cb_getTotalEventsCount_GetTotalEventsCount_J is null)
                cb_getTotalEventsCount_GetTotalEventsCount_J = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_J (n_GetTotalEventsCount));
            return cb_getTotalEventsCount_GetTotalEventsCount_J;
        }

        /// <summary>
        /// The managed long maps onto the JNI "J" (64-bit) return.
        /// </summary>
        static long n_GetTotalEventsCount (global::System.IntPtr jnienv, global::System.IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::TzGUKt.HnVOjJ> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.TotalEventsCount;
        }

        public virtual unsafe long TotalEventsCount {
            [global::Android.Runtime.Register ("getTotalEventsCount", "()J", "GetGetTotalEventsCountHandler")]
            get {
            try {
                // The value is read fresh from Java each time, so two reads may differ.
                var __rm = _members.InstanceMethods.InvokeVirtualInt64Method ("getTotalEventsCount.()J", this, null);
                return __rm;
            } finally {
            }
            }
        }

        /// <summary>
        /// Static, so it needs no instance. It forwards its bool to the Java static method UC(Z)V.
        /// </summary>
        [global::Android.Runtime.Register ("UC", "(Z)V", "")]
        public static unsafe void UC (bool p0)
        {
            try {
                var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
                // A stack-allocated argument buffer holding the single boolean.
                __args [0] = new global::Java.Interop.JniArgumentValue (p0);
                _members.StaticMethods.InvokeVoidMethod ("UC.(Z)V", __args);
            } finally {
            }
        }

        static global::System.Delegate? cb_reset_Reset_V;

        static global::System.Delegate GetResetHandler ()
        {
            if (cb_reset_Reset_V is null)
                cb_reset_Reset_V = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_Reset));
            return cb_reset_Reset_V;
        }

        /// <summary>
        /// Routes a Java reset() call on a managed-backed object to the possibly overridden Reset.
        /// </summary>
        static void n_Reset (global::System.IntPtr jnienv, global::System.IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::TzGUKt.HnVOjJ> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.Reset ();
        }

        /// <summary>
        /// Calls Java reset() with no arguments. These bindings impose no call order among Reset,
        /// Start and Stop; any such rule lives in the Java class.
        /// </summary>
        [global::Android.Runtime.Register ("reset", "()V", "GetResetHandler")]
        public virtual unsafe void Reset ()
        {
            try {
                _members.InstanceMethods.InvokeVirtualVoidMethod ("reset.()V", this, null);
            } finally {
            }
        }

        static global::System.Delegate? cb_start_Start_V;

        static global::System.Delegate GetStartHandler ()
        {
            if (cb_start_Start_V is null)
                cb_start_Start_V = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_Start));
            return cb_start_Start_V;
        }

        /// <summary>
        /// Routes a Java start() call to the possibly overridden Start.
        /// </summary>
        static void n_Start (global::System.IntPtr jnienv, global::System.IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::TzGUKt.HnVOjJ> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.Start ();
        }

        /// <summary>
        /// Calls Java start() with no arguments and no result.
        /// </summary>
        [global::Android.Runtime.Register ("start", "()V", "GetStartHandler")]
        public virtual unsafe void Start ()
        {
            try {
                _members.InstanceMethods.InvokeVirtualVoidMethod ("start.()V", this, null);
            } finally {
            }
        }

        static global::System.Delegate? cb_stop_Stop_V;

        static global::System.Delegate GetStopHandler ()
        {
            if (cb_stop_Stop_V is null)
                cb_stop_Stop_V = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_Stop));
            return cb_stop_Stop_V;
        }

        static void n_Stop (global::System.IntPtr jnienv, global::System.IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::TzGUKt.HnVOjJ> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.Stop ();
        }

        /// <summary>
        /// Calls Java stop() with no arguments and no result.
        /// </summary>
        [global::Android.Runtime.Register ("stop", "()V", "GetStopHandler")]
        public virtual unsafe void Stop ()
        {
            try {
                _members.InstanceMethods.InvokeVirtualVoidMethod ("stop.()V", this, null);
            } finally {
            }
        }

        static global::System.Delegate? cb_update_Update_Ljava_util_Observable_Ljava_lang_Object__V;

        static global::System.Delegate GetUpdate_Ljava_util_Observable_Ljava_lang_Object_Handler ()
        {
            if (cb_update_Update_Ljava_util_Observable_Ljava_lang_Object__V is null)
                cb_update_Update_Ljava_util_Observable_Ljava_lang_Object__V = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_V (n_Update_Ljava_util_Observable_Ljava_lang_Object_));
            return cb_update_Update_Ljava_util_Observable_Ljava_lang_Object__V;
        }

        /// <summary>
        /// Called by Java when an Observable notifies this observer and a managed subclass
        /// overrides Update. Each argument handle is wrapped without taking ownership. A zero
        /// handle becomes null despite the null-forgiving operator, so overrides must accept nulls.
        /// </summary>
        static void n_Update_Ljava_util_Observable_Ljava_lang_Object_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, global::System.IntPtr native_p1)
        {
            var __this = global::Java.Lang.Object.GetObject<global::TzGUKt.HnVOjJ> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            var p0 = global::Java.Lang.Object.GetObject<global::Java.Util.Observable> (native_p0, JniHandleOwnership.DoNotTransfer)!;
            var p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p1, JniHandleOwnership.DoNotTransfer)!;
            __this.Update (p0, p1);
        }

        /// <summary>
        /// Implements java.util.Observer.update by forwarding the Observable and its argument to
        /// the Java implementation.
        /// </summary>
        [global::Android.Runtime.Register ("update", "(Ljava/util/Observable;Ljava/lang/Object;)V", "GetUpdate_Ljava_util_Observable_Ljava_lang_Object_Handler")]
        public virtual unsafe void Update (global::Java.Util.Observable? p0, global::Java.Lang.Object? p1)
        {
            try {
                var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
                // Null arguments are sent as zero handles, so Java receives null.
                __args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args [1] = new global::Java.Interop.JniArgumentValue ((p1 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod ("update.(Ljava/util/Observable;Ljava/lang/Object;)V", this, __args);
            } finally {
                // Keeps both wrappers alive until Java has finished with the raw handles passed to
                // it.
                global::System.GC.KeepAlive (p0);
                global::System.GC.KeepAlive (p1);
            }
        }

        static global::System.Delegate? cb_updateHasMinEventCaptured_UpdateHasMinEventCaptured_Z;
#pragma warning disable 0169
        static global::System.Delegate GetUpdateHasMinEventCapturedHandler ()
        {
            if (cb_updateHasMinEventCaptured_UpdateHasMinEventCaptured_Z is null)
                cb_updateHasMinEventCaptured_UpdateHasMinEventCaptured_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_UpdateHasMinEventCaptured));
            return cb_updateHasMinEventCaptured_UpdateHasMinEventCaptured_Z;
        }

        /// <summary>
        /// Lets Java call an overridden UpdateHasMinEventCaptured and get its boolean back.
        /// </summary>
        static bool n_UpdateHasMinEventCaptured (IntPtr jnienv, IntPtr native__this)
        {
            var __this = Java.Lang.Object.GetObject<TzGUKt.HnVOjJ> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.UpdateHasMinEventCaptured ();
        }
#pragma warning restore 0169

        /// <summary>
        /// A method rather than a property, matching the Java name, which does not start with get
        /// or is. It returns Java's boolean result.
        /// </summary>
        [global::Android.Runtime.Register ("updateHasMinEventCaptured", "()Z", "GetUpdateHasMinEventCapturedHandler")]
        public virtual unsafe bool UpdateHasMinEventCaptured ()
        {
            try {
                var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("updateHasMinEventCaptured.()Z", this, null);
                return __rm;
            } finally {
            }
        }

        /// <summary>
        /// Shared, per-type table that every field access, method call and constructor above goes
        /// through. It looks up Java members by "name.signature" keys. It is the only static field
        /// with an initializer, so it is set before any static member uses it.
        /// </summary>
        private static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("tzGUKt/HnVOjJ", typeof (HnVOjJ));
    }
}
