using System;
using Android.Runtime;
using Java.Interop;

namespace TzGUKt
{
	// Metadata.xml XPath class reference: path="/api/package[@name='tzGUKt']/class[@name='QcYYbH']"
    [global::Android.Runtime.Register("tzGUKt/QcYYbH", DoNotGenerateAcw=true)]
	public partial class QcYYbH : global::Java.Lang.Object {
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("tzGUKt/QcYYbH", typeof (QcYYbH));
		static global::System.Delegate cb_getJsSignals_GetJsSignals_Ljava_lang_String_;
		static global::System.Delegate cb_getRefreshInterval_GetRefreshInterval_Ljava_lang_Integer_;
		static global::System.Delegate cb_getServerSideSignal_GetServerSideSignal_Ljava_lang_String_;
		static global::System.Delegate cb_configure_Configure_Landroid_app_Application_Ljava_lang_String_Ljava_lang_String__V;
		static global::System.Delegate cb_getOrder_GetOrder_arrayLjava_lang_String_;
		static global::System.Delegate cb_isDCIEnabled_IsDCIEnabled_Ljava_lang_Boolean_;
		static global::System.Delegate cb_isDCISignalAvailable_IsDCISignalAvailable_Ljava_lang_Boolean_;
		static global::System.Delegate cb_setDSCEnabled_SetDSCEnabled_Ljava_lang_Boolean__V;
		static global::System.Delegate cb_setJSFetchFailed_SetJSFetchFailed_V;
		static global::System.Delegate cb_setJsSignal_SetJsSignal_Ljava_lang_String__V;
		static global::System.Delegate cb_setOrder_SetOrder_arrayLjava_lang_String__V;
		static global::System.Delegate cb_setRefreshInterval_SetRefreshInterval_I_V;
		static global::System.Delegate cb_setWebViewInitFailed_SetWebViewInitFailed_V;
		
		// Metadata.xml XPath field reference: path="/api/package[@name='tzGUKt']/class[@name='QcYYbH']/field[@name='QFz']"
		[Android.Runtime.Register ("QFz")]
		public static int QFz {
			get {
				int __ret = _members.StaticFields.GetInt32Value ("QFz.I");
				return __ret;
			}
			set {
				try {
					_members.StaticFields.SetValue ("QFz.I", value);
				} finally {
				}
			}
		}
		
		// Metadata.xml XPath field reference: path="/api/package[@name='tzGUKt']/class[@name='QcYYbH']/field[@name='_KM']"
		[Android.Runtime.Register ("_KM")]
		public static int Km {
			get {
				int __ret = _members.StaticFields.GetInt32Value ("_KM.I");
				return __ret;
			}
			set {
				try {
					_members.StaticFields.SetValue ("_KM.I", value);
				} finally {
				}
			}
		}
		
		[Android.Runtime.Register ("DCI_GET_PARAM_STARTED")]
		protected const int DciGetParamStarted = 13;

		[Android.Runtime.Register ("DCI_JS_LOAD_FAILED")]
		protected const int DciJsLoadFailed = 8;

		[Android.Runtime.Register ("DCI_JS_LOAD_FAILED_WITH_NO_INTERNET")]
		protected const int DciJsLoadFailedWithNoInternet = 6;

		[Android.Runtime.Register ("DCI_JS_LOAD_STARTED")]
		protected const int DciJsLoadStarted = 14;

		[Android.Runtime.Register ("DCI_JS_LOAD_SUCCESS_WITH_OUT_SERVER_SIDE_SIGNAL")]
		protected const int DciJsLoadSuccessWithOutServerSideSignal = 9;

		[Android.Runtime.Register ("DCI_JS_LOAD_SUCCESS_WITH_PARAMS_FAILED")]
		protected const int DciJsLoadSuccessWithParamsFailed = 10;

		[Android.Runtime.Register ("DCI_JS_LOAD_SUCCESS_WITH_PARAMS_FAILED_WITH_NO_INTERNET")]
		protected const int DciJsLoadSuccessWithParamsFailedWithNoInternet = 11;

		[Android.Runtime.Register ("DCI_JS_LOAD_WITH_OUT_SERVER_SIDE_SIGNAL_FAILED")]
		protected const int DciJsLoadWithOutServerSideSignalFailed = 7;

		[Android.Runtime.Register ("DCI_JS_LOAD_WITH_PARAMS_FAILED")]
		protected const int DciJsLoadWithParamsFailed = 5;

		[Android.Runtime.Register ("DCI_NOT_INITIALIZED")]
		protected const int DciNotInitialized = 0;

		[Android.Runtime.Register ("DCI_PARAMS_FAILED")]
		protected const int DciParamsFailed = 2;

		[Android.Runtime.Register ("DCI_PARAMS_FAILED_WITH_NO_INTERNET")]
		protected const int DciParamsFailedWithNoInternet = 3;

		[Android.Runtime.Register ("DCI_PHASE_TWO_SUCCESS")]
		protected const int DciPhaseTwoSuccess = 1;

		[Android.Runtime.Register ("DCI_SERVER_SIDE_SIGNAL_NOT_FOUND")]
		protected const int DciServerSideSignalNotFound = 4;

		[Android.Runtime.Register ("DCI_SS_HASH_MISMATCH")]
		protected const int DciSsHashMismatch = 12;

		[Android.Runtime.Register ("WEB_VIEW_INIT_FAILED")]
		protected const int WebViewInitFailed = 15;

		internal static nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override nint ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		protected QcYYbH (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='tzGUKt']/class[@name='QcYYbH']/constructor[@name='QcYYbH' and count(parameter)=3 and parameter[1][@type='android.app.Application'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe QcYYbH (global::Android.App.Application p0, string p1, string p2) : base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != global::System.IntPtr.Zero)
				return;

			var native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			var native_p2 = global::Android.Runtime.JNIEnv.NewString (p2);
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_p1);
				__args [2] = new global::Java.Interop.JniArgumentValue (native_p2);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;)V", this.GetType (), __args);
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
				GC.KeepAlive (p0);
			}
		}

		static global::System.Delegate GetGetJsSignalsHandler ()
		{
			if (cb_getJsSignals_GetJsSignals_Ljava_lang_String_ == null)
				cb_getJsSignals_GetJsSignals_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetJsSignals);
			return cb_getJsSignals_GetJsSignals_Ljava_lang_String_;
		}

		static nint n_GetJsSignals (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<TzGUKt.QcYYbH> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.JsSignals);
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='tzGUKt']/class[@name='QcYYbH']/method[@name='getJsSignals' and count(parameter)=0]"
		public virtual unsafe string? JsSignals {
			[Register ("getJsSignals", "()Ljava/lang/String;", "GetGetJsSignalsHandler")]
			get {
				const string __id = "getJsSignals.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
		static global::System.Delegate GetGetRefreshIntervalHandler ()
		{
			if (cb_getRefreshInterval_GetRefreshInterval_Ljava_lang_Integer_ == null)
				cb_getRefreshInterval_GetRefreshInterval_Ljava_lang_Integer_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetRefreshInterval);
			return cb_getRefreshInterval_GetRefreshInterval_Ljava_lang_Integer_;
		}

		static nint n_GetRefreshInterval (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<TzGUKt.QcYYbH> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.RefreshInterval);
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='tzGUKt']/class[@name='QcYYbH']/method[@name='getRefreshInterval' and count(parameter)=0]"
		public virtual unsafe global::Java.Lang.Integer? RefreshInterval {
			[Register ("getRefreshInterval", "()Ljava/lang/Integer;", "GetGetRefreshIntervalHandler")]
			get {
				const string __id = "getRefreshInterval.()Ljava/lang/Integer;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
		static global::System.Delegate GetGetServerSideSignalHandler ()
		{
			if (cb_getServerSideSignal_GetServerSideSignal_Ljava_lang_String_ == null)
				cb_getServerSideSignal_GetServerSideSignal_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetServerSideSignal);
			return cb_getServerSideSignal_GetServerSideSignal_Ljava_lang_String_;
		}

		static nint n_GetServerSideSignal (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<TzGUKt.QcYYbH> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.ServerSideSignal);
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='tzGUKt']/class[@name='QcYYbH']/method[@name='getServerSideSignal' and count(parameter)=0]"
		public virtual unsafe string? ServerSideSignal {
			[Register ("getServerSideSignal", "()Ljava/lang/String;", "GetGetServerSideSignalHandler")]
			get {
				const string __id = "getServerSideSignal.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
		static global::System.Delegate GetConfigure_Landroid_app_Application_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_configure_Configure_Landroid_app_Application_Ljava_lang_String_Ljava_lang_String__V == null)
				cb_configure_Configure_Landroid_app_Application_Ljava_lang_String_Ljava_lang_String__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_Configure_Landroid_app_Application_Ljava_lang_String_Ljava_lang_String_);
			return cb_configure_Configure_Landroid_app_Application_Ljava_lang_String_Ljava_lang_String__V;
		}

		static void n_Configure_Landroid_app_Application_Ljava_lang_String_Ljava_lang_String_ (nint jnienv, nint native__this, nint native_p0, nint native_p1, nint native_p2)
		{
			var __this = global::Java.Lang.Object.GetObject<TzGUKt.QcYYbH> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<global::Android.App.Application> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			var p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			var p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.Configure (p0, p1, p2);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='tzGUKt']/class[@name='QcYYbH']/method[@name='configure' and count(parameter)=3 and parameter[1][@type='android.app.Application'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[Register ("configure", "(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;)V", "GetConfigure_Landroid_app_Application_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void Configure (global::Android.App.Application? p0, string? p1, string? p2)
		{
			const string __id = "configure.(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;)V";
			var native_p1 = JNIEnv.NewString (p1);
			var native_p2 = JNIEnv.NewString (p2);
			try {
				var __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (native_p2);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
				GC.KeepAlive (p0);
			}
		}

		static global::System.Delegate GetGetOrderHandler ()
		{
			if (cb_getOrder_GetOrder_arrayLjava_lang_String_ == null)
				cb_getOrder_GetOrder_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetOrder);
			return cb_getOrder_GetOrder_arrayLjava_lang_String_;
		}

		static nint n_GetOrder (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<TzGUKt.QcYYbH> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewArray (__this.GetOrder ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='tzGUKt']/class[@name='QcYYbH']/method[@name='getOrder' and count(parameter)=0]"
		[Register ("getOrder", "()[Ljava/lang/String;", "GetGetOrderHandler")]
		public virtual unsafe string[] GetOrder ()
		{
			const string __id = "getOrder.()[Ljava/lang/String;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return (string[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (string));
			} finally {
			}
		}
		static global::System.Delegate GetIsDCIEnabledHandler ()
		{
			if (cb_isDCIEnabled_IsDCIEnabled_Ljava_lang_Boolean_ == null)
				cb_isDCIEnabled_IsDCIEnabled_Ljava_lang_Boolean_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_IsDCIEnabled);
			return cb_isDCIEnabled_IsDCIEnabled_Ljava_lang_Boolean_;
		}

		static nint n_IsDCIEnabled (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<TzGUKt.QcYYbH> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.IsDCIEnabled ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='tzGUKt']/class[@name='QcYYbH']/method[@name='isDCIEnabled' and count(parameter)=0]"
		[Register ("isDCIEnabled", "()Ljava/lang/Boolean;", "GetIsDCIEnabledHandler")]
		public virtual unsafe global::Java.Lang.Boolean? IsDCIEnabled ()
		{
			const string __id = "isDCIEnabled.()Ljava/lang/Boolean;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
		static global::System.Delegate GetIsDCISignalAvailableHandler ()
		{
			if (cb_isDCISignalAvailable_IsDCISignalAvailable_Ljava_lang_Boolean_ == null)
				cb_isDCISignalAvailable_IsDCISignalAvailable_Ljava_lang_Boolean_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_IsDCISignalAvailable);
			return cb_isDCISignalAvailable_IsDCISignalAvailable_Ljava_lang_Boolean_;
		}

		static nint n_IsDCISignalAvailable (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<TzGUKt.QcYYbH> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.IsDCISignalAvailable ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='tzGUKt']/class[@name='QcYYbH']/method[@name='isDCISignalAvailable' and count(parameter)=0]"
		[Register ("isDCISignalAvailable", "()Ljava/lang/Boolean;", "GetIsDCISignalAvailableHandler")]
		public virtual unsafe global::Java.Lang.Boolean? IsDCISignalAvailable ()
		{
			const string __id = "isDCISignalAvailable.()Ljava/lang/Boolean;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
		static global::System.Delegate GetSetDSCEnabled_Ljava_lang_Boolean_Handler ()
		{
			if (cb_setDSCEnabled_SetDSCEnabled_Ljava_lang_Boolean__V == null)
				cb_setDSCEnabled_SetDSCEnabled_Ljava_lang_Boolean__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetDSCEnabled_Ljava_lang_Boolean_);
			return cb_setDSCEnabled_SetDSCEnabled_Ljava_lang_Boolean__V;
		}

		static void n_SetDSCEnabled_Ljava_lang_Boolean_ (nint jnienv, nint native__this, nint native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<TzGUKt.QcYYbH> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.SetDSCEnabled (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='tzGUKt']/class[@name='QcYYbH']/method[@name='setDSCEnabled' and count(parameter)=1 and parameter[1][@type='java.lang.Boolean']]"
		[Register ("setDSCEnabled", "(Ljava/lang/Boolean;)V", "GetSetDSCEnabled_Ljava_lang_Boolean_Handler")]
		public virtual unsafe void SetDSCEnabled (global::Java.Lang.Boolean? p0)
		{
			const string __id = "setDSCEnabled.(Ljava/lang/Boolean;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		static global::System.Delegate GetSetJSFetchFailedHandler ()
		{
			if (cb_setJSFetchFailed_SetJSFetchFailed_V == null)
				cb_setJSFetchFailed_SetJSFetchFailed_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_SetJSFetchFailed);
			return cb_setJSFetchFailed_SetJSFetchFailed_V;
		}

		static void n_SetJSFetchFailed (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<TzGUKt.QcYYbH> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.SetJSFetchFailed ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='tzGUKt']/class[@name='QcYYbH']/method[@name='setJSFetchFailed' and count(parameter)=0]"
		[Register ("setJSFetchFailed", "()V", "GetSetJSFetchFailedHandler")]
		public virtual unsafe void SetJSFetchFailed ()
		{
			const string __id = "setJSFetchFailed.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static global::System.Delegate GetSetJsSignal_Ljava_lang_String_Handler ()
		{
			if (cb_setJsSignal_SetJsSignal_Ljava_lang_String__V == null)
				cb_setJsSignal_SetJsSignal_Ljava_lang_String__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetJsSignal_Ljava_lang_String_);
			return cb_setJsSignal_SetJsSignal_Ljava_lang_String__V;
		}

		static void n_SetJsSignal_Ljava_lang_String_ (nint jnienv, nint native__this, nint native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<TzGUKt.QcYYbH> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetJsSignal (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='tzGUKt']/class[@name='QcYYbH']/method[@name='setJsSignal' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setJsSignal", "(Ljava/lang/String;)V", "GetSetJsSignal_Ljava_lang_String_Handler")]
		public virtual unsafe void SetJsSignal (string? p0)
		{
			const string __id = "setJsSignal.(Ljava/lang/String;)V";
			var native_p0 = JNIEnv.NewString (p0);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static global::System.Delegate GetSetOrder_arrayLjava_lang_String_Handler ()
		{
			if (cb_setOrder_SetOrder_arrayLjava_lang_String__V == null)
				cb_setOrder_SetOrder_arrayLjava_lang_String__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOrder_arrayLjava_lang_String_);
			return cb_setOrder_SetOrder_arrayLjava_lang_String__V;
		}

		static void n_SetOrder_arrayLjava_lang_String_ (nint jnienv, nint native__this, nint native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<TzGUKt.QcYYbH> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			var p0 = (string[]?) global::Android.Runtime.JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (string));
			__this.SetOrder (p0);
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='tzGUKt']/class[@name='QcYYbH']/method[@name='setOrder' and count(parameter)=1 and parameter[1][@type='java.lang.String[]']]"
		[Register ("setOrder", "([Ljava/lang/String;)V", "GetSetOrder_arrayLjava_lang_String_Handler")]
		public virtual unsafe void SetOrder (string[]? p0)
		{
			const string __id = "setOrder.([Ljava/lang/String;)V";
			var native_p0 = JNIEnv.NewArray (p0);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
				GC.KeepAlive (p0);
			}
		}

		static global::System.Delegate GetSetRefreshInterval_IHandler ()
		{
			if (cb_setRefreshInterval_SetRefreshInterval_I_V == null)
				cb_setRefreshInterval_SetRefreshInterval_I_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetRefreshInterval_I);
			return cb_setRefreshInterval_SetRefreshInterval_I_V;
		}

		static void n_SetRefreshInterval_I (nint jnienv, nint native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<TzGUKt.QcYYbH> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.SetRefreshInterval (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='tzGUKt']/class[@name='QcYYbH']/method[@name='setRefreshInterval' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setRefreshInterval", "(I)V", "GetSetRefreshInterval_IHandler")]
		public virtual unsafe void SetRefreshInterval (int p0)
		{
			const string __id = "setRefreshInterval.(I)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static global::System.Delegate GetSetWebViewInitFailedHandler ()
		{
			if (cb_setWebViewInitFailed_SetWebViewInitFailed_V == null)
				cb_setWebViewInitFailed_SetWebViewInitFailed_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_SetWebViewInitFailed);
			return cb_setWebViewInitFailed_SetWebViewInitFailed_V;
		}

		static void n_SetWebViewInitFailed (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<TzGUKt.QcYYbH> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.SetWebViewInitFailed ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='tzGUKt']/class[@name='QcYYbH']/method[@name='setWebViewInitFailed' and count(parameter)=0]"
		[Register ("setWebViewInitFailed", "()V", "GetSetWebViewInitFailedHandler")]
		public virtual unsafe void SetWebViewInitFailed ()
		{
			const string __id = "setWebViewInitFailed.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}
	}
}
