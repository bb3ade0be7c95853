// Stand-in for the Android platform (Mono.Android): Android.Net.Http, the certificate errors a web view meets.

using System;
using Android.Runtime;

namespace Android.Net.Http
{
	public enum SslErrorType
	{
		NotYetValid = 0,
		Expired = 1,
		IdMismatch = 2,
		Untrusted = 3,
		DateInvalid = 4,
		Invalid = 5,
	}

	/// <summary>A certificate problem met while loading a page.</summary>
	[Register ("android/net/http/SslError", DoNotGenerateAcw = true)]
	public partial class SslError : Java.Lang.Object
	{
		internal SslError (SslErrorType error, string url)
		{
			PrimaryError = error;
			Url = url;
		}

		public SslErrorType PrimaryError { get; }

		public string Url { get; }

		public override string ToString () => "primary error: " + (int) PrimaryError + " url: " + Url;
	}
}
