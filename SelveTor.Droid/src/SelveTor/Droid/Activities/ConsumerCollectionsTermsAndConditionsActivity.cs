/*
 * Shows the consumer collections terms and conditions in a web view. This subclass supplies only
 * the page address and no tracked view type.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Library.SelveTor.Portable.Network;
using ApiUrls = Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Torvarel;
using SelveTor.Droid.Activities;

namespace SelveTor.Droid.Activities
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan | SoftInput.StateHidden)]
    public class ConsumerCollectionsTermsAndConditionsActivity : WebViewBaseActivity
    {
        /// <summary>
        /// This screen gives no Torvarel view type of its own.
        /// </summary>
        public override TorvarelViewType ViewToTrackOnRender
        {
            get => null;
        }
        /// <summary>
        /// Adds nothing to the base setup; it only forwards the saved state.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        /// <summary>
        /// The address comes from ApiUrls.ConsumerCollectionsUrl each time this is called.
        /// </summary>
        protected override string SetWebViewUrl() => ApiUrls.ConsumerCollectionsUrl.GetConsumerCollectionsUrl();
    }
}
