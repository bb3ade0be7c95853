/*
 * Binds two static Java factory methods through JNI and returns their results as IActivityManager
 * wrappers. Each GetInstance overload packs its arguments into a stack-allocated JNI argument
 * array and calls the static Java method through the shared peer-member table. Both overloads pass
 * a null application as a zero handle and keep the application alive until the call returns.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core
{
    [Register("mono/internal/com/torvarel/core/ActivityManager", DoNotGenerateAcw = true)]
    [System.Obsolete("Use the 'Com.Torvarel.Core.IActivityManager' type. This class will be removed in a future release.")]
    public abstract class ActivityManager : global::Java.Lang.Object
    {
        /// <summary>
        /// Peer-member table for the Java class named here; both GetInstance overloads invoke their
        /// static methods through it.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/torvarel/core/ActivityManager", typeof(ActivityManager));

        /// <summary>
        /// An internal constructor stops code outside this assembly from deriving from the class.
        /// </summary>
        internal ActivityManager()
        {
        }

        [System.Obsolete("Use 'Com.Torvarel.Core.IActivityManager.GetInstance'. This class will be removed in a future release.")]
        [Register("getInstance", "(Landroid/app/Application;)Lcom/torvarel/core/ActivityManager;", "")]
        public static unsafe global::Com.Torvarel.Core.IActivityManager? GetInstance(global::Android.App.Application? application)
        {
            // Lookup key: the Java method name, a dot, then its JNI signature, which matches the
            // Register attribute above.
            const string methodId = "getInstance.(Landroid/app/Application;)Lcom/torvarel/core/ActivityManager;";
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // A null application becomes IntPtr.Zero, which reaches Java as a null reference.
                args[0] = new JniArgumentValue(application == null ? IntPtr.Zero : application.Handle);
                JniObjectReference result = _members.StaticMethods.InvokeObjectMethod(methodId, args);
                // TransferLocalRef gives ownership of the returned local reference to the wrapper
                // lookup, so this method does not release it.
                return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.IActivityManager>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Keeps the managed application reachable until the Java call has finished, so its
                // handle stays valid during the call.
                GC.KeepAlive(application);
            }
        }

        [System.Obsolete("Use 'Com.Torvarel.Core.IActivityManager.GetInstance'. This class will be removed in a future release.")]
        [Register("getInstance", "(Landroid/app/Application;J)Lcom/torvarel/core/ActivityManager;", "")]
        public static unsafe global::Com.Torvarel.Core.IActivityManager? GetInstance(global::Android.App.Application? application, long activityBufferInSeconds)
        {
            const string methodId = "getInstance.(Landroid/app/Application;J)Lcom/torvarel/core/ActivityManager;";
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(application == null ? IntPtr.Zero : application.Handle);
                // Passed as the Java long that the J in the signature declares.
                args[1] = new JniArgumentValue(activityBufferInSeconds);
                JniObjectReference result = _members.StaticMethods.InvokeObjectMethod(methodId, args);
                return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.IActivityManager>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                GC.KeepAlive(application);
            }
        }
    }
}
