// Stand-in for the Android platform (Mono.Android): Android.Webkit. A WebView here renders nothing: it records the
// address it loads and, on the UI loop, tells its WebViewClient and WebChromeClient that the page started and finished
// loading, as a device does. It fetches only the pages of PageServer (this machine's stand-in for the app's servers),
// and follows their redirects as the page's own, and reads the app's own pages (file:///android_asset/) from its
// assets. Scripts are not run: a "javascript:" address is kept as the last script given to the page, and
// EvaluateJavascript calls back with null. Cookies are kept in memory.

using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net.Http;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Webkit
{
	/// <summary>The errors a page load can meet (WebViewClient.ERROR_*).</summary>
	public enum ClientError
	{
		Unknown = -1,
		HostLookup = -2,
		UnsupportedAuthScheme = -3,
		Authentication = -4,
		ProxyAuthentication = -5,
		Connect = -6,
		Io = -7,
		Timeout = -8,
		RedirectLoop = -9,
		UnsupportedScheme = -10,
		FailedSslHandshake = -11,
		BadUrl = -12,
		File = -13,
		FileNotFound = -14,
		TooManyRequests = -15,
		UnsafeResource = -16,
	}

	/// <summary>Receives a value that comes back later, such as the result of a script.</summary>
	[Register ("android/webkit/ValueCallback", DoNotGenerateAcw = true)]
	public partial interface IValueCallback : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		void OnReceiveValue (Java.Lang.Object value);
	}

	/// <summary>A request the web view makes for a page or a resource.</summary>
	[Register ("android/webkit/WebResourceRequest", DoNotGenerateAcw = true)]
	public partial interface IWebResourceRequest : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		Android.Net.Uri Url { get; }

		bool IsForMainFrame { get; }

		bool IsRedirect { get; }

		bool HasGesture { get; }

		string Method { get; }

		IDictionary<string, string> RequestHeaders { get; }
	}

	sealed class WebResourceRequest : Java.Lang.Object, IWebResourceRequest
	{
		public WebResourceRequest (string url, bool hasGesture, bool isRedirect)
		{
			Url = Android.Net.Uri.Parse (url);
			HasGesture = hasGesture;
			IsRedirect = isRedirect;
		}

		public Android.Net.Uri Url { get; }

		public bool IsForMainFrame => true;

		public bool IsRedirect { get; }

		public bool HasGesture { get; }

		public string Method => "GET";

		public IDictionary<string, string> RequestHeaders { get; } = new Dictionary<string, string> ();
	}

	/// <summary>An error met while loading a page.</summary>
	[Register ("android/webkit/WebResourceError", DoNotGenerateAcw = true)]
	public abstract partial class WebResourceError : Java.Lang.Object
	{
		protected WebResourceError (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		private protected WebResourceError ()
		{
		}

		public abstract ClientError ErrorCode { get; }

		public abstract string Description { get; }
	}

	/// <summary>A response the app gives in place of the network's.</summary>
	[Register ("android/webkit/WebResourceResponse", DoNotGenerateAcw = true)]
	public partial class WebResourceResponse : Java.Lang.Object
	{
		public WebResourceResponse (string mimeType, string encoding, Stream data)
		{
			MimeType = mimeType;
			Encoding = encoding;
			Data = data;
		}

		public string MimeType { get; set; }

		public string Encoding { get; set; }

		public Stream Data { get; set; }
	}

	/// <summary>Decides whether a load with a certificate error goes on.</summary>
	[Register ("android/webkit/SslErrorHandler", DoNotGenerateAcw = true)]
	public partial class SslErrorHandler : Handler
	{
		internal SslErrorHandler ()
		{
		}

		/// <summary>Whether the load was let go on (true), stopped (false) or not yet decided (null).</summary>
		internal bool? Decision { get; private set; }

		public virtual void Proceed () => Decision ??= true;

		public virtual void Cancel () => Decision ??= false;
	}

	/// <summary>The web view's settings; they are kept, and nothing here reads them.</summary>
	[Register ("android/webkit/WebSettings", DoNotGenerateAcw = true)]
	public partial class WebSettings : Java.Lang.Object
	{
		internal WebSettings ()
		{
		}

		public bool JavaScriptEnabled { get; set; }

		public bool AllowFileAccessFromFileURLs { get; set; }

		public bool AllowUniversalAccessFromFileURLs { get; set; }

		public bool BuiltInZoomControls { get; set; }

		public bool LoadWithOverviewMode { get; set; }

		public bool UseWideViewPort { get; set; }
	}

	/// <summary>Hears of the pages a web view loads and may keep a navigation from happening in it.</summary>
	[Register ("android/webkit/WebViewClient", DoNotGenerateAcw = true)]
	public partial class WebViewClient : Java.Lang.Object
	{
		public WebViewClient ()
		{
		}

		protected WebViewClient (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		/// <summary>True keeps the web view from loading the address; the default lets it load.</summary>
		public virtual bool ShouldOverrideUrlLoading (WebView view, string url) => false;

		/// <summary>The default asks the older overload with the request's address.</summary>
		public virtual bool ShouldOverrideUrlLoading (WebView view, IWebResourceRequest request)
			=> ShouldOverrideUrlLoading (view, request?.Url?.ToString ());

		public virtual void OnPageStarted (WebView view, string url, Bitmap favicon)
		{
		}

		public virtual void OnPageFinished (WebView view, string url)
		{
		}

		public virtual WebResourceResponse ShouldInterceptRequest (WebView view, IWebResourceRequest request) => null;

		public virtual void OnReceivedError (WebView view, [GeneratedEnum] ClientError errorCode, string description, string failingUrl)
		{
		}

		public virtual void OnReceivedError (WebView view, IWebResourceRequest request, WebResourceError error)
		{
			if (request != null && request.IsForMainFrame)
				OnReceivedError (view, error.ErrorCode, error.Description, request.Url?.ToString ());
		}

		public virtual void OnReceivedHttpError (WebView view, IWebResourceRequest request, WebResourceResponse errorResponse)
		{
		}

		/// <summary>The default stops the load.</summary>
		public virtual void OnReceivedSslError (WebView view, SslErrorHandler handler, SslError error) => handler?.Cancel ();
	}

	/// <summary>Hears of what the page does beyond loading: its progress, its title, full-screen video.</summary>
	[Register ("android/webkit/WebChromeClient", DoNotGenerateAcw = true)]
	public partial class WebChromeClient : Java.Lang.Object
	{
		public WebChromeClient ()
		{
		}

		protected WebChromeClient (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		/// <summary>Told by the page when its full-screen view has been closed.</summary>
		[Register ("android/webkit/WebChromeClient$CustomViewCallback", DoNotGenerateAcw = true)]
		public partial interface ICustomViewCallback : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
		{
			void OnCustomViewHidden ();
		}

		public virtual void OnProgressChanged (WebView view, int newProgress)
		{
		}

		public virtual void OnReceivedTitle (WebView view, string title)
		{
		}

		public virtual void OnShowCustomView (View view, ICustomViewCallback callback)
		{
		}

		public virtual void OnHideCustomView ()
		{
		}
	}

	/// <summary>
	/// Shows web pages. Here it keeps the address of the page (Url, OriginalUrl) and the data it was given, and reports
	/// each load to its clients on the UI loop: ShouldInterceptRequest, OnPageStarted, OnProgressChanged(100),
	/// OnPageFinished. A later load or StopLoading drops the reports of a load not yet reported.
	/// </summary>
	[Register ("android/webkit/WebView", DoNotGenerateAcw = true)]
	public partial class WebView : ViewGroup
	{
		static readonly HttpClient pageClient = new HttpClient (new HttpClientHandler { AllowAutoRedirect = false });

		int loadGeneration;

		/// <summary>The server whose pages the web views fetch; the pages of other hosts are not fetched.</summary>
		public static System.Uri PageServer { get; set; }

		public WebView (Context context)
			: base (context)
		{
		}

		public WebView (Context context, IAttributeSet attrs)
			: base (context, attrs)
		{
		}

		public WebView (Context context, IAttributeSet attrs, int defStyleAttr)
			: base (context, attrs, defStyleAttr)
		{
		}

		protected WebView (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public WebSettings Settings { get; } = new WebSettings ();

		public WebViewClient WebViewClient { get; set; } = new WebViewClient ();

		public WebChromeClient WebChromeClient { get; set; }

		public void SetWebViewClient (WebViewClient client) => WebViewClient = client ?? new WebViewClient ();

		public void SetWebChromeClient (WebChromeClient client) => WebChromeClient = client;

		/// <summary>The address of the page shown.</summary>
		public string Url { get; private set; }

		/// <summary>The address first asked for in the load of the page shown, before any redirect.</summary>
		public string OriginalUrl { get; private set; }

		/// <summary>The data given by LoadDataWithBaseURL, or fetched from PageServer, for the page shown, else null.</summary>
		internal string Data { get; private set; }

		/// <summary>The title of the page shown, from its title element.</summary>
		public string Title {
			get {
				var match = Data == null ? null : Regex.Match (Data, "<title>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
				return match != null && match.Success ? WebUtility.HtmlDecode (match.Groups [1].Value.Trim ()) : null;
			}
		}

		/// <summary>The last script given to the page shown through a "javascript:" address, else null.</summary>
		public string Script { get; private set; }

		public override string ToString () => base.ToString () + (Url == null ? "" : " " + Url) + (Title == null ? "" : " \"" + Title + "\"")
			+ (Script == null ? "" : " script " + Script);

		int initialScale;

		public void SetInitialScale (int scaleInPercent) => initialScale = scaleInPercent;

		/// <summary>Loads the page at the address; a "javascript:" address runs a script on the page shown instead.</summary>
		public void LoadUrl (string url)
		{
			if (url == null)
				throw new ArgumentNullException (nameof (url));
			if (url.StartsWith ("javascript:", StringComparison.OrdinalIgnoreCase)) {
				Script = url.Substring ("javascript:".Length);
				return;
			}
			Load (url, url, null, false, false);
		}

		public void LoadDataWithBaseURL (string baseUrl, string data, string mimeType, string encoding, string historyUrl)
		{
			var url = string.IsNullOrEmpty (historyUrl) ? (string.IsNullOrEmpty (baseUrl) ? "about:blank" : baseUrl) : historyUrl;
			Load (url, url, data ?? string.Empty, false, false);
		}

		/// <summary>
		/// What the page does when it follows a link (a tap on it) or redirects to the address: the client may take the
		/// navigation (ShouldOverrideUrlLoading answers true); otherwise the page at the address is loaded.
		/// </summary>
		public void NavigateFromPage (string url, bool isRedirect = false)
		{
			if (url == null)
				throw new ArgumentNullException (nameof (url));
			var client = WebViewClient;
			if (client.ShouldOverrideUrlLoading (this, new WebResourceRequest (url, !isRedirect, isRedirect)))
				return;
			Load (url, isRedirect ? OriginalUrl ?? url : url, null, !isRedirect, isRedirect);
		}

		void Load (string url, string originalUrl, string data, bool hasGesture, bool isRedirect)
		{
			int generation = ++loadGeneration;
			Url = url;
			OriginalUrl = originalUrl;
			Data = data;
			Script = null;
			UiLoop.Post (() => {
				if (generation != loadGeneration)
					return;
				var client = WebViewClient;
				client.ShouldInterceptRequest (this, new WebResourceRequest (url, hasGesture, isRedirect));
				if (generation != loadGeneration)
					return;
				client.OnPageStarted (this, url, null);
				if (generation != loadGeneration)
					return;
				if (data == null && url.StartsWith (AssetPages, StringComparison.Ordinal)) {
					var asset = System.IO.Path.Combine (Android.Content.Res.AssetManager.Directory, url.Substring (AssetPages.Length));
					Data = File.Exists (asset) ? File.ReadAllText (asset) : null;
				} else if (data == null && IsOnPageServer (url)) {
					using var response = pageClient.Send (new HttpRequestMessage (HttpMethod.Get, url));
					if (generation != loadGeneration)
						return;
					var location = response.Headers.Location;
					if ((int) response.StatusCode >= 300 && (int) response.StatusCode < 400 && location != null) {
						NavigateFromPage (new System.Uri (new System.Uri (url), location).ToString (), true);
						return;
					}
					Data = response.Content.ReadAsStringAsync ().GetAwaiter ().GetResult ();
				}
				WebChromeClient?.OnProgressChanged (this, 100);
				if (generation != loadGeneration)
					return;
				WebViewClient.OnPageFinished (this, url);
			});
		}

		const string AssetPages = "file:///android_asset/";

		static bool IsOnPageServer (string url)
			=> PageServer != null && System.Uri.TryCreate (url, UriKind.Absolute, out var uri)
				&& uri.Scheme == PageServer.Scheme && uri.Host == PageServer.Host && uri.Port == PageServer.Port;

		/// <summary>Drops what is left to report of the load in progress.</summary>
		public void StopLoading () => loadGeneration++;

		public void ClearCache (bool includeDiskFiles)
		{
		}

		/// <summary>Scripts are not run here: the callback hears null, on the UI loop.</summary>
		public void EvaluateJavascript (string script, IValueCallback resultCallback)
		{
			if (resultCallback != null)
				UiLoop.Post (() => resultCallback.OnReceiveValue (null));
		}
	}

	/// <summary>The cookies of the web views, kept in memory for this run of the app, by domain and path.</summary>
	[Register ("android/webkit/CookieManager", DoNotGenerateAcw = true)]
	public partial class CookieManager : Java.Lang.Object
	{
		static readonly CookieManager instance = new CookieManager ();

		readonly object gate = new object ();
		CookieContainer cookies = new CookieContainer ();

		CookieManager ()
		{
		}

		public static CookieManager Instance => instance;

		public bool HasCookies {
			get {
				lock (gate)
					return cookies.GetAllCookies ().Count > 0;
			}
		}

		/// <summary>Sets a cookie for the address, given as a Set-Cookie header value ("name=value; path=/").</summary>
		public void SetCookie (string url, string value)
		{
			if (!System.Uri.TryCreate (url, UriKind.Absolute, out var uri) || string.IsNullOrWhiteSpace (value))
				return;
			lock (gate) {
				try {
					cookies.SetCookies (uri, value.Trim ());
				} catch (CookieException) {
				}
			}
		}

		/// <summary>The cookies sent with a request to the address, as a Cookie header value ("a=1; b=2"), or null.</summary>
		public string GetCookie (string url)
		{
			if (!System.Uri.TryCreate (url, UriKind.Absolute, out var uri))
				return null;
			lock (gate) {
				var header = cookies.GetCookieHeader (uri);
				return string.IsNullOrEmpty (header) ? null : header;
			}
		}

		/// <summary>Removes every cookie; the callback is then called, on the UI loop (with null: the value is not given here).</summary>
		public void RemoveAllCookies (IValueCallback callback)
		{
			lock (gate)
				cookies = new CookieContainer ();
			if (callback != null)
				UiLoop.Post (() => callback.OnReceiveValue (null));
		}
	}
}
