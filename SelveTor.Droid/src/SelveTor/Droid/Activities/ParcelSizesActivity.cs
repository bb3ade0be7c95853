/*
 * Shows the parcel size restrictions page in an Android screen locked to portrait. The web view
 * handling comes from WebViewBaseActivity, and this class only supplies the page address and a
 * null view type for render tracking.
 */
using Android.App;
using Android.OS;
using AndroidX.AppCompat.App;
using Library.SelveTor.Portable;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;

namespace SelveTor.Droid.Activities
{
    /// <summary>
    /// The soft keyboard starts hidden, and it pans the window rather than resizing it.
    /// </summary>
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = Android.Views.SoftInput.AdjustPan | Android.Views.SoftInput.StateHidden)]
    public class ParcelSizesActivity : WebViewBaseActivity
    {
        public override TorvarelViewType ViewToTrackOnRender => null;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        protected override string SetWebViewUrl()
        {
            return UrlStringResource.send_an_item_restrictions_items_sizes;
        }
    }
}
