/*
 * Wraps a Java object of the com/torvarel/core/collection/ConnectivityData type so managed code
 * can read its carrier strings, name and enabled flag, and start its collect call. Each managed
 * getter or method looks up a JNI method ID on class_ref the first time it runs, then calls that
 * method on Handle. class_ref is the instance's own runtime class, held as a global reference from
 * construction until Dispose. The static n_ callbacks work in the other direction: a delegate
 * built once per member lets Java call into a managed IConnectivityData, and its result is turned
 * back into a JNI handle. Every construction passes the handle through Validate first.
 */
using Android.Runtime;

namespace Com.Torvarel.Core.Collection;

[global::Android.Runtime.Register ("com/torvarel/core/collection/ConnectivityData", DoNotGenerateAcw=true)]
internal class IConnectivityDataInvoker : global::Java.Lang.Object, IConnectivityData
{
    static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/torvarel/core/collection/ConnectivityData", typeof (IConnectivityDataInvoker));

    /// <summary>
    /// Class reference of the declared ConnectivityData type, used only by Validate to check
    /// instances; it differs from class_ref, which is the wrapped object's concrete class.
    /// </summary>
    static nint java_class_ref {
        get { return _members.JniPeerType.PeerReference.Handle; }
    }

    [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    public override global::Java.Interop.JniPeerMembers JniPeerMembers {
        get { return _members; }
    }

    [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    protected override nint ThresholdClass {
        // Lookups for this wrapper resolve against the object's concrete class in class_ref rather
        // than against the declared type.
        get { return class_ref; }
    }

    [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    protected override global::System.Type ThresholdType {
        get { return _members.ManagedPeerType; }
    }

    /// <summary>
    /// Global reference to the wrapped object's runtime class, set in the constructor and released
    /// in Dispose; every method ID below is looked up on it, so it must stay live while any member
    /// is called.
    /// </summary>
    nint class_ref;

    /// <summary>
    /// Returns the existing managed peer for the handle or creates one; transfer decides whether
    /// the caller's reference is taken over or left with the caller.
    /// </summary>
    public static IConnectivityData GetObject (nint handle, JniHandleOwnership transfer)
    {
        return global::Java.Lang.Object.GetObject<IConnectivityData> (handle, transfer);
    }

    static nint Validate (nint handle)
    {
        // Runs before the base constructor stores the handle; a handle whose object is not a
        // ConnectivityData, for example a plain java.lang.String, fails here with an
        // InvalidCastException that names its actual class.
        if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
            throw new global::System.InvalidCastException ("Unable to convert instance of type '" + JNIEnv.GetClassNameFromInstance (handle) + "' to type 'com.torvarel.core.collection.ConnectivityData'.");
        return handle;
    }

    protected override void Dispose (bool disposing)
    {
        // The zero check and the reset after it mean a second Dispose skips the delete instead of
        // freeing the same global reference twice.
        if (class_ref != global::System.IntPtr.Zero)
            JNIEnv.DeleteGlobalRef (class_ref);
        class_ref = global::System.IntPtr.Zero;
        base.Dispose (disposing);
    }

    public IConnectivityDataInvoker (nint handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
    {
        // GetObjectClass yields a local reference, which is promoted to a global one so it
        // outlives the current JNI frame; the local copy is then freed so it does not take a slot
        // in the local reference table.
        nint local_ref = JNIEnv.GetObjectClass (Handle);
        class_ref = JNIEnv.NewGlobalRef (local_ref);
        JNIEnv.DeleteLocalRef (local_ref);
    }

    /// <summary>
    /// Delegate handed to the Java side for getCarrier; it is created on the first request and
    /// reused afterwards, so the callback is wrapped only once.
    /// </summary>
    static global::System.Delegate cb_getCarrier;
    static global::System.Delegate GetGetCarrierHandler ()
    {
        if (cb_getCarrier == null)
            cb_getCarrier = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetCarrier));
        return cb_getCarrier;
    }

    static nint n_GetCarrier (nint jnienv, nint native__this)
    {
        // DoNotTransfer leaves the reference to the Java object with its caller; the managed peer
        // supplies Carrier, and NewString makes a fresh local Java string that goes back to Java.
        var __this = global::Java.Lang.Object.GetObject<IConnectivityData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        return JNIEnv.NewString (__this.Carrier);
    }

    nint id_getCarrier;
    public string Carrier {
        get {
            // The method ID is resolved by name and signature on the first read and cached in the
            // field, so later reads skip the lookup.
            if (id_getCarrier == global::System.IntPtr.Zero)
                id_getCarrier = JNIEnv.GetMethodID (class_ref, "getCarrier", "()Ljava/lang/String;");
            // TransferLocalRef lets GetString release the local string reference produced by the
            // call once its text is copied into a managed string.
            return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getCarrier), JniHandleOwnership.TransferLocalRef);
        }
    }

    static global::System.Delegate cb_getCarrierIso;
    static global::System.Delegate GetGetCarrierIsoHandler ()
    {
        if (cb_getCarrierIso == null)
            cb_getCarrierIso = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetCarrierIso));
        return cb_getCarrierIso;
    }

    static nint n_GetCarrierIso (nint jnienv, nint native__this)
    {
        var __this = global::Java.Lang.Object.GetObject<IConnectivityData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        return JNIEnv.NewString (__this.CarrierIso);
    }

    nint id_getCarrierIso;
    public string CarrierIso {
        get {
            // Same lazy lookup as Carrier, with its own cached ID for getCarrierIso.
            if (id_getCarrierIso == global::System.IntPtr.Zero)
                id_getCarrierIso = JNIEnv.GetMethodID (class_ref, "getCarrierIso", "()Ljava/lang/String;");
            return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getCarrierIso), JniHandleOwnership.TransferLocalRef);
        }
    }

    static global::System.Delegate cb_getCarrierMcc;
    static global::System.Delegate GetGetCarrierMccHandler ()
    {
        if (cb_getCarrierMcc == null)
            cb_getCarrierMcc = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetCarrierMcc));
        return cb_getCarrierMcc;
    }

    static nint n_GetCarrierMcc (nint jnienv, nint native__this)
    {
        var __this = global::Java.Lang.Object.GetObject<IConnectivityData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        return JNIEnv.NewString (__this.CarrierMcc);
    }

    nint id_getCarrierMcc;
    public string CarrierMcc {
        get {
            // Cached separately from the other carrier getters, because each Java method has its
            // own ID.
            if (id_getCarrierMcc == global::System.IntPtr.Zero)
                id_getCarrierMcc = JNIEnv.GetMethodID (class_ref, "getCarrierMcc", "()Ljava/lang/String;");
            return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getCarrierMcc), JniHandleOwnership.TransferLocalRef);
        }
    }

    static global::System.Delegate cb_getCarrierMnc;
    static global::System.Delegate GetGetCarrierMncHandler ()
    {
        if (cb_getCarrierMnc == null)
            cb_getCarrierMnc = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetCarrierMnc));
        return cb_getCarrierMnc;
    }

    static nint n_GetCarrierMnc (nint jnienv, nint native__this)
    {
        var __this = global::Java.Lang.Object.GetObject<IConnectivityData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        return JNIEnv.NewString (__this.CarrierMnc);
    }

    nint id_getCarrierMnc;
    public string CarrierMnc {
        get {
            if (id_getCarrierMnc == global::System.IntPtr.Zero)
                id_getCarrierMnc = JNIEnv.GetMethodID (class_ref, "getCarrierMnc", "()Ljava/lang/String;");
            return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getCarrierMnc), JniHandleOwnership.TransferLocalRef);
        }
    }

    static global::System.Delegate cb_collect_Lkotlin_coroutines_Continuation_;
    static global::System.Delegate GetCollect_Lkotlin_coroutines_Continuation_Handler ()
    {
        if (cb_collect_Lkotlin_coroutines_Continuation_ == null)
            cb_collect_Lkotlin_coroutines_Continuation_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_Collect_Lkotlin_coroutines_Continuation_));
        return cb_collect_Lkotlin_coroutines_Continuation_;
    }

    static nint n_Collect_Lkotlin_coroutines_Continuation_ (nint jnienv, nint native__this, nint native_p0)
    {
        // Callback for collect: neither this object nor the continuation argument is taken over;
        // the call goes through the ICollector view of the peer.
        var __this = global::Java.Lang.Object.GetObject<IConnectivityData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        var p0 = global::Java.Lang.Object.GetObject<global::Kotlin.Coroutines.IContinuation> (native_p0, JniHandleOwnership.DoNotTransfer);
        // ToLocalJniHandle turns whatever object Collect returns into a local reference that Java
        // receives as the result.
        return JNIEnv.ToLocalJniHandle (((ICollector) __this).Collect (p0));
    }

    nint id_collect_Lkotlin_coroutines_Continuation_;
    public unsafe global::Java.Lang.Object Collect (global::Kotlin.Coroutines.IContinuation p0)
    {
        if (id_collect_Lkotlin_coroutines_Continuation_ == global::System.IntPtr.Zero)
            id_collect_Lkotlin_coroutines_Continuation_ = JNIEnv.GetMethodID (class_ref, "collect", "(Lkotlin/coroutines/Continuation;)Ljava/lang/Object;");
        JValue* __args = stackalloc JValue [1];
        // A null continuation is passed to Java as a zero handle, which Java sees as null.
        __args [0] = new JValue ((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
        // The managed wrapper takes over the returned local reference; the result is typed only as
        // java.lang.Object, so callers must cast it themselves.
        return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (Handle, id_collect_Lkotlin_coroutines_Continuation_, __args), JniHandleOwnership.TransferLocalRef);
    }

    static global::System.Delegate cb_getEnabled;
    static global::System.Delegate GetGetEnabledHandler ()
    {
        if (cb_getEnabled == null)
            cb_getEnabled = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_GetEnabled));
        return cb_getEnabled;
    }

    static bool n_GetEnabled (nint jnienv, nint native__this)
    {
        var __this = global::Java.Lang.Object.GetObject<IConnectivityData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        // Enabled is read through the IModule view of the managed peer, and the bool is returned
        // directly as a JNI boolean.
        return ((IModule) __this).Enabled;
    }

    static global::System.Delegate cb_setEnabled_Z;
    static global::System.Delegate GetSetEnabled_ZHandler ()
    {
        if (cb_setEnabled_Z == null)
            cb_setEnabled_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_SetEnabled_Z));
        return cb_setEnabled_Z;
    }

    static void n_SetEnabled_Z (nint jnienv, nint native__this, bool value)
    {
        // Java's new flag value is written through the IModule view of the managed peer.
        var __this = global::Java.Lang.Object.GetObject<IConnectivityData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        ((IModule) __this).Enabled = value;
    }

    /// <summary>
    /// Getter and setter cache separate method IDs, so reading Enabled never resolves setEnabled,
    /// and writing it never resolves getEnabled.
    /// </summary>
    nint id_getEnabled;
    nint id_setEnabled_Z;
    public unsafe bool Enabled {
        get {
            if (id_getEnabled == global::System.IntPtr.Zero)
                id_getEnabled = JNIEnv.GetMethodID (class_ref, "getEnabled", "()Z");
            return JNIEnv.CallBooleanMethod (Handle, id_getEnabled);
        }
        set {
            if (id_setEnabled_Z == global::System.IntPtr.Zero)
                id_setEnabled_Z = JNIEnv.GetMethodID (class_ref, "setEnabled", "(Z)V");
            // One-slot argument array on the stack that holds the new flag for the setEnabled(Z)V
            // call.
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (value);
            JNIEnv.CallVoidMethod (Handle, id_setEnabled_Z, __args);
        }
    }

    static global::System.Delegate cb_getName;
    static global::System.Delegate GetGetNameHandler ()
    {
        if (cb_getName == null)
            cb_getName = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetName));
        return cb_getName;
    }

    static nint n_GetName (nint jnienv, nint native__this)
    {
        var __this = global::Java.Lang.Object.GetObject<IConnectivityData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        // Name is read through IModule like Enabled and converted to a new Java string for the
        // caller.
        return JNIEnv.NewString (((IModule) __this).Name);
    }

    nint id_getName;
    public string Name {
        get {
            // Resolved on the first read like the other getters; the cached ID belongs to this
            // instance, so each wrapper performs its own first lookup.
            if (id_getName == global::System.IntPtr.Zero)
                id_getName = JNIEnv.GetMethodID (class_ref, "getName", "()Ljava/lang/String;");
            return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getName), JniHandleOwnership.TransferLocalRef);
        }
    }
}
