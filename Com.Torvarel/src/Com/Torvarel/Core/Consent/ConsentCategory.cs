/*
 * Exposes a Java enum of consent categories, and its nested companion object, to C# through JNI.
 * Every member forwards to Java: the static properties read the enum's static fields, while Value,
 * ValueOf, Values and the companion's methods call Java methods named by name-and-signature
 * strings. Each class keeps one static _members table that resolves its Java class and caches
 * field and method ids. Each call hands the local reference it gets back to GetObject, GetString,
 * GetArray or JavaSet with TransferLocalRef, so that wrapper releases it. Java strings and sets
 * built from arguments are deleted in finally blocks.
 */
using Android.Runtime;
using Java.Interop;
using Kotlin.Jvm.Functions;
using Kotlin.Jvm.Internal;

namespace Com.Torvarel.Core.Consent
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.torvarel.core.consent']/class[@name='ConsentCategory']"
    [global::Android.Runtime.Register("com/torvarel/core/consent/ConsentCategory", DoNotGenerateAcw = true)]
    public sealed class ConsentCategory : global::Java.Lang.Enum
    {

        /// <summary>
        /// Each constant property reads the Java static field again on every access; nothing is
        /// cached on the managed side. The lookup key is the field name, a dot, then the field's
        /// JNI type signature, so renaming a Java constant means changing both the Register name
        /// and this key. GetObject turns the handle into a ConsentCategory peer and, under
        /// TransferLocalRef, takes over the local reference so it is not leaked.
        /// </summary>
        [global::Android.Runtime.Register("AFFILIATES")]
        public static global::Com.Torvarel.Core.Consent.ConsentCategory Affiliates
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Consent.ConsentCategory>(_members.StaticFields.GetObjectValue("AFFILIATES.Lcom/torvarel/core/consent/ConsentCategory;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register("ANALYTICS")]
        public static global::Com.Torvarel.Core.Consent.ConsentCategory Analytics
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Consent.ConsentCategory>(_members.StaticFields.GetObjectValue("ANALYTICS.Lcom/torvarel/core/consent/ConsentCategory;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register("BIG_DATA")]
        public static global::Com.Torvarel.Core.Consent.ConsentCategory BigData
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Consent.ConsentCategory>(_members.StaticFields.GetObjectValue("BIG_DATA.Lcom/torvarel/core/consent/ConsentCategory;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register("CDP")]
        public static global::Com.Torvarel.Core.Consent.ConsentCategory Cdp
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Consent.ConsentCategory>(_members.StaticFields.GetObjectValue("CDP.Lcom/torvarel/core/consent/ConsentCategory;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Unlike the enum constants, this field holds the companion object, so its key ends with
        /// the nested class signature ConsentCategory$Companion and the result is wrapped as the
        /// nested Companion type.
        /// </summary>
        [global::Android.Runtime.Register("Companion")]
        public static global::Com.Torvarel.Core.Consent.ConsentCategory.Companion CompanionInstance
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Consent.ConsentCategory.Companion>(_members.StaticFields.GetObjectValue("Companion.Lcom/torvarel/core/consent/ConsentCategory$Companion;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register("COOKIEMATCH")]
        public static global::Com.Torvarel.Core.Consent.ConsentCategory Cookiematch
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Consent.ConsentCategory>(_members.StaticFields.GetObjectValue("COOKIEMATCH.Lcom/torvarel/core/consent/ConsentCategory;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register("CRM")]
        public static global::Com.Torvarel.Core.Consent.ConsentCategory Crm
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Consent.ConsentCategory>(_members.StaticFields.GetObjectValue("CRM.Lcom/torvarel/core/consent/ConsentCategory;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register("DISPLAY_ADS")]
        public static global::Com.Torvarel.Core.Consent.ConsentCategory DisplayAds
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Consent.ConsentCategory>(_members.StaticFields.GetObjectValue("DISPLAY_ADS.Lcom/torvarel/core/consent/ConsentCategory;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register("EMAIL")]
        public static global::Com.Torvarel.Core.Consent.ConsentCategory Email
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Consent.ConsentCategory>(_members.StaticFields.GetObjectValue("EMAIL.Lcom/torvarel/core/consent/ConsentCategory;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register("ENGAGEMENT")]
        public static global::Com.Torvarel.Core.Consent.ConsentCategory Engagement
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Consent.ConsentCategory>(_members.StaticFields.GetObjectValue("ENGAGEMENT.Lcom/torvarel/core/consent/ConsentCategory;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register("MISC")]
        public static global::Com.Torvarel.Core.Consent.ConsentCategory Misc
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Consent.ConsentCategory>(_members.StaticFields.GetObjectValue("MISC.Lcom/torvarel/core/consent/ConsentCategory;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register("MOBILE")]
        public static global::Com.Torvarel.Core.Consent.ConsentCategory Mobile
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Consent.ConsentCategory>(_members.StaticFields.GetObjectValue("MOBILE.Lcom/torvarel/core/consent/ConsentCategory;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register("MONITORING")]
        public static global::Com.Torvarel.Core.Consent.ConsentCategory Monitoring
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Consent.ConsentCategory>(_members.StaticFields.GetObjectValue("MONITORING.Lcom/torvarel/core/consent/ConsentCategory;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register("PERSONALIZATION")]
        public static global::Com.Torvarel.Core.Consent.ConsentCategory Personalization
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Consent.ConsentCategory>(_members.StaticFields.GetObjectValue("PERSONALIZATION.Lcom/torvarel/core/consent/ConsentCategory;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register("SEARCH")]
        public static global::Com.Torvarel.Core.Consent.ConsentCategory Search
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Consent.ConsentCategory>(_members.StaticFields.GetObjectValue("SEARCH.Lcom/torvarel/core/consent/ConsentCategory;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register("SOCIAL")]
        public static global::Com.Torvarel.Core.Consent.ConsentCategory Social
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Consent.ConsentCategory>(_members.StaticFields.GetObjectValue("SOCIAL.Lcom/torvarel/core/consent/ConsentCategory;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }
        /// <summary>
        /// Hides the base member of the same name with this class's own JNI class handle, taken
        /// from _members; the peer type owns that reference, so callers must not delete it.
        /// </summary>
        internal static new nint class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Returns the same static table the members here use, so any JNI lookup made through the
        /// base class shares one id cache with this class.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Trimming doesn't affect types generated by the generator.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("AOT", "IL3050:RequiresDynamicCode", Justification = "AOT doesn't affect types generated by the generator.")]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
        /// managed type this wrapper stands for; the base compares them with an instance's runtime
        /// type to choose direct or virtual dispatch, and because the class is sealed every
        /// instance matches.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Trimming doesn't affect types generated by the generator.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("AOT", "IL3050:RequiresDynamicCode", Justification = "AOT doesn't affect types generated by the generator.")]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override nint ThresholdClass
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("AOT", "IL3050:RequiresDynamicCode", Justification = "AOT doesn't affect types generated by the generator.")]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType
        {
            get
            {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Used by the runtime to wrap an existing Java reference; transfer decides whether this
        /// wrapper takes ownership of javaReference. It is internal, so managed code cannot create
        /// new constants and only gets the ones Java holds.
        /// </summary>
        internal ConsentCategory(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public unsafe string Value
        {
            // Calls getValue nonvirtually, so the Java method on this exact class runs even if
            // Java dispatch would pick another.
            [global::Android.Runtime.Register("getValue", "()Ljava/lang/String;", "")]
            get
            {
                // GetString converts the returned java.lang.String to a managed string and frees
                // its local reference.
                return JNIEnv.GetString(_members.InstanceMethods.InvokeNonvirtualObjectMethod("getValue.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Resolves a constant from its Java name through the enum's static valueOf. Under standard
        /// Java enum rules, a name matching no constant makes Java throw, and that exception
        /// surfaces here.
        /// </summary>
        [global::Android.Runtime.Register("valueOf", "(Ljava/lang/String;)Lcom/torvarel/core/consent/ConsentCategory;", "")]
        public static unsafe global::Com.Torvarel.Core.Consent.ConsentCategory ValueOf(string value)
        {
            // Creates a local reference to a new Java string; it must outlive the call below and
            // is deleted in finally.
            var native_value = JNIEnv.NewString(value);
            try
            {
                // One argument slot is enough for valueOf(String); stackalloc keeps it on the
                // stack for the duration of the unsafe call.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue(native_value);
                // Static method call keyed by name plus JNI signature; the signature must match
                // the Java declaration exactly or the method id lookup fails.
                var __rm = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lcom/torvarel/core/consent/ConsentCategory;", __args);
                return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Consent.ConsentCategory>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Runs whether the call returned or threw, so the string reference from NewString
                // is released on both paths.
                JNIEnv.DeleteLocalRef(native_value);
            }
        }

        /// <summary>
        /// Returns every constant from Java's values(), in the order Java declares them; that order
        /// need not match the alphabetical order of the properties above.
        /// </summary>
        [global::Android.Runtime.Register("values", "()[Lcom/torvarel/core/consent/ConsentCategory;", "")]
        public static unsafe global::Com.Torvarel.Core.Consent.ConsentCategory[] Values()
        {
            const string __id = "values.()[Lcom/torvarel/core/consent/ConsentCategory;";
            try
            {
                var __rm = _members.StaticMethods.InvokeObjectMethod(__id, null);
                // GetArray builds a managed ConsentCategory[] from the returned Java array,
                // wrapping each element, and releases the array's local reference.
                return (global::Com.Torvarel.Core.Consent.ConsentCategory[]) JNIEnv.GetArray(__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof(global::Com.Torvarel.Core.Consent.ConsentCategory));
            }
            finally
            {
            }
        }

        /// <summary>
        /// Shared per-class JNI lookup table. Every field and method call in ConsentCategory goes
        /// through it, and it resolves the Java class by this name, so the name must match the Java
        /// class exactly.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/torvarel/core/consent/ConsentCategory", typeof(ConsentCategory));
        /// <summary>
        /// Wrapper for the Kotlin companion object nested in the enum; its methods are instance
        /// calls on the single object read through CompanionInstance.
        /// </summary>
        [global::Android.Runtime.Register("com/torvarel/core/consent/ConsentCategory$Companion", DoNotGenerateAcw = true)]
        public sealed class Companion : global::Java.Lang.Object
        {
            /// <summary>
            /// Same role as the outer class_ref, but resolved through the companion's own _members,
            /// so it names the $Companion class and not the enum.
            /// </summary>
            internal static new nint class_ref
            {
                get
                {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Trimming doesn't affect types generated by the generator.")]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("AOT", "IL3050:RequiresDynamicCode", Justification = "AOT doesn't affect types generated by the generator.")]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override global::Java.Interop.JniPeerMembers JniPeerMembers
            {
                get
                {
                    return _members;
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Trimming doesn't affect types generated by the generator.")]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("AOT", "IL3050:RequiresDynamicCode", Justification = "AOT doesn't affect types generated by the generator.")]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            protected override nint ThresholdClass
            {
                get
                {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("AOT", "IL3050:RequiresDynamicCode", Justification = "AOT doesn't affect types generated by the generator.")]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            protected override global::System.Type ThresholdType
            {
                get
                {
                    return _members.ManagedPeerType;
                }
            }

            /// <summary>
            /// Wraps an existing companion reference, for example the one returned by
            /// CompanionInstance, without creating a Java object.
            /// </summary>
            internal Companion(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

            /// <summary>
            /// Creates a new Java companion object. The base is given IntPtr.Zero with
            /// DoNotTransfer, so no handle exists yet and the body must create one.
            /// </summary>
            [global::Android.Runtime.Register(".ctor", "(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", "")]
            public unsafe Companion(global::Kotlin.Jvm.Internal.DefaultConstructorMarker? _constructor_marker) : base(global::System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // A non-zero Handle means a Java object is already bound to this wrapper, and
                // creating a second one would replace it, so construction stops here.
                if (Handle != global::System.IntPtr.Zero)
                    return;

                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    // A null marker is passed to Java as a null reference; otherwise the marker's
                    // own handle is used.
                    __args[0] = new JniArgumentValue((_constructor_marker == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) _constructor_marker).Handle);
                    // StartCreateInstance allocates the Java object for the runtime type
                    // GetType(), which for this sealed class is always Companion.
                    var __r = _members.InstanceMethods.StartCreateInstance("(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", GetType(), __args);
                    // The handle must be bound to this wrapper before FinishCreateInstance runs
                    // the Java constructor, so calls made during construction already find the
                    // managed peer.
                    SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                    _members.InstanceMethods.FinishCreateInstance("(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", this, __args);
                }
                finally
                {
                    // Keeps the marker's wrapper reachable until the Java constructor has used its
                    // handle; otherwise the GC could finalize it mid-call.
                    global::System.GC.KeepAlive(_constructor_marker);
                }
            }

            /// <summary>
            /// Returns the companion's ALL set as a managed collection.
            /// </summary>
            public unsafe global::System.Collections.Generic.ICollection<global::Com.Torvarel.Core.Consent.ConsentCategory> ALL
            {
                [global::Android.Runtime.Register("getALL", "()Ljava/util/Set;", "")]
                get
                {
                    // JavaSet.FromJniHandle wraps the returned java.util.Set as an ICollection and
                    // takes over its local reference.
                    return global::Android.Runtime.JavaSet<global::Com.Torvarel.Core.Consent.ConsentCategory>.FromJniHandle(_members.InstanceMethods.InvokeNonvirtualObjectMethod("getALL.()Ljava/util/Set;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Passes a set of category strings to the companion and returns the ConsentCategory
            /// set it produces.
            /// </summary>
            [global::Android.Runtime.Register("consentCategories", "(Ljava/util/Set;)Ljava/util/Set;", "")]
            public unsafe global::System.Collections.Generic.ICollection<global::Com.Torvarel.Core.Consent.ConsentCategory> ConsentCategories(global::System.Collections.Generic.ICollection<string> categories)
            {
                // Builds a Java Set from the managed collection as a local reference, which must
                // stay valid until the call below ends.
                var native_categories = JavaSet<string>.ToLocalJniHandle(categories);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue(native_categories);
                    // Invoked nonvirtually on this companion, with the converted set as its only
                    // argument.
                    var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod("consentCategories.(Ljava/util/Set;)Ljava/util/Set;", this, __args);
                    return global::Android.Runtime.JavaSet<global::Com.Torvarel.Core.Consent.ConsentCategory>.FromJniHandle(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    // Frees the temporary Java set on success and on failure alike.
                    JNIEnv.DeleteLocalRef(native_categories);
                    // Keeps the managed collection reachable until the call has finished with the
                    // Java set built from it.
                    global::System.GC.KeepAlive(categories);
                }
            }

            /// <summary>
            /// Resolves a single category from a string through the companion, following the same
            /// string, call and release pattern as ValueOf but as an instance call.
            /// </summary>
            [global::Android.Runtime.Register("consentCategory", "(Ljava/lang/String;)Lcom/torvarel/core/consent/ConsentCategory;", "")]
            public unsafe global::Com.Torvarel.Core.Consent.ConsentCategory ConsentCategory(string category)
            {
                // Local Java string for the argument; it is released in finally below even if the
                // Java call throws.
                var native_category = JNIEnv.NewString(category);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue(native_category);
                    var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod("consentCategory.(Ljava/lang/String;)Lcom/torvarel/core/consent/ConsentCategory;", this, __args);
                    return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Consent.ConsentCategory>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    // Deleting here, rather than after the return statement, also covers the path
                    // where the Java method throws.
                    JNIEnv.DeleteLocalRef(native_category);
                }
            }

            /// <summary>
            /// The companion's own table, separate from the enum's; its ids are looked up in the
            /// $Companion class, so calling enum members through it would fail.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers("com/torvarel/core/consent/ConsentCategory$Companion", typeof(Companion));
        }

    }
}
