/*
 * Exposes the static methods of a Java class to C# through JNI and lets Java callback objects and
 * C# callback implementations call each other. Each static wrapper turns strings into Java local
 * references and C# peers into their raw handles, and packs them into a stack array in the order
 * of the Java signature. It then calls the Java method through the shared _members table, keyed by
 * "name.signature", and frees the strings in finally. The two nested invoker classes handle the
 * reverse direction: they wrap a Java callback object, and their n_ methods forward Java calls to
 * a C# implementation of ICYFSDKInitCallback or IChallengeActionCallback.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Lorvetec {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']"
	[global::Android.Runtime.Register ("com/lorvetec/botman/CYFMonitor", DoNotGenerateAcw=true)]
	public class CYFMonitor : global::Java.Lang.Object {
	
		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']/field[@name='ERROR']"
		[global::Android.Runtime.Register ("ERROR")]
		public const int Error = (int) 6;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']/field[@name='INFO']"
		[global::Android.Runtime.Register ("INFO")]
		public const int Info = (int) 4;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']/field[@name='NONE']"
		[global::Android.Runtime.Register ("NONE")]
		public const int None = (int) 15;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']/field[@name='WARN']"
		[global::Android.Runtime.Register ("WARN")]
		public const int Warn = (int) 5;

		/// <summary>
		/// Handle of the Java class resolved by _members. The new modifier hides the inherited
		/// member of the same name, and ThresholdClass below returns the same handle.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returns the single static table, so every instance and every static wrapper shares
			// one set of cached class and method lookups.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// Reports the Java class handle to the base Java.Lang.Object. It is the same value as
			// class_ref, so it always points at the class named in _members and never at a
			// subclass.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			// ManagedPeerType is the typeof(CYFMonitor) passed when _members is built.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference instead of creating a new Java object. transfer tells
		/// the base class whether this wrapper takes ownership of javaReference or must leave it to
		/// the caller.
		/// </summary>
		protected CYFMonitor (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{}

		/// <summary>
		/// Binds the JNI class name to typeof(CYFMonitor). Every static call and the constructor
		/// look methods up here by "name.signature" keys. Because the field is static readonly, the
		/// class is resolved once per type and reused.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/botman/CYFMonitor", typeof (CYFMonitor));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']/constructor[@name='CYFMonitor' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe CYFMonitor () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passes IntPtr.Zero, so Handle is nonzero only if it was set before
			// this body runs. In that case a second Java object must not be created.
			if (Handle != IntPtr.Zero)
				return;

			// JNI signature of a constructor that takes no arguments and returns void.
			const string __id = "()V";
			// Passing GetType() rather than typeof(CYFMonitor) means a C# subclass asks for its
			// own Java type. The result is a local reference to an object that is not yet
			// constructed.
			var __o = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			// TransferLocalRef hands the local reference from the previous line to this wrapper.
			// Nothing here may delete it afterwards.
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the Java "()V" constructor on the object. It must come after SetHandle, because
			// it works through this wrapper's handle.
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}


		/// <summary>
		/// Static property with no cache: each read calls the Java getSensorData again and can
		/// return a different string.
		/// </summary>
		public static unsafe string SensorData {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']/method[@name='getSensorData' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getSensorData", "()Ljava/lang/String;", "")]
			get {
				// The key joins the Java method name and its signature. Here that means no
				// arguments and a java.lang.String result.
				const string __id = "getSensorData.()Ljava/lang/String;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// TransferLocalRef lets GetString take over and release the returned local
				// reference once it has been read into a C# string.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']/method[@name='collectTestData' and count(parameter)=0]"
		[global::Android.Runtime.Register ("collectTestData", "()Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<global::Java.Lang.Integer, string> CollectTestData ()
		{
			// The signature declares a java.util.HashMap return, so the lookup only matches a Java
			// method with exactly that return type.
			const string __id = "collectTestData.()Ljava/util/HashMap;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// Wraps the returned map handle as an IDictionary keyed by Java Integer objects, not
			// C# ints. Ownership of the local reference passes to the wrapper.
			return global::Android.Runtime.JavaDictionary<global::Java.Lang.Integer, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']/method[@name='configureChallengeAction' and count(parameter)=2 and parameter[1][@type='android.app.Application'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("configureChallengeAction", "(Landroid/app/Application;Ljava/lang/String;)V", "")]
		public static unsafe void ConfigureChallengeAction (global::Android.App.Application? app, string? baseUrl)
		{
			// The Java string is created before try so that the finally block can always delete
			// it, including when the Java call throws.
			IntPtr native_baseUrl = global::Android.Runtime.JNIEnv.NewString (baseUrl);
			try {
				const string __id = "configureChallengeAction.(Landroid/app/Application;Ljava/lang/String;)V";
				// Two argument slots on the stack, in signature order: the Application first, the
				// String second. Swapping them would pass the wrong JNI types.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null app becomes IntPtr.Zero, which Java receives as null. Otherwise the
				// peer's raw handle is taken through the Java.Lang.Object cast.
				__args [0] = new JniArgumentValue ((app == null) ? IntPtr.Zero : ((global::Java.Lang.Object) app).Handle);
				__args [1] = new JniArgumentValue (native_baseUrl);
				// Resolves the static Java method by __id through _members and calls it, then
				// returns nothing.
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// Releases the local string reference whether the call succeeded or threw, so
				// repeated calls do not fill the JNI local reference table.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_baseUrl);
				// Only app's raw handle was passed, so this keeps the C# peer reachable until the
				// Java call has returned. Otherwise it could be collected and its Java reference
				// released mid-call.
				GC.KeepAlive (app);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']/method[@name='enableBackground' and count(parameter)=0]"
		[global::Android.Runtime.Register ("enableBackground", "()V", "")]
		public static unsafe void EnableBackground ()
		{
			// Static call with no arguments and no references to free, so no try/finally is
			// needed.
			const string __id = "enableBackground.()V";
			_members.StaticMethods.InvokeVoidMethod (__id, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']/method[@name='initialize' and count(parameter)=1 and parameter[1][@type='android.app.Application']]"
		[global::Android.Runtime.Register ("initialize", "(Landroid/app/Application;)V", "")]
		[global::System.Obsolete (@"deprecated")]
		public static unsafe void Initialize (global::Android.App.Application? app)
		{
			// The one-argument overload differs from the next by signature only. Both carry
			// Obsolete, so callers get a warning when they use either.
			const string __id = "initialize.(Landroid/app/Application;)V";
			try {
				// A single slot holds the Application handle, or Java null when app is null.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((app == null) ? IntPtr.Zero : ((global::Java.Lang.Object) app).Handle);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// Keeps app alive until the call returns. No string is created, so this is the
				// only cleanup.
				GC.KeepAlive (app);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']/method[@name='initialize' and count(parameter)=2 and parameter[1][@type='android.app.Application'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("initialize", "(Landroid/app/Application;Ljava/lang/String;)V", "")]
		[global::System.Obsolete (@"deprecated")]
		public static unsafe void Initialize (global::Android.App.Application? app, string? baseUrl)
		{
			// Same argument handling as ConfigureChallengeAction; only the Java method name in
			// __id differs.
			IntPtr native_baseUrl = global::Android.Runtime.JNIEnv.NewString (baseUrl);
			try {
				// Resolves the two-parameter initialize overload, which is distinct from the
				// one-parameter key above.
				const string __id = "initialize.(Landroid/app/Application;Ljava/lang/String;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((app == null) ? IntPtr.Zero : ((global::Java.Lang.Object) app).Handle);
				__args [1] = new JniArgumentValue (native_baseUrl);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_baseUrl);
				// Keeps app reachable until the Java call returns, as in the other wrappers.
				GC.KeepAlive (app);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']/method[@name='initializeSDK' and count(parameter)=2 and parameter[1][@type='android.app.Application'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("initializeSDK", "(Landroid/app/Application;Ljava/lang/String;)V", "")]
		public static unsafe void InitializeSDK (global::Android.App.Application? app, string? baseUrl)
		{
			// Marshals like Initialize(app, baseUrl) but targets the Java method initializeSDK.
			// This one is not marked Obsolete.
			IntPtr native_baseUrl = global::Android.Runtime.JNIEnv.NewString (baseUrl);
			try {
				// The key must match the Java name exactly; initializeSDK and initializeSDKWithPow
				// resolve to different methods despite identical signatures.
				const string __id = "initializeSDK.(Landroid/app/Application;Ljava/lang/String;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((app == null) ? IntPtr.Zero : ((global::Java.Lang.Object) app).Handle);
				__args [1] = new JniArgumentValue (native_baseUrl);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_baseUrl);
				GC.KeepAlive (app);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']/method[@name='initializeSDKWithPow' and count(parameter)=2 and parameter[1][@type='android.app.Application'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("initializeSDKWithPow", "(Landroid/app/Application;Ljava/lang/String;)V", "")]
		public static unsafe void InitializeSDKWithPow (global::Android.App.Application? app, string? baseUrl)
		{
			// Identical marshalling to InitializeSDK; only the Java method name
			// initializeSDKWithPow differs.
			IntPtr native_baseUrl = global::Android.Runtime.JNIEnv.NewString (baseUrl);
			try {
				const string __id = "initializeSDKWithPow.(Landroid/app/Application;Ljava/lang/String;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((app == null) ? IntPtr.Zero : ((global::Java.Lang.Object) app).Handle);
				__args [1] = new JniArgumentValue (native_baseUrl);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// The string is freed before GC.KeepAlive runs, and both steps happen even if the
				// call throws.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_baseUrl);
				GC.KeepAlive (app);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']/method[@name='setLogLevel' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("setLogLevel", "(I)V", "")]
		public static unsafe void SetLogLevel (int logLevel)
		{
			// "(I)V" takes one Java int. No range check is made here, so any int, not only Error
			// 6, Info 4, Warn 5 or None 15, reaches Java unchanged.
			const string __id = "setLogLevel.(I)V";
			// The int is passed by value with no JNI reference to free, which is why this wrapper
			// has no finally block.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (logLevel);
			_members.StaticMethods.InvokeVoidMethod (__id, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']/method[@name='setSDKInitCallBack' and count(parameter)=1 and parameter[1][@type='com.lorvetec.botman.CYFMonitor.CYFSDKInitCallback']]"
		[global::Android.Runtime.Register ("setSDKInitCallBack", "(Lcom/lorvetec/botman/CYFMonitor$CYFSDKInitCallback;)V", "")]
		public static unsafe void SetSDKInitCallBack (global::Lorvetec.CYFMonitor.ICYFSDKInitCallback? cyfSdkInitCallback)
		{
			// The "$" in the signature names CYFSDKInitCallback as a nested class of the Java
			// CYFMonitor.
			const string __id = "setSDKInitCallBack.(Lcom/lorvetec/botman/CYFMonitor$CYFSDKInitCallback;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The implementation is cast to Java.Lang.Object to get its handle, so a callback
				// object that is not a Java.Lang.Object fails at this cast. A null callback is
				// passed to Java as null.
				__args [0] = new JniArgumentValue ((cyfSdkInitCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cyfSdkInitCallback).Handle);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// The Java side now holds the callback's handle, but this only keeps the C# object
				// alive until the call itself returns.
				GC.KeepAlive (cyfSdkInitCallback);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']/method[@name='showChallengeAction' and count(parameter)=6 and parameter[1][@type='android.app.Activity'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='com.lorvetec.botman.CYFMonitor.ChallengeActionCallback']]"
		[global::Android.Runtime.Register ("showChallengeAction", "(Landroid/app/Activity;Ljava/lang/String;IIILcom/lorvetec/botman/CYFMonitor$ChallengeActionCallback;)Z", "")]
		public static unsafe bool ShowChallengeAction (global::Android.App.Activity? context, string? challengeContext, int titleId, int messageId, int cancelButtonTitleId, global::Lorvetec.CYFMonitor.IChallengeActionCallback? challengeActionCallback)
		{
			// This overload takes the dialog texts as int identifiers, so only challengeContext
			// needs a Java string.
			IntPtr native_challengeContext = global::Android.Runtime.JNIEnv.NewString (challengeContext);
			try {
				const string __id = "showChallengeAction.(Landroid/app/Activity;Ljava/lang/String;IIILcom/lorvetec/botman/CYFMonitor$ChallengeActionCallback;)Z";
				// Six slots in the order of the Java signature: Activity, String, three ints, then
				// the callback.
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_challengeContext);
				// The three int identifiers go across as plain Java ints, with no conversion or
				// reference.
				__args [2] = new JniArgumentValue (titleId);
				__args [3] = new JniArgumentValue (messageId);
				__args [4] = new JniArgumentValue (cancelButtonTitleId);
				__args [5] = new JniArgumentValue ((challengeActionCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) challengeActionCallback).Handle);
				// InvokeBooleanMethod returns Java's boolean result as bool. Returning from inside
				// try still runs the finally block first.
				return _members.StaticMethods.InvokeBooleanMethod (__id, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_challengeContext);
				// Both managed arguments passed by raw handle are kept alive until the call
				// completes.
				GC.KeepAlive (context);
				GC.KeepAlive (challengeActionCallback);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']/method[@name='showChallengeAction' and count(parameter)=6 and parameter[1][@type='android.app.Activity'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='com.lorvetec.botman.CYFMonitor.ChallengeActionCallback']]"
		[global::Android.Runtime.Register ("showChallengeAction", "(Landroid/app/Activity;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/lorvetec/botman/CYFMonitor$ChallengeActionCallback;)Z", "")]
		public static unsafe bool ShowChallengeAction (global::Android.App.Activity? context, string? challengeContext, string? title, string? message, string? cancelButtonTitle, global::Lorvetec.CYFMonitor.IChallengeActionCallback? challengeActionCallback)
		{
			// Four local string references are created before try. The finally block deletes each
			// of them after the call.
			IntPtr native_challengeContext = global::Android.Runtime.JNIEnv.NewString (challengeContext);
			IntPtr native_title = global::Android.Runtime.JNIEnv.NewString (title);
			IntPtr native_message = global::Android.Runtime.JNIEnv.NewString (message);
			IntPtr native_cancelButtonTitle = global::Android.Runtime.JNIEnv.NewString (cancelButtonTitle);
			try {
				const string __id = "showChallengeAction.(Landroid/app/Activity;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/lorvetec/botman/CYFMonitor$ChallengeActionCallback;)Z";
				// Same six-slot layout as the int overload, but slots 2 to 4 hold string
				// references instead of ints.
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_challengeContext);
				__args [2] = new JniArgumentValue (native_title);
				__args [3] = new JniArgumentValue (native_message);
				__args [4] = new JniArgumentValue (native_cancelButtonTitle);
				__args [5] = new JniArgumentValue ((challengeActionCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) challengeActionCallback).Handle);
				// Java chooses between the two showChallengeAction overloads by the signature in
				// __id, not by the C# parameter types.
				return _members.StaticMethods.InvokeBooleanMethod (__id, __args);
			} finally {
				// Each of the four local references is deleted separately, matching the four
				// NewString calls above.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_challengeContext);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_title);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_message);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_cancelButtonTitle);
				GC.KeepAlive (context);
				GC.KeepAlive (challengeActionCallback);
			}
		}

		/// <summary>
		/// Wraps a Java object that implements ChallengeActionCallback so C# can call it through
		/// IChallengeActionCallback. Its static n_ methods also route Java calls to a C#
		/// implementation. The interface's Register attribute names this class as its invoker.
		/// </summary>
		[global::Android.Runtime.Register ("com/lorvetec/botman/CYFMonitor$ChallengeActionCallback", DoNotGenerateAcw=true)]
		internal class IChallengeActionCallbackInvoker : global::Java.Lang.Object, IChallengeActionCallback {
			/// <summary>
			/// Global reference to the wrapped object's own runtime class, not the interface class.
			/// This instance owns it, and Dispose frees it.
			/// </summary>
			IntPtr class_ref;

			static IntPtr java_class_ref {
				// Handle of the Java ChallengeActionCallback class from _members. Validate uses it
				// for the instanceof check.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				// Unlike the outer class, this reports the wrapped object's concrete class held in
				// class_ref.
				get { return class_ref; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			public static IChallengeActionCallback? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				// Returns the C# peer for the handle. transfer decides whether the peer takes
				// ownership of the handle.
				return global::Java.Lang.Object.GetObject<IChallengeActionCallback> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Runs inside the base constructor call, before any field is set. It rejects
				// handles whose Java object does not implement the callback interface, naming that
				// object's class in the message.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException ($"Unable to convert instance of type '{JNIEnv.GetClassNameFromInstance (handle)}' to type 'com.lorvetec.botman.CYFMonitor.ChallengeActionCallback'.");
				return handle;
			}

			/// <summary>
			/// Deletes the global class reference once. Setting the field to zero afterwards makes
			/// a second Dispose skip the delete.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IChallengeActionCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass gives a local reference, which is only valid for the current JNI
				// call. It is promoted to a global reference so the method lookups below can use
				// it later, and then the local one is freed.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Cached delegate, built on first request and returned unchanged afterwards.
			/// </summary>
			static Delegate? cb_onChallengeActionCancel;
#pragma warning disable 0169
			/// <summary>
			/// Named in the interface's Register attribute, so it is looked up by name rather than
			/// called from C#. The delegate it returns lets Java's onChallengeActionCancel reach
			/// n_OnChallengeActionCancel.
			/// </summary>
			static Delegate GetOnChallengeActionCancelHandler ()
			{
				if (cb_onChallengeActionCancel == null)
					cb_onChallengeActionCancel = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnChallengeActionCancel);
				return cb_onChallengeActionCancel;
			}

			/// <summary>
			/// Entry point for calls from Java. It finds the C# object behind native__this and
			/// calls its OnChallengeActionCancel.
			/// </summary>
			static void n_OnChallengeActionCancel (IntPtr jnienv, IntPtr native__this)
			{
				// DoNotTransfer is used because the reference belongs to the calling Java frame,
				// and the lookup must not delete it.
				IChallengeActionCallback? __this = global::Java.Lang.Object.GetObject<IChallengeActionCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.OnChallengeActionCancel ();
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID cache per instance, resolved against class_ref on the first call and
			/// reused after that.
			/// </summary>
			IntPtr id_onChallengeActionCancel;
			public void OnChallengeActionCancel ()
			{
				if (id_onChallengeActionCancel == IntPtr.Zero)
					id_onChallengeActionCancel = JNIEnv.GetMethodID (class_ref, "onChallengeActionCancel", "()V");
				// Calls the Java method on the wrapped object, virtually, so the object's own
				// override runs.
				JNIEnv.CallVoidMethod (  Handle, id_onChallengeActionCancel);
			}

			static Delegate? cb_onChallengeActionFailure_Ljava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// Same lazy caching as the cancel handler, with the delegate shape that carries one
			/// object argument.
			/// </summary>
			static Delegate GetOnChallengeActionFailure_Ljava_lang_String_Handler ()
			{
				if (cb_onChallengeActionFailure_Ljava_lang_String_ == null)
					cb_onChallengeActionFailure_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnChallengeActionFailure_Ljava_lang_String_);
				return cb_onChallengeActionFailure_Ljava_lang_String_;
			}

			static void n_OnChallengeActionFailure_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				IChallengeActionCallback? __this = global::Java.Lang.Object.GetObject<IChallengeActionCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The Java string is read without taking ownership, because the caller's frame
				// frees it.
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
				__this.OnChallengeActionFailure (p0);
			}
#pragma warning restore 0169

			IntPtr id_onChallengeActionFailure_Ljava_lang_String_;
			/// <summary>
			/// The C# to Java direction: converts p0 to a local Java string, calls the method, then
			/// deletes the reference.
			/// </summary>
			public unsafe void OnChallengeActionFailure (string? p0)
			{
				if (id_onChallengeActionFailure_Ljava_lang_String_ == IntPtr.Zero)
					id_onChallengeActionFailure_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onChallengeActionFailure", "(Ljava/lang/String;)V");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				// This path uses the older JValue array instead of JniArgumentValue. Its one slot
				// holds the string reference.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod (  Handle, id_onChallengeActionFailure_Ljava_lang_String_, __args);
				// Frees the local string reference created above, once the call returns.
				JNIEnv.DeleteLocalRef (native_p0);
			}

			static Delegate? cb_onChallengeActionSuccess;
#pragma warning disable 0169
			static Delegate GetOnChallengeActionSuccessHandler ()
			{
				// Built once on first request, then reused by every registration that asks for it.
				if (cb_onChallengeActionSuccess == null)
					cb_onChallengeActionSuccess = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnChallengeActionSuccess);
				return cb_onChallengeActionSuccess;
			}

			static void n_OnChallengeActionSuccess (IntPtr jnienv, IntPtr native__this)
			{
				IChallengeActionCallback? __this = global::Java.Lang.Object.GetObject<IChallengeActionCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Forwards the Java success call to the C# implementation found for native__this.
				__this.OnChallengeActionSuccess ();
			}
#pragma warning restore 0169

			IntPtr id_onChallengeActionSuccess;
			public void OnChallengeActionSuccess ()
			{
				if (id_onChallengeActionSuccess == IntPtr.Zero)
					id_onChallengeActionSuccess = JNIEnv.GetMethodID (class_ref, "onChallengeActionSuccess", "()V");
				// The method ID is resolved once and reused for the lifetime of this invoker.
				JNIEnv.CallVoidMethod (  Handle, id_onChallengeActionSuccess);
			}

			/// <summary>
			/// Names the Java interface class for this invoker. It is the source of java_class_ref
			/// and ThresholdType.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/botman/CYFMonitor$ChallengeActionCallback", typeof (IChallengeActionCallbackInvoker));
		}

		/// <summary>
		/// Same structure as IChallengeActionCallbackInvoker, but wraps a Java CYFSDKInitCallback,
		/// with a failure method that takes a string and a success method with no arguments.
		/// </summary>
		[global::Android.Runtime.Register ("com/lorvetec/botman/CYFMonitor$CYFSDKInitCallback", DoNotGenerateAcw=true)]
		internal class ICYFSDKInitCallbackInvoker : global::Java.Lang.Object, ICYFSDKInitCallback {
			/// <summary>
			/// Owned global reference to the wrapped object's class. Dispose releases it.
			/// </summary>
			IntPtr class_ref;

			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				// Reports the wrapped object's concrete class rather than the interface class.
				get { return class_ref; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			public static ICYFSDKInitCallback? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				// Returns the existing C# peer for the handle, or one created for it, typed as
				// ICYFSDKInitCallback.
				return global::Java.Lang.Object.GetObject<ICYFSDKInitCallback> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Checks against the CYFSDKInitCallback interface class before the base class
				// stores the handle.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException ($"Unable to convert instance of type '{JNIEnv.GetClassNameFromInstance (handle)}' to type 'com.lorvetec.botman.CYFMonitor.CYFSDKInitCallback'.");
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// The guard and the reset below make repeated Dispose calls delete the global
				// reference only once.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public ICYFSDKInitCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// Local class reference, made global so it outlives this call and then freed.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate? cb_onSDKInitFailure_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetOnSDKInitFailure_Ljava_lang_String_Handler ()
			{
				// The delegate is created on first request and cached in the static field.
				if (cb_onSDKInitFailure_Ljava_lang_String_ == null)
					cb_onSDKInitFailure_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnSDKInitFailure_Ljava_lang_String_);
				return cb_onSDKInitFailure_Ljava_lang_String_;
			}

			static void n_OnSDKInitFailure_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				ICYFSDKInitCallback? __this = global::Java.Lang.Object.GetObject<ICYFSDKInitCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Reads the Java string argument without deleting the caller's reference.
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
				__this.OnSDKInitFailure (p0);
			}
#pragma warning restore 0169

			IntPtr id_onSDKInitFailure_Ljava_lang_String_;
			public unsafe void OnSDKInitFailure (string? p0)
			{
				if (id_onSDKInitFailure_Ljava_lang_String_ == IntPtr.Zero)
					id_onSDKInitFailure_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onSDKInitFailure", "(Ljava/lang/String;)V");
				// Local Java string for the call. It is released once CallVoidMethod returns.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod (  Handle, id_onSDKInitFailure_Ljava_lang_String_, __args);
				// Releases the string reference created for this call.
				JNIEnv.DeleteLocalRef (native_p0);
			}

			static Delegate? cb_onSDKInitSuccess;
#pragma warning disable 0169
			static Delegate GetOnSDKInitSuccessHandler ()
			{
				// Wraps n_OnSDKInitSuccess with the (env, this) void delegate shape.
				if (cb_onSDKInitSuccess == null)
					cb_onSDKInitSuccess = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnSDKInitSuccess);
				return cb_onSDKInitSuccess;
			}

			static void n_OnSDKInitSuccess (IntPtr jnienv, IntPtr native__this)
			{
				// Finds the C# implementation for the Java object that received onSDKInitSuccess.
				ICYFSDKInitCallback? __this = global::Java.Lang.Object.GetObject<ICYFSDKInitCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.OnSDKInitSuccess ();
			}
#pragma warning restore 0169

			IntPtr id_onSDKInitSuccess;
			public void OnSDKInitSuccess ()
			{
				// Looked up by name and "()V" on class_ref the first time only.
				if (id_onSDKInitSuccess == IntPtr.Zero)
					id_onSDKInitSuccess = JNIEnv.GetMethodID (class_ref, "onSDKInitSuccess", "()V");
				// Invokes onSDKInitSuccess on the wrapped Java object.
				JNIEnv.CallVoidMethod (  Handle, id_onSDKInitSuccess);
			}

			/// <summary>
			/// Binds this invoker to the Java CYFSDKInitCallback class name.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/botman/CYFMonitor$CYFSDKInitCallback", typeof (ICYFSDKInitCallbackInvoker));
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor.CYFSDKInitCallback']"
		[global::Android.Runtime.Register ("com/lorvetec/botman/CYFMonitor$CYFSDKInitCallback", "", "Lorvetec.CYFMonitor/ICYFSDKInitCallbackInvoker")]
		public interface ICYFSDKInitCallback : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor.CYFSDKInitCallback']/method[@name='onSDKInitFailure' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("onSDKInitFailure", "(Ljava/lang/String;)V", "GetOnSDKInitFailure_Ljava_lang_String_Handler:Lorvetec.CYFMonitor/ICYFSDKInitCallbackInvoker, PelnoTo.Android")]
			void OnSDKInitFailure (string? p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor.CYFSDKInitCallback']/method[@name='onSDKInitSuccess' and count(parameter)=0]"
			[global::Android.Runtime.Register ("onSDKInitSuccess", "()V", "GetOnSDKInitSuccessHandler:Lorvetec.CYFMonitor/ICYFSDKInitCallbackInvoker, PelnoTo.Android")]
			void OnSDKInitSuccess ();
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor.ChallengeActionCallback']"
		[global::Android.Runtime.Register ("com/lorvetec/botman/CYFMonitor$ChallengeActionCallback", "", "Lorvetec.CYFMonitor/IChallengeActionCallbackInvoker")]
		public interface IChallengeActionCallback : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor.ChallengeActionCallback']/method[@name='onChallengeActionCancel' and count(parameter)=0]"
			[global::Android.Runtime.Register ("onChallengeActionCancel", "()V", "GetOnChallengeActionCancelHandler:Lorvetec.CYFMonitor/IChallengeActionCallbackInvoker, PelnoTo.Android")]
			void OnChallengeActionCancel ();

			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor.ChallengeActionCallback']/method[@name='onChallengeActionFailure' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("onChallengeActionFailure", "(Ljava/lang/String;)V", "GetOnChallengeActionFailure_Ljava_lang_String_Handler:Lorvetec.CYFMonitor/IChallengeActionCallbackInvoker, PelnoTo.Android")]
			void OnChallengeActionFailure (string? p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor.ChallengeActionCallback']/method[@name='onChallengeActionSuccess' and count(parameter)=0]"
			[global::Android.Runtime.Register ("onChallengeActionSuccess", "()V", "GetOnChallengeActionSuccessHandler:Lorvetec.CYFMonitor/IChallengeActionCallbackInvoker, PelnoTo.Android")]
			void OnChallengeActionSuccess ();
		}
	}
}

/// <summary>
/// Delegate shapes for native methods: the first two IntPtr parameters are the JNI environment and
/// the receiver, the remaining ones follow the letters, and V means a void return. The invokers
/// above cast to _JniMarshal_PP_V and _JniMarshal_PPL_V.
/// </summary>
internal delegate void _JniMarshal_PPF_V (IntPtr jnienv, IntPtr klass, float p0);
internal delegate void _JniMarshal_PPI_V (IntPtr jnienv, IntPtr klass, int p0);
/// <summary>
/// The extra IntPtr carries a Java object reference, such as the String passed to the failure
/// callbacks.
/// </summary>
internal delegate void _JniMarshal_PPL_V (IntPtr jnienv, IntPtr klass, IntPtr p0);
/// <summary>
/// The shape with no extra parameters, used by the success and cancel callbacks.
/// </summary>
internal delegate void _JniMarshal_PP_V (IntPtr jnienv, IntPtr klass);

#pragma warning restore 1591
