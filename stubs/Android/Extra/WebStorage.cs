// Stand-in for the Android platform (Mono.Android): the members the app's home, account and web screens use, added to
// the types of Extra/Periphery. A WebView here keeps no storage of its own, so the DOM storage switch is only recorded.

namespace Android.Webkit
{
	public partial class WebSettings
	{
		public bool DomStorageEnabled { get; set; }
	}
}
