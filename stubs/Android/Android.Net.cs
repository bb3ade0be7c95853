// Stand-in for the Android platform (Mono.Android): Android.Net.Uri, the address an intent carries.

using System;
using Android.Runtime;

namespace Android.Net
{
	/// <summary>A URI kept as its text, with the parts System.Uri reads from it.</summary>
	[Register ("android/net/Uri", DoNotGenerateAcw = true)]
	public abstract partial class Uri : Java.Lang.Object, Android.OS.IParcelable
	{
		protected Uri ()
		{
		}

		protected Uri (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public static Uri Parse (string uriString) => new StringUri (uriString ?? throw new ArgumentNullException (nameof (uriString)));

		public static Uri FromFile (Java.IO.File file) => new StringUri ("file://" + file.AbsolutePath);

		public static Uri FromParts (string scheme, string ssp, string fragment) => new StringUri (scheme + ":" + ssp + (fragment == null ? "" : "#" + fragment));

		public static Uri Empty { get; } = new StringUri ("");

		internal abstract string Text { get; }

		System.Uri Parsed => System.Uri.TryCreate (Text, UriKind.Absolute, out var parsed) ? parsed : null;

		public string Scheme {
			get {
				int colon = Text.IndexOf (':');
				return colon <= 0 ? null : Text.Substring (0, colon);
			}
		}

		public string SchemeSpecificPart {
			get {
				int colon = Text.IndexOf (':');
				return colon < 0 ? Text : Text.Substring (colon + 1);
			}
		}

		public string Host => Parsed?.Host;

		/// <summary>
		/// Android returns a port written in the text, such as :80 on http, but here a port equal
		/// to the scheme's default gives -1.
		/// </summary>
		public int Port => Parsed?.IsDefaultPort == false ? Parsed.Port : -1;

		public string Path => Parsed != null ? System.Uri.UnescapeDataString (Parsed.AbsolutePath) : Text;

		public string Query => Parsed == null || Parsed.Query.Length == 0 ? null : System.Uri.UnescapeDataString (Parsed.Query.Substring (1));

		public string Fragment => Parsed == null || Parsed.Fragment.Length == 0 ? null : System.Uri.UnescapeDataString (Parsed.Fragment.Substring (1));

		public string LastPathSegment {
			get {
				var path = Path?.TrimEnd ('/');
				if (string.IsNullOrEmpty (path))
					return null;
				return path.Substring (path.LastIndexOf ('/') + 1);
			}
		}

		public string GetQueryParameter (string key)
		{
			var query = Parsed?.Query;
			if (string.IsNullOrEmpty (query))
				return null;
			foreach (var pair in query.TrimStart ('?').Split ('&')) {
				int equals = pair.IndexOf ('=');
				var name = System.Uri.UnescapeDataString (equals < 0 ? pair : pair.Substring (0, equals));
				if (name == key)
					return equals < 0 ? string.Empty : System.Uri.UnescapeDataString (pair.Substring (equals + 1).Replace ('+', ' '));
			}
			return null;
		}

		public override string ToString () => Text;

		public override bool Equals (object obj) => obj is Uri other && other.Text == Text;

		public override int GetHashCode () => Text.GetHashCode ();

		sealed class StringUri : Uri
		{
			readonly string text;

			internal StringUri (string text) => this.text = text;

			internal override string Text => text;
		}
	}
}
