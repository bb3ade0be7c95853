/*
 * Shows the personal customers' terms and conditions page in a portrait-only Android screen.
 * WebViewBaseActivity provides the web view handling, and this class only chooses the address and
 * returns null for render tracking.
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
    /// The keyboard starts hidden, and it pans the window instead of resizing it when it opens.
    /// </summary>
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = Android.Views.SoftInput.AdjustPan | Android.Views.SoftInput.StateHidden)]
    public class PersonalCustomersTermsAndConditionsActivity : WebViewBaseActivity
    {
        public override TorvarelViewType ViewToTrackOnRender => null;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        protected override string SetWebViewUrl()
        {
            return UrlStringResource.send_an_item_terms_and_conditions;
        }
    }
}
