/*
 * Makes a static Java method callable from C# through the Android JNI binding layer. A single
 * shared member table names the Java class, and the overridden properties hand that table and the
 * class handle to the runtime. GetTagManagement passes one argument, calls the Java method by its
 * JNI name and signature, and wraps the returned reference as a managed interface.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Com.Torvarel.Core;
using Java.Interop;

namespace Com.Torvarel.Tagmanagementdispatcher
{
    [Register("com/torvarel/tagmanagementdispatcher/TagManagementDispatcherKt", DoNotGenerateAcw = true)]
    public sealed class TagManagementDispatcherKt : Java.Lang.Object
    {
        /// <summary>
        /// Every property and call below resolves the Java class and its methods through this one
        /// table.
        /// </summary>
        private static readonly JniPeerMembers _members =
            new XAPeerMembers("com/torvarel/tagmanagementdispatcher/TagManagementDispatcherKt", typeof(TagManagementDispatcherKt));

        internal static nint class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override nint ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// The runtime uses this to wrap an existing Java reference, and transfer decides who owns
        /// the handle.
        /// </summary>
        internal TagManagementDispatcherKt(nint javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        [Register("getTagManagement", "(Lcom/torvarel/core/Dispatchers;)Lcom/torvarel/core/DispatcherFactory;", "")]
        public static unsafe IDispatcherFactory GetTagManagement(Dispatchers obj)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // A null argument becomes a null JNI reference instead of throwing.
                args[0] = new JniArgumentValue(obj == null ? IntPtr.Zero : obj.Handle);
                JniObjectReference result = _members.StaticMethods.InvokeObjectMethod(
                    "getTagManagement.(Lcom/torvarel/core/Dispatchers;)Lcom/torvarel/core/DispatcherFactory;",
                    args);
                // TransferLocalRef lets the wrapper take over the local reference that the call
                // returned.
                return Java.Lang.Object.GetObject<IDispatcherFactory>(
                    result.Handle,
                    JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Keeps obj reachable until the Java call returns, so its handle stays valid
                // during the call.
                GC.KeepAlive(obj);
            }
        }
    }
}
