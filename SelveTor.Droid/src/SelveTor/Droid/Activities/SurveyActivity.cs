using Android.App;
using Android.Content.PM;
using Android.Views;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Torvarel;

namespace SelveTor.Droid.Activities
{
    /// <summary>
    /// The feedback survey.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class SurveyActivity : WebViewBaseActivity
    {
        /// <summary>
        /// Reported as the leave-feedback view when the screen renders.
        /// </summary>
        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.More_LeaveFeedback;

        /// <summary>
        /// Gives the page for the web view base to load.
        /// </summary>
        protected override string SetWebViewUrl()
        {
            return QualtricsSurveyUrl.GetQualtricsSurveyUrl();
        }
    }
}
