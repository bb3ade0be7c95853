/*
 * Fills the today/tomorrow opening-hours panel of a services-near-you office view. The constructor
 * finds the panel in a parent view, labels the two rows and sets all twelve time slots, three
 * open/close pairs per day, to the closed text. For postbox-type offices SetOffice hides the
 * panel, because those offices show the collection-times panel instead. Otherwise it asks
 * ServicesNearYouHelper for an array whose first two models are today and tomorrow. It copies each
 * model's three open and close strings into the matching slots, then shows only as many pairs as
 * the model's TodayCount asks for.
 */
using Android.App;
using Android.Widget;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Portable.Enums;
using System.Globalization;
using SelveTor.iOS.JourneyServicesNearYou;
using Library.SelveTor.Portable.Utils;
using Android.Views;

namespace SelveTor.Droid.SharedViews
{
    public class ServicesNearYouOpeningTimesTodayTomorrow
    {
        /// <summary>
        /// Panel root; SetOffice toggles its visibility on IsParcelPostboxOrPostbox, the opposite
        /// way to the collection-times panel.
        /// </summary>
        public LinearLayout ll_opening_hours_today_tomorrow;

        /// <summary>
        /// Today's slots: open_n and close_n form pair n, filled from open1..open3 and
        /// close1..close3 of the first model.
        /// </summary>
        public TextviewPrimary tv_today_open_1;
        public TextviewPrimary tv_today_open_2;
        public TextviewPrimary tv_today_open_3;
        public TextviewPrimary tv_today_close_1;
        public TextviewPrimary tv_today_close_2;
        public TextviewPrimary tv_today_close_3;

        /// <summary>
        /// Tomorrow's slots, paired the same way and filled from the second model.
        /// </summary>
        public TextviewPrimary tv_tomorrow_open_1;
        public TextviewPrimary tv_tomorrow_open_2;
        public TextviewPrimary tv_tomorrow_open_3;
        public TextviewPrimary tv_tomorrow_close_1;
        public TextviewPrimary tv_tomorrow_close_2;
        public TextviewPrimary tv_tomorrow_close_3;
        /// <summary>
        /// The parent view must contain the panel layout, since every later lookup is made through
        /// it.
        /// </summary>
        public ServicesNearYouOpeningTimesTodayTomorrow(Activity activity, View parentView)
        {
            ll_opening_hours_today_tomorrow = parentView.FindViewById<LinearLayout>(Resource.Id.ll_opening_hours_today_tomorrow);

            TextviewPrimary today = ll_opening_hours_today_tomorrow.FindViewById<TextviewPrimary>(Resource.Id.text_view_today);
            // Today's label goes through invariant-culture title casing, which upper-cases the
            // first letter of each word, so a resource like "today" shows as "Today"; the tomorrow
            // label below is used as written.
            FontHelper.SetStyle(activity, today, CultureInfo.InvariantCulture.TextInfo.ToTitleCase(StringResource.today), FontSizeType._16SP, FontFaceType.Regular, ColorHelper.RMGreyHex333333);//Color=RMGreyHex333333=333333

            TextviewPrimary tomorrow = ll_opening_hours_today_tomorrow.FindViewById<TextviewPrimary>(Resource.Id.text_view_tomorrow);
            FontHelper.SetStyle(activity, tomorrow, StringResource.tomorrow, FontSizeType._16SP, FontFaceType.Regular, ColorHelper.RMGreyHex333333);//Color=RMGreyHex333333=333333

            tv_today_open_1 = ll_opening_hours_today_tomorrow.FindViewById<TextviewPrimary>(Resource.Id.tv_today_open_1);
            // Every slot starts as the closed text, so a slot reads closed until SetOffice writes
            // a value into it.
            FontHelper.SetStyle(activity, tv_today_open_1, StringResource.closed, FontSizeType._16SP, FontFaceType.Regular, ColorHelper.RMGreyHex333333);//Color=RMGreyHex333333=333333
            tv_today_open_2 = ll_opening_hours_today_tomorrow.FindViewById<TextviewPrimary>(Resource.Id.tv_today_open_2);
            FontHelper.SetStyle(activity, tv_today_open_2, StringResource.closed, FontSizeType._16SP, FontFaceType.Regular, ColorHelper.RMGreyHex333333);//Color=RMGreyHex333333=333333
            tv_today_open_3 = ll_opening_hours_today_tomorrow.FindViewById<TextviewPrimary>(Resource.Id.tv_today_open_3);
            FontHelper.SetStyle(activity, tv_today_open_3, StringResource.closed, FontSizeType._16SP, FontFaceType.Regular, ColorHelper.RMGreyHex333333);//Color=RMGreyHex333333=333333
            tv_today_close_1 = ll_opening_hours_today_tomorrow.FindViewById<TextviewPrimary>(Resource.Id.tv_today_close_1);
            FontHelper.SetStyle(activity, tv_today_close_1, StringResource.closed, FontSizeType._16SP, FontFaceType.Regular, ColorHelper.RMGreyHex333333);//Color=RMGreyHex333333=333333
            tv_today_close_2 = ll_opening_hours_today_tomorrow.FindViewById<TextviewPrimary>(Resource.Id.tv_today_close_2);
            FontHelper.SetStyle(activity, tv_today_close_2, StringResource.closed, FontSizeType._16SP, FontFaceType.Regular, ColorHelper.RMGreyHex333333);//Color=RMGreyHex333333=333333
            tv_today_close_3 = ll_opening_hours_today_tomorrow.FindViewById<TextviewPrimary>(Resource.Id.tv_today_close_3);
            FontHelper.SetStyle(activity, tv_today_close_3, StringResource.closed, FontSizeType._16SP, FontFaceType.Regular, ColorHelper.RMGreyHex333333);//Color=RMGreyHex333333=333333
            
            tv_tomorrow_open_1 = ll_opening_hours_today_tomorrow.FindViewById<TextviewPrimary>(Resource.Id.tv_tomorrow_open_1);
            FontHelper.SetStyle(activity, tv_tomorrow_open_1, StringResource.closed, FontSizeType._16SP, FontFaceType.Regular, ColorHelper.RMGreyHex333333);//Color=RMGreyHex333333=333333
            tv_tomorrow_open_2 = ll_opening_hours_today_tomorrow.FindViewById<TextviewPrimary>(Resource.Id.tv_tomorrow_open_2);
            FontHelper.SetStyle(activity, tv_tomorrow_open_2, StringResource.closed, FontSizeType._16SP, FontFaceType.Regular, ColorHelper.RMGreyHex333333);//Color=RMGreyHex333333=333333
            tv_tomorrow_open_3 = ll_opening_hours_today_tomorrow.FindViewById<TextviewPrimary>(Resource.Id.tv_tomorrow_open_3);
            FontHelper.SetStyle(activity, tv_tomorrow_open_3, StringResource.closed, FontSizeType._16SP, FontFaceType.Regular, ColorHelper.RMGreyHex333333);//Color=RMGreyHex333333=333333
            tv_tomorrow_close_1 = ll_opening_hours_today_tomorrow.FindViewById<TextviewPrimary>(Resource.Id.tv_tomorrow_close_1);
            FontHelper.SetStyle(activity, tv_tomorrow_close_1, StringResource.closed, FontSizeType._16SP, FontFaceType.Regular, ColorHelper.RMGreyHex333333);//Color=RMGreyHex333333=333333
            tv_tomorrow_close_2 = ll_opening_hours_today_tomorrow.FindViewById<TextviewPrimary>(Resource.Id.tv_tomorrow_close_2);
            FontHelper.SetStyle(activity, tv_tomorrow_close_2, StringResource.closed, FontSizeType._16SP, FontFaceType.Regular, ColorHelper.RMGreyHex333333);//Color=RMGreyHex333333=333333
            tv_tomorrow_close_3 = ll_opening_hours_today_tomorrow.FindViewById<TextviewPrimary>(Resource.Id.tv_tomorrow_close_3);
            FontHelper.SetStyle(activity, tv_tomorrow_close_3, StringResource.closed, FontSizeType._16SP, FontFaceType.Regular, ColorHelper.RMGreyHex333333);//Color=RMGreyHex333333=333333
        }

        public void SetOffice(OfficeLocation office)
        {
            // This is the same test the collection-times panel uses, so for one office exactly one
            // of the two panels ends up visible once both get SetOffice.
            bool isVisible = ServicesNearYouHelper.IsParcelPostboxOrPostbox(office.Type);
            if (isVisible)
            {
                // The early return means postbox offices never reach the helper call and leave the
                // slots untouched.
                ll_opening_hours_today_tomorrow.Visibility = Android.Views.ViewStates.Gone;
                return;
            }
            // The panel is made visible before the data check, so it shows even when the helper
            // returns too few models.
            ll_opening_hours_today_tomorrow.Visibility = ViewStates.Visible;
            // The helper builds the per-day models; only indexes 0 and 1 are read, and any further
            // entries are ignored.
            ServicesNearYouOpeningTimesModel[] openingTimesData = ServicesNearYouHelper.GetOpeningTimesTodayTomorrow(office);
            // With fewer than two models the method returns with slot text and visibility as they
            // were, which on a new view means every slot reads closed.
            if (openingTimesData.Length < 2)
                return;
            ServicesNearYouOpeningTimesModel todayModel = openingTimesData[0];
            ServicesNearYouOpeningTimesModel tomorrowModel = openingTimesData[1];

            // Text is copied whether or not a pair will be shown, so hidden slots still hold the
            // model's value.
            tv_today_open_1.Text =  todayModel.open1;
            tv_today_open_2.Text = todayModel.open2;
            tv_today_open_3.Text = todayModel.open3;
            tv_today_close_1.Text = todayModel.close1;
            tv_today_close_2.Text = todayModel.close2;
            tv_today_close_3.Text = todayModel.close3;

            tv_tomorrow_open_1.Text = tomorrowModel.open1;
            tv_tomorrow_open_2.Text = tomorrowModel.open2;
            tv_tomorrow_open_3.Text = tomorrowModel.open3;
            tv_tomorrow_close_1.Text = tomorrowModel.close1;
            tv_tomorrow_close_2.Text = tomorrowModel.close2;
            tv_tomorrow_close_3.Text = tomorrowModel.close3;

            // TodayCount sets how many open/close pairs are shown: 1 hides pairs two and three, 2
            // hides pair three. Any other value, including 3 or 0, shows all three.
            // Pairs two and three are set back to visible first, so a reused view shows every
            // slot a later office has.
            tv_today_open_2.Visibility = ViewStates.Visible;
            tv_today_close_2.Visibility = ViewStates.Visible;
            tv_today_open_3.Visibility = ViewStates.Visible;
            tv_today_close_3.Visibility = ViewStates.Visible;
            // Example: TodayCount 2 skips this branch, takes the next one and hides only the third
            // open and close slots, leaving pairs one and two visible.
            if (todayModel.TodayCount == 1)
            {
                tv_today_open_2.Visibility = ViewStates.Gone;
                tv_today_close_2.Visibility = ViewStates.Gone;
                tv_today_open_3.Visibility = ViewStates.Gone;
                tv_today_close_3.Visibility = ViewStates.Gone;
            }
            else if (todayModel.TodayCount == 2)
            {
                // Pair one is never hidden by this method, whatever TodayCount holds.
                tv_today_open_3.Visibility = ViewStates.Gone;
                tv_today_close_3.Visibility = ViewStates.Gone;
            }

            tv_tomorrow_open_2.Visibility = ViewStates.Visible;
            tv_tomorrow_close_2.Visibility = ViewStates.Visible;
            tv_tomorrow_open_3.Visibility = ViewStates.Visible;
            tv_tomorrow_close_3.Visibility = ViewStates.Visible;
            // Tomorrow's pair count is read from the second model's TodayCount, with the same
            // rules as for today.
            if (tomorrowModel.TodayCount == 1)
            {
                tv_tomorrow_open_2.Visibility = ViewStates.Gone;
                tv_tomorrow_close_2.Visibility = ViewStates.Gone;
                tv_tomorrow_open_3.Visibility = ViewStates.Gone;
                tv_tomorrow_close_3.Visibility = ViewStates.Gone;
            }
            else if (tomorrowModel.TodayCount == 2)
            {
                tv_tomorrow_open_3.Visibility = ViewStates.Gone;
                tv_tomorrow_close_3.Visibility = ViewStates.Gone;
            }
        }
    }
}
