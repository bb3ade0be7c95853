using Android.App;
using Android.Views;
using Library.SelveTor.Portable.Torvarel;

namespace SelveTor.Droid.JourneyTrackAnItem
{
    /// <summary>
    /// Track an item for a guest. The tracking screen already serves anonymous users (anonymous
    /// token, no preview, no green banner); this screen only records the guest search view.
    /// </summary>
    [Activity(WindowSoftInputMode = SoftInput.AdjustResize)]
    internal class AnonTrackAnItemActivity : TrackAnItemActivity
    {
        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.Anon_TrackAnItemSearch;
    }
}
