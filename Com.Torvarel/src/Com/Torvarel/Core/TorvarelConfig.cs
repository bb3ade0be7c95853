/*
 * Wraps a Java TorvarelConfig object through JNI so managed code can create one and read or change
 * its settings. Each of the five public constructors turns its arguments into JNI values, creates
 * the Java instance through the shared _members table, binds this wrapper's handle to it and then
 * frees the temporary references. Each property accessor forwards to one Java getter or setter,
 * named by its exact JNI name and signature. Results come back as .NET strings, wrapper objects,
 * bools, or JavaSet, JavaList and JavaDictionary views of the Java collections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using Android.Runtime;
using Com.Torvarel.Core.Messaging;
using Java.Interop;
using Java.IO;
using Com.Torvarel.Core.Settings;
using Com.Torvarel.Core.Events;
using Com.Torvarel.Core.Validation;

namespace Com.Torvarel.Core {

    // Metadata.xml XPath class reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']"
    [global::Android.Runtime.Register ("com/torvarel/core/TorvarelConfig", DoNotGenerateAcw=true)]
    public sealed partial class TorvarelConfig : global::Java.Lang.Object {

        /// <summary>
        /// TorvarelConfig is sealed and registered with DoNotGenerateAcw, so no Java-side subclass
        /// is built and every member calls straight into the Java implementation. class_ref is the
        /// JNI class handle that _members holds for com/torvarel/core/TorvarelConfig.
        /// </summary>
        internal static new IntPtr class_ref {
            // Reads the same peer type that ThresholdClass reads, so class_ref and ThresholdClass
            // always yield the same JNI class handle.
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Gives the runtime the same _members table that the constructors and accessors use. Every
        /// lookup by method name and signature therefore goes through one place. The attributes
        /// only hide the member from the debugger and from editor completion lists.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass {
            // ThresholdClass and ThresholdType both come from _members, so they describe
            // TorvarelConfig itself. Because the class is sealed, no subclass can report a
            // different pair.
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType {
            // ManagedPeerType is the type given where _members is created, typeof(TorvarelConfig).
            // It pairs with the Java class handle from ThresholdClass.
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// The runtime uses this constructor to wrap an existing Java TorvarelConfig, for example
        /// one returned from a Java call. transfer says whether the wrapper takes over the given
        /// reference or takes its own and leaves the caller's untouched.
        /// </summary>
        internal TorvarelConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// Ties the JNI class name com/torvarel/core/TorvarelConfig to this managed type. Every
        /// __id string and every constructor signature in this class is looked up against that Java
        /// class. Each name and signature must therefore match a member the Java class declares
        /// exactly, character for character, or the lookup fails when that member is first used.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvarel/core/TorvarelConfig", typeof (TorvarelConfig));

        /// <summary>
        /// Creates a new Java TorvarelConfig from an application, account name, profile name and
        /// environment. The signature in Register and the two strings passed to StartCreateInstance
        /// and FinishCreateInstance name the same Java constructor. All three must stay identical
        /// if the parameter list changes.
        /// </summary>
        [global::Android.Runtime.Register (".ctor", "(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;Lcom/torvarel/core/Environment;)V", "")]
        public unsafe TorvarelConfig (global::Android.App.Application? application, string? accountName, string? profileName, global::Com.Torvarel.Core.Environment? environment) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // The base call passes IntPtr.Zero, so Handle is normally zero at this point. If a
            // Java object is already attached by the time the body runs, returning here keeps the
            // constructor from creating and binding a second Java instance.
            if (Handle != IntPtr.Zero)
                return;

            // Assigning to Java.Lang.Object only widens the reference. Nothing is converted, and
            // the wrapper's existing handle is what Java receives.
            global::Java.Lang.Object? native_application = application;
            // Each string needs a new Java string. These local references belong to this
            // constructor, and the finally block frees them even if construction throws. The
            // runtime's local reference table therefore does not fill up across repeated calls.
            IntPtr native_accountName = JNIEnv.NewString (accountName);
            IntPtr native_profileName = JNIEnv.NewString (profileName);
            global::Java.Lang.Object? native_environment = environment;
            try {
                // The four JNI arguments live on the stack for this call only. Their order must
                // follow the Java signature: application, account name, profile name, environment.
                JniArgumentValue* __args = stackalloc JniArgumentValue [4];
                // A null application is sent as a null Java reference, IntPtr.Zero. Otherwise the
                // wrapper's raw handle is passed, which is why application is kept alive in the
                // finally block.
                __args [0] = new JniArgumentValue (native_application == null ? IntPtr.Zero : ((global::Java.Lang.Object) native_application).Handle);
                __args [1] = new JniArgumentValue (native_accountName);
                __args [2] = new JniArgumentValue (native_profileName);
                __args [3] = new JniArgumentValue (native_environment == null ? IntPtr.Zero : ((global::Java.Lang.Object) native_environment).Handle);
                // GetType() is always TorvarelConfig here because the class is sealed.
                // StartCreateInstance uses the signature and the arguments to produce the Java
                // object and returns a reference to it.
                var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;Lcom/torvarel/core/Environment;)V", ((object) this).GetType (), __args);
                // TransferLocalRef hands the returned local reference over to this wrapper, so
                // this method must not delete it. The handle is set before FinishCreateInstance
                // because that call receives this and works through the wrapper's handle.
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;Lcom/torvarel/core/Environment;)V", this, __args);
            } finally {
                // KeepAlive keeps the managed wrappers reachable until the Java call has finished
                // with their raw handles. Without it, the collector could finalize application or
                // environment while the constructor was still running. The strings are deleted
                // instead of kept alive because this method created them.
                global::System.GC.KeepAlive (application);
                JNIEnv.DeleteLocalRef (native_accountName);
                JNIEnv.DeleteLocalRef (native_profileName);
                global::System.GC.KeepAlive (environment);
            }
        }

        /// <summary>
        /// Follows the same steps as the four-argument constructor, with dataSourceId added as a
        /// fifth Java String. The argument array grows to five, and the signature gains a trailing
        /// Ljava/lang/String; in all three places it appears.
        /// </summary>
        [global::Android.Runtime.Register (".ctor", "(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;Lcom/torvarel/core/Environment;Ljava/lang/String;)V", "")]
        public unsafe TorvarelConfig (global::Android.App.Application? application, string? accountName, string? profileName, global::Com.Torvarel.Core.Environment? environment, string? dataSourceId) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            global::Java.Lang.Object? native_application = application;
            IntPtr native_accountName = JNIEnv.NewString (accountName);
            IntPtr native_profileName = JNIEnv.NewString (profileName);
            global::Java.Lang.Object? native_environment = environment;
            // dataSourceId is the only new local reference compared with the shorter overload. It
            // is deleted in the finally block along with the other strings.
            IntPtr native_dataSourceId = JNIEnv.NewString (dataSourceId);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [5];
                __args [0] = new JniArgumentValue (native_application == null ? IntPtr.Zero : ((global::Java.Lang.Object) native_application).Handle);
                __args [1] = new JniArgumentValue (native_accountName);
                __args [2] = new JniArgumentValue (native_profileName);
                __args [3] = new JniArgumentValue (native_environment == null ? IntPtr.Zero : ((global::Java.Lang.Object) native_environment).Handle);
                __args [4] = new JniArgumentValue (native_dataSourceId);
                var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;Lcom/torvarel/core/Environment;Ljava/lang/String;)V", ((object) this).GetType (), __args);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;Lcom/torvarel/core/Environment;Ljava/lang/String;)V", this, __args);
            } finally {
                global::System.GC.KeepAlive (application);
                JNIEnv.DeleteLocalRef (native_accountName);
                JNIEnv.DeleteLocalRef (native_profileName);
                global::System.GC.KeepAlive (environment);
                JNIEnv.DeleteLocalRef (native_dataSourceId);
            }
        }

        /// <summary>
        /// Adds the collector factories, which reach Java as a java.util.Set in slot 5. The managed
        /// parameter is an ICollection, but the Java side sees only the converted set.
        /// </summary>
        [global::Android.Runtime.Register (".ctor", "(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;Lcom/torvarel/core/Environment;Ljava/lang/String;Ljava/util/Set;)V", "")]
        public unsafe TorvarelConfig (global::Android.App.Application? application, string? accountName, string? profileName, global::Com.Torvarel.Core.Environment? environment, string? dataSourceId, global::System.Collections.Generic.ICollection<global::Com.Torvarel.Core.ICollectorFactory> collectors) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            global::Java.Lang.Object? native_application = application;
            IntPtr native_accountName = JNIEnv.NewString (accountName);
            IntPtr native_profileName = JNIEnv.NewString (profileName);
            global::Java.Lang.Object? native_environment = environment;
            IntPtr native_dataSourceId = JNIEnv.NewString (dataSourceId);
            // ToLocalJniHandle yields a local reference to a Java Set built from collectors. The
            // finally block deletes that reference and also keeps collectors itself alive until
            // the Java constructor has returned.
            IntPtr native_collectors = global::Android.Runtime.JavaSet<global::Com.Torvarel.Core.ICollectorFactory>.ToLocalJniHandle (collectors);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [6];
                __args [0] = new JniArgumentValue (native_application == null ? IntPtr.Zero : ((global::Java.Lang.Object) native_application).Handle);
                __args [1] = new JniArgumentValue (native_accountName);
                __args [2] = new JniArgumentValue (native_profileName);
                __args [3] = new JniArgumentValue (native_environment == null ? IntPtr.Zero : ((global::Java.Lang.Object) native_environment).Handle);
                __args [4] = new JniArgumentValue (native_dataSourceId);
                __args [5] = new JniArgumentValue (native_collectors);
                var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;Lcom/torvarel/core/Environment;Ljava/lang/String;Ljava/util/Set;)V", ((object) this).GetType (), __args);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;Lcom/torvarel/core/Environment;Ljava/lang/String;Ljava/util/Set;)V", this, __args);
            } finally {
                global::System.GC.KeepAlive (application);
                JNIEnv.DeleteLocalRef (native_accountName);
                JNIEnv.DeleteLocalRef (native_profileName);
                global::System.GC.KeepAlive (environment);
                JNIEnv.DeleteLocalRef (native_dataSourceId);
                JNIEnv.DeleteLocalRef (native_collectors);
                global::System.GC.KeepAlive (collectors);
            }
        }

        /// <summary>
        /// Adds the dispatcher factories as a second java.util.Set in slot 6. Collectors and
        /// dispatchers are converted to separate handles, and each is deleted and kept alive on its
        /// own in the finally block.
        /// </summary>
        [global::Android.Runtime.Register (".ctor", "(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;Lcom/torvarel/core/Environment;Ljava/lang/String;Ljava/util/Set;Ljava/util/Set;)V", "")]
        public unsafe TorvarelConfig (global::Android.App.Application? application, string? accountName, string? profileName, global::Com.Torvarel.Core.Environment? environment, string? dataSourceId, global::System.Collections.Generic.ICollection<global::Com.Torvarel.Core.ICollectorFactory> collectors, global::System.Collections.Generic.ICollection<global::Com.Torvarel.Core.IDispatcherFactory> dispatchers) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            global::Java.Lang.Object? native_application = application;
            IntPtr native_accountName = JNIEnv.NewString (accountName);
            IntPtr native_profileName = JNIEnv.NewString (profileName);
            global::Java.Lang.Object? native_environment = environment;
            IntPtr native_dataSourceId = JNIEnv.NewString (dataSourceId);
            IntPtr native_collectors = global::Android.Runtime.JavaSet<global::Com.Torvarel.Core.ICollectorFactory>.ToLocalJniHandle (collectors);
            IntPtr native_dispatchers = global::Android.Runtime.JavaSet<global::Com.Torvarel.Core.IDispatcherFactory>.ToLocalJniHandle (dispatchers);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [7];
                __args [0] = new JniArgumentValue (native_application == null ? IntPtr.Zero : ((global::Java.Lang.Object) native_application).Handle);
                __args [1] = new JniArgumentValue (native_accountName);
                __args [2] = new JniArgumentValue (native_profileName);
                __args [3] = new JniArgumentValue (native_environment == null ? IntPtr.Zero : ((global::Java.Lang.Object) native_environment).Handle);
                __args [4] = new JniArgumentValue (native_dataSourceId);
                __args [5] = new JniArgumentValue (native_collectors);
                __args [6] = new JniArgumentValue (native_dispatchers);
                var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;Lcom/torvarel/core/Environment;Ljava/lang/String;Ljava/util/Set;Ljava/util/Set;)V", ((object) this).GetType (), __args);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;Lcom/torvarel/core/Environment;Ljava/lang/String;Ljava/util/Set;Ljava/util/Set;)V", this, __args);
            } finally {
                global::System.GC.KeepAlive (application);
                JNIEnv.DeleteLocalRef (native_accountName);
                JNIEnv.DeleteLocalRef (native_profileName);
                global::System.GC.KeepAlive (environment);
                JNIEnv.DeleteLocalRef (native_dataSourceId);
                JNIEnv.DeleteLocalRef (native_collectors);
                global::System.GC.KeepAlive (collectors);
                JNIEnv.DeleteLocalRef (native_dispatchers);
                global::System.GC.KeepAlive (dispatchers);
            }
        }

        /// <summary>
        /// The longest overload: eight arguments, ending with the module factories as a third Set.
        /// Its signature lists three Ljava/util/Set; entries in the same order as the collectors,
        /// dispatchers and modules parameters.
        /// </summary>
        [global::Android.Runtime.Register (".ctor", "(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;Lcom/torvarel/core/Environment;Ljava/lang/String;Ljava/util/Set;Ljava/util/Set;Ljava/util/Set;)V", "")]
        public unsafe TorvarelConfig (global::Android.App.Application? application, string? accountName, string? profileName, global::Com.Torvarel.Core.Environment? environment, string? dataSourceId, global::System.Collections.Generic.ICollection<global::Com.Torvarel.Core.ICollectorFactory> collectors, global::System.Collections.Generic.ICollection<global::Com.Torvarel.Core.IDispatcherFactory> dispatchers, global::System.Collections.Generic.ICollection<global::Com.Torvarel.Core.Modules.IModuleFactory> modules) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            global::Java.Lang.Object? native_application = application;
            IntPtr native_accountName = JNIEnv.NewString (accountName);
            IntPtr native_profileName = JNIEnv.NewString (profileName);
            global::Java.Lang.Object? native_environment = environment;
            IntPtr native_dataSourceId = JNIEnv.NewString (dataSourceId);
            IntPtr native_collectors = global::Android.Runtime.JavaSet<global::Com.Torvarel.Core.ICollectorFactory>.ToLocalJniHandle (collectors);
            IntPtr native_dispatchers = global::Android.Runtime.JavaSet<global::Com.Torvarel.Core.IDispatcherFactory>.ToLocalJniHandle (dispatchers);
            IntPtr native_modules = global::Android.Runtime.JavaSet<global::Com.Torvarel.Core.Modules.IModuleFactory>.ToLocalJniHandle (modules);
            try {
                // Slots 5, 6 and 7 must hold collectors, dispatchers and modules in that order.
                // All three are plain java.util.Set at the JNI level, so swapping them would go
                // unnoticed when the call is made.
                JniArgumentValue* __args = stackalloc JniArgumentValue [8];
                __args [0] = new JniArgumentValue (native_application == null ? IntPtr.Zero : ((global::Java.Lang.Object) native_application).Handle);
                __args [1] = new JniArgumentValue (native_accountName);
                __args [2] = new JniArgumentValue (native_profileName);
                __args [3] = new JniArgumentValue (native_environment == null ? IntPtr.Zero : ((global::Java.Lang.Object) native_environment).Handle);
                __args [4] = new JniArgumentValue (native_dataSourceId);
                __args [5] = new JniArgumentValue (native_collectors);
                __args [6] = new JniArgumentValue (native_dispatchers);
                __args [7] = new JniArgumentValue (native_modules);
                var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;Lcom/torvarel/core/Environment;Ljava/lang/String;Ljava/util/Set;Ljava/util/Set;Ljava/util/Set;)V", ((object) this).GetType (), __args);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;Lcom/torvarel/core/Environment;Ljava/lang/String;Ljava/util/Set;Ljava/util/Set;Ljava/util/Set;)V", this, __args);
            } finally {
                global::System.GC.KeepAlive (application);
                JNIEnv.DeleteLocalRef (native_accountName);
                JNIEnv.DeleteLocalRef (native_profileName);
                global::System.GC.KeepAlive (environment);
                JNIEnv.DeleteLocalRef (native_dataSourceId);
                JNIEnv.DeleteLocalRef (native_collectors);
                global::System.GC.KeepAlive (collectors);
                JNIEnv.DeleteLocalRef (native_dispatchers);
                global::System.GC.KeepAlive (dispatchers);
                JNIEnv.DeleteLocalRef (native_modules);
                global::System.GC.KeepAlive (modules);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='getAccountName' and count(parameter)=0]"
        public unsafe string? AccountName {
            // InvokeNonvirtualObjectMethod calls TorvarelConfig's own getAccountName without
            // virtual dispatch. This fits a sealed class that has no Java subclass to override it.
            // There is no setter, so the account name is set only through a constructor.
            [Register ("getAccountName", "()Ljava/lang/String;", "")]
            get {
                const string __id = "getAccountName.()Ljava/lang/String;";
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
                // GetString reads the returned Java string into a .NET string. With
                // TransferLocalRef it also releases the local reference, so repeated reads do not
                // add references.
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='getApplication' and count(parameter)=0]"
        public unsafe global::Android.App.Application? Application {
            [Register ("getApplication", "()Landroid/app/Application;", "")]
            get {
                const string __id = "getApplication.()Landroid/app/Application;";
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
                // GetObject wraps the returned Java Application. If that object already has a
                // managed peer, GetObject can return the existing peer rather than a new wrapper.
                return global::Java.Lang.Object.GetObject<global::Android.App.Application> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='getCollectors' and count(parameter)=0]"
        public unsafe global::System.Collections.Generic.ICollection<global::Com.Torvarel.Core.ICollectorFactory> Collectors {
            [Register ("getCollectors", "()Ljava/util/Set;", "")]
            get {
                const string __id = "getCollectors.()Ljava/util/Set;";
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
                // Each read calls getCollectors again and wraps the returned java.util.Set as a
                // JavaSet instead of copying it into a managed collection. There is no setter;
                // collector factories arrive only through the constructors that take them.
                return global::Android.Runtime.JavaSet<global::Com.Torvarel.Core.ICollectorFactory>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='getDataSourceId' and count(parameter)=0]"
        // Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='setDataSourceId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        public unsafe string? DataSourceId {
            // Unlike AccountName and ProfileName, the data source id can be changed after
            // construction through setDataSourceId. It can also be left out by using the
            // four-argument constructor.
            [Register ("getDataSourceId", "()Ljava/lang/String;", "")]
            get {
                const string __id = "getDataSourceId.()Ljava/lang/String;";
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [Register ("setDataSourceId", "(Ljava/lang/String;)V", "")]
            set {
                const string __id = "setDataSourceId.(Ljava/lang/String;)V";
                // The setter creates a Java string for value, passes it as the only argument, and
                // deletes that local reference in the finally block once setDataSourceId returns
                // or throws.
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_value);
                    _members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='getDeepLinkTrackingEnabled' and count(parameter)=0]"
        // Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='setDeepLinkTrackingEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
        public unsafe bool DeepLinkTrackingEnabled {
            [Register ("getDeepLinkTrackingEnabled", "()Z", "")]
            get {
                const string __id = "getDeepLinkTrackingEnabled.()Z";
                // A boolean result comes back from JNI as a plain bool. No reference is created,
                // so nothing needs freeing.
                var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
                return __rm;
            }
            [Register ("setDeepLinkTrackingEnabled", "(Z)V", "")]
            set {
                const string __id = "setDeepLinkTrackingEnabled.(Z)V";
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // The bool is stored directly in the JniArgumentValue. With no local reference to
                // release, this setter needs no try/finally, unlike the string and object setters.
                __args [0] = new JniArgumentValue (value);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='getDispatchers' and count(parameter)=0]"
        public unsafe global::System.Collections.Generic.ICollection<global::Com.Torvarel.Core.IDispatcherFactory> Dispatchers {
            [Register ("getDispatchers", "()Ljava/util/Set;", "")]
            get {
                const string __id = "getDispatchers.()Ljava/util/Set;";
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
                // Calls getDispatchers on every read and wraps the returned java.util.Set as a
                // JavaSet, just as Collectors does. There is no setter.
                return global::Android.Runtime.JavaSet<global::Com.Torvarel.Core.IDispatcherFactory>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='getEnvironment' and count(parameter)=0]"
        public unsafe global::Com.Torvarel.Core.Environment? Environment {
            [Register ("getEnvironment", "()Lcom/torvarel/core/Environment;", "")]
            get {
                const string __id = "getEnvironment.()Lcom/torvarel/core/Environment;";
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
                // Wraps whatever Environment object getEnvironment returns, through GetObject.
                // There is no setter, so the environment is fixed at construction as far as this
                // class exposes it.
                return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Environment> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='getEvents' and count(parameter)=0]"
        public unsafe global::System.Collections.Generic.IList<global::Com.Torvarel.Core.Messaging.IListener>? Events {
            [Register ("getEvents", "()Ljava/util/List;", "")]
            get {
                const string __id = "getEvents.()Ljava/util/List;";
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
                // getEvents returns a java.util.List, wrapped as a JavaList of IListener. Order
                // and duplicate entries are therefore kept, unlike the Set-based collector,
                // dispatcher, module and validator properties.
                return global::Android.Runtime.JavaList<global::Com.Torvarel.Core.Messaging.IListener>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='getExistingVisitorId' and count(parameter)=0]"
        // Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='setExistingVisitorId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        public unsafe string? ExistingVisitorId {
            [Register ("getExistingVisitorId", "()Ljava/lang/String;", "")]
            get {
                const string __id = "getExistingVisitorId.()Ljava/lang/String;";
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [Register ("setExistingVisitorId", "(Ljava/lang/String;)V", "")]
            set {
                const string __id = "setExistingVisitorId.(Ljava/lang/String;)V";
                // Same steps as the DataSourceId setter: a new Java string is passed to
                // setExistingVisitorId and deleted in the finally block.
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_value);
                    _members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='getLogLevel' and count(parameter)=0]"
        // Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='setLogLevel' and count(parameter)=1 and parameter[1][@type='com.torvarel.core.LogLevel']]"
        public unsafe global::Com.Torvarel.Core.LogLevel LogLevel {
            [Register ("getLogLevel", "()Lcom/torvarel/core/LogLevel;", "")]
            get {
                const string __id = "getLogLevel.()Lcom/torvarel/core/LogLevel;";
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
                // LogLevel is a Java object, not a C# enum. The getter therefore wraps the
                // returned reference through GetObject instead of reading an integer.
                return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.LogLevel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [Register ("setLogLevel", "(Lcom/torvarel/core/LogLevel;)V", "")]
            set {
                const string __id = "setLogLevel.(Lcom/torvarel/core/LogLevel;)V";
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    // A null value is sent as a null Java reference. Otherwise the wrapper's
                    // handle is passed raw, and the KeepAlive in finally keeps value from being
                    // collected before setLogLevel returns.
                    __args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
                    _members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
                } finally {
                    global::System.GC.KeepAlive (value);
                }
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='getModules' and count(parameter)=0]"
        public unsafe global::System.Collections.Generic.ICollection<global::Com.Torvarel.Core.Modules.IModuleFactory> Modules {
            [Register ("getModules", "()Ljava/util/Set;", "")]
            get {
                const string __id = "getModules.()Ljava/util/Set;";
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
                // Reads getModules on each access and wraps the Java set of module factories as a
                // JavaSet. Modules are supplied only through the eight-argument constructor.
                return global::Android.Runtime.JavaSet<global::Com.Torvarel.Core.Modules.IModuleFactory>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='getOptions' and count(parameter)=0]"
        public unsafe global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> Options {
            [Register ("getOptions", "()Ljava/util/Map;", "")]
            get {
                const string __id = "getOptions.()Ljava/util/Map;";
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
                // getOptions returns a java.util.Map, wrapped as a JavaDictionary with string keys
                // and Java.Lang.Object values. Callers must convert each value to the type they
                // expect themselves.
                return global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='getOverrideDefaultLibrarySettings' and count(parameter)=0]"
        // Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='setOverrideDefaultLibrarySettings' and count(parameter)=1 and parameter[1][@type='com.torvarel.core.settings.LibrarySettings']]"
        public unsafe global::Com.Torvarel.Core.Settings.LibrarySettings? OverrideDefaultLibrarySettings {
            [Register ("getOverrideDefaultLibrarySettings", "()Lcom/torvarel/core/settings/LibrarySettings;", "")]
            get {
                const string __id = "getOverrideDefaultLibrarySettings.()Lcom/torvarel/core/settings/LibrarySettings;";
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
                // Same pattern as LogLevel: the Java LibrarySettings object is wrapped through
                // GetObject, and a null result stays null.
                return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Settings.LibrarySettings> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [Register ("setOverrideDefaultLibrarySettings", "(Lcom/torvarel/core/settings/LibrarySettings;)V", "")]
            set {
                const string __id = "setOverrideDefaultLibrarySettings.(Lcom/torvarel/core/settings/LibrarySettings;)V";
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    // Null becomes IntPtr.Zero, and the wrapper is kept alive in finally until
                    // setOverrideDefaultLibrarySettings has used its raw handle.
                    __args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
                    _members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
                } finally {
                    global::System.GC.KeepAlive (value);
                }
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='getOverrideLibrarySettingsUrl' and count(parameter)=0]"
        // Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='setOverrideLibrarySettingsUrl' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        public unsafe string? OverrideLibrarySettingsUrl {
            [Register ("getOverrideLibrarySettingsUrl", "()Ljava/lang/String;", "")]
            get {
                const string __id = "getOverrideLibrarySettingsUrl.()Ljava/lang/String;";
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [Register ("setOverrideLibrarySettingsUrl", "(Ljava/lang/String;)V", "")]
            set {
                const string __id = "setOverrideLibrarySettingsUrl.(Ljava/lang/String;)V";
                // The URL is passed to Java as an ordinary string. Nothing here checks its format,
                // and the local reference is deleted in the finally block.
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_value);
                    _members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='getProfileName' and count(parameter)=0]"
        public unsafe string? ProfileName {
            [Register ("getProfileName", "()Ljava/lang/String;", "")]
            get {
                const string __id = "getProfileName.()Ljava/lang/String;";
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
                // Returns the profile name through getProfileName. There is no setter, so like
                // AccountName it comes only from a constructor.
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='getQrTraceEnabled' and count(parameter)=0]"
        // Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='setQrTraceEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
        public unsafe bool QrTraceEnabled {
            [Register ("getQrTraceEnabled", "()Z", "")]
            get {
                const string __id = "getQrTraceEnabled.()Z";
                // Read with the same bool round trip as DeepLinkTrackingEnabled. The setter below
                // likewise passes the bool by value with nothing to free.
                var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
                return __rm;
            }
            [Register ("setQrTraceEnabled", "(Z)V", "")]
            set {
                const string __id = "setQrTraceEnabled.(Z)V";
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (value);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='getTorvarelDirectory' and count(parameter)=0]"
        public unsafe global::Java.IO.File TorvarelDirectory {
            [Register ("getTorvarelDirectory", "()Ljava/io/File;", "")]
            get {
                const string __id = "getTorvarelDirectory.()Ljava/io/File;";
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
                // The ! only tells nullable analysis that the wrapped java.io.File is non-null. It
                // adds no check at runtime.
                return global::Java.Lang.Object.GetObject<global::Java.IO.File> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='getTimedEventTriggers' and count(parameter)=0]"
        // Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='setTimedEventTriggers' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
        public unsafe global::System.Collections.Generic.IList<global::Com.Torvarel.Core.Events.IEventTrigger>? TimedEventTriggers {
            [Register ("getTimedEventTriggers", "()Ljava/util/List;", "")]
            get {
                const string __id = "getTimedEventTriggers.()Ljava/util/List;";
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
                // Each read calls getTimedEventTriggers and wraps the returned java.util.List as a
                // JavaList of IEventTrigger.
                return global::Android.Runtime.JavaList<global::Com.Torvarel.Core.Events.IEventTrigger>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [Register ("setTimedEventTriggers", "(Ljava/util/List;)V", "")]
            set {
                const string __id = "setTimedEventTriggers.(Ljava/util/List;)V";
                // The Java signature takes a java.util.List, so the managed list is turned into a
                // List local reference before the call. That reference is freed in the finally
                // block.
                IntPtr native_value = global::Android.Runtime.JavaList<global::Com.Torvarel.Core.Events.IEventTrigger>.ToLocalJniHandle (value);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_value);
                    _members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                    // value is kept alive after the local reference is deleted, so any handle
                    // taken from it stays valid for the whole setTimedEventTriggers call.
                    global::System.GC.KeepAlive (value);
                }
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='getUseRemoteLibrarySettings' and count(parameter)=0]"
        // Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='setUseRemoteLibrarySettings' and count(parameter)=1 and parameter[1][@type='boolean']]"
        public unsafe bool UseRemoteLibrarySettings {
            [Register ("getUseRemoteLibrarySettings", "()Z", "")]
            get {
                const string __id = "getUseRemoteLibrarySettings.()Z";
                // Read and written with the same bool round trip as the other flags. No reference
                // is created, so neither accessor needs cleanup.
                var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
                return __rm;
            }
            [Register ("setUseRemoteLibrarySettings", "(Z)V", "")]
            set {
                const string __id = "setUseRemoteLibrarySettings.(Z)V";
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (value);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='getValidators' and count(parameter)=0]"
        public unsafe global::System.Collections.Generic.ICollection<global::Com.Torvarel.Core.Validation.IDispatchValidator> Validators {
            [Register ("getValidators", "()Ljava/util/Set;", "")]
            get {
                const string __id = "getValidators.()Ljava/util/Set;";
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
                // Each read calls getValidators and wraps the returned Java set of
                // IDispatchValidator as a JavaSet. There is no setter and no constructor parameter
                // in this class for validators.
                return global::Android.Runtime.JavaSet<global::Com.Torvarel.Core.Validation.IDispatchValidator>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='getVisitorIdentityKey' and count(parameter)=0]"
        // Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='setVisitorIdentityKey' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        public unsafe string? VisitorIdentityKey {
            [Register ("getVisitorIdentityKey", "()Ljava/lang/String;", "")]
            get {
                const string __id = "getVisitorIdentityKey.()Ljava/lang/String;";
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [Register ("setVisitorIdentityKey", "(Ljava/lang/String;)V", "")]
            set {
                const string __id = "setVisitorIdentityKey.(Ljava/lang/String;)V";
                // Same string handling as the other string setters: a new Java string is passed to
                // setVisitorIdentityKey and its local reference is deleted in finally.
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_value);
                    _members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }
    }
}
