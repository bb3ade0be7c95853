using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using Newtonsoft.Json;
using SelveTor.Droid.Base;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.JourneyMyHistory;
using SelveTor.Droid.RecycleView.Adapter;

namespace SelveTor.Droid.Activities
{
    /// <summary>
    /// Help: how redelivery works, opening hours, about the app and the customer help pages.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class HelpAndSupportActivity : BaseActivity
    {
        /// <summary>
        /// Set when the redelivery preview is opened from here, so its Start button goes on to book
        /// a redelivery; the preview clears it.
        /// </summary>
        public static bool NavigatedFromTheHelpPage { get; set; }

        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.HelpAndSupport;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_help_and_support);

            new CustomToolbar(this, StringResource.help_and_support);
            footer = new Footer(this, thisViewType);

            var rows = new List<RecyclerViewRowTitleDescription>
            {
                new HelpRow
                {
                    Title = StringResource.how_it_works,
                    Action = () =>
                    {
                        // Set before the preview starts, because the preview reads it when it
                        // opens and clears it afterwards.
                        NavigatedFromTheHelpPage = true;
                        TransitionHelper.StartActivity<RedeliveryPreviewActivity>(this, thisViewType, TransitionAnimationType.SlideUpDown);
                    }
                },
                new HelpRow
                {
                    Title = string.Format(StringResource.opening_hours, " "),
                    Action = ShowOpeningHours
                },
                new HelpRow
                {
                    Title = StringResource.about_the_app,
                    Action = () => TransitionHelper.StartActivity<AboutTheAppActivity>(this, thisViewType, TransitionAnimationType.SlideLeftRight)
                },
                new HelpRow
                {
                    Title = StringResource.help,
                    Action = () => LinkHelper.OpenUrl(this, UrlStringResource.contact_us)
                }
            };

            var recyclerView = FindViewById<RecyclerView>(Resource.Id.recycler_view);
            recyclerView.SetLayoutManager(new LinearLayoutManager(this));
            // The adapter runs each row's Action when the row is tapped.
            recyclerView.SetAdapter(new BaseListViewAdapter(this, rows));
        }

        /// <summary>
        /// Fetches the customer help opening hours for HelpOpeningHoursHelper, then shows them: the
        /// holiday hours while a holiday period is on display, else the regular hours.
        /// </summary>
        private async void ShowOpeningHours()
        {
            ShowLoadingDialog();
            // A failed fetch or parse shows the problem dialog and stays on this screen. A failed
            // parse throws before the assignment, so the previous HelpOpeningHourInstance is kept.
            try
            {
                var json = await HttpClientHelper.Instance.GetStringAsync(HelpCustomerExperienceUrl.Get());
                // Stored on the shared helper, which the opening hours screen and the holiday
                // check below both read.
                HelpOpeningHoursHelper.HelpOpeningHourInstance = JsonConvert.DeserializeObject<HelpOpeningHourResponseModel>(json);
            }
            catch (Exception)
            {
                // The dialog is hidden on both paths before anything else appears.
                HideLoadingDialog();
                AlertHelper.ShowOkDialog(this, null, StringResource.sorry_there_was_a_problem_, null, false);
                return;
            }
            HideLoadingDialog();

            var intent = new Intent(this, typeof(HelpOpeningHoursActivity));
            // The holiday flag is worked out after the fetch, from the hours just stored.
            intent.PutExtra(HelpOpeningHoursActivity.KeyIsHolidayHours, HelpOpeningHoursHelper.IsCurrentDateWithinDisplayPeriod());
            TransitionHelper.StartActivity(this, intent, thisViewType, TransitionAnimationType.SlideLeftRight);
        }

        /// <summary>
        /// A plain title row with a chevron.
        /// </summary>
        private class HelpRow : RecyclerViewRowTitleDescription
        {
            public override int GetRowLayoutResourceId()
            {
                // Every help row uses the same title-with-chevron layout.
                return Resource.Layout.recyclerview_title_row;
            }
        }
    }
}
