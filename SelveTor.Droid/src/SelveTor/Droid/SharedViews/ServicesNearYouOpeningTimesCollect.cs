/*
 * Fills the collection-times panel of a services-near-you office view. The constructor finds the
 * panel inside a parent view, writes fixed day labels and sets both time slots to "-". SetOffice
 * then shows the panel only for postbox-type offices and copies each matching business day's
 * closing time into its slot. It is the counterpart of the today/tomorrow opening-hours panel,
 * which is hidden for the same office types that this one shows.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Portable.Enums;

namespace SelveTor.Droid.SharedViews
{
    public class ServicesNearYouOpeningTimesCollect
    {
        /// <summary>
        /// Panel root; for offices that are not postbox types, its visibility is the only thing
        /// SetOffice changes.
        /// </summary>
        public LinearLayout ll_collection_times;

        /// <summary>
        /// Only the time values are kept as fields, since the day labels are not changed after
        /// construction.
        /// </summary>
        public TextviewPrimary text_view_mon_fri_time;
        public TextviewPrimary text_view_sat_time;

        public ServicesNearYouOpeningTimesCollect(Activity activity, View parentView)
        {
            ll_collection_times = parentView.FindViewById<LinearLayout>(Resource.Id.ll_collection_times);

            TextviewPrimary mon_fri = ll_collection_times.FindViewById<TextviewPrimary>(Resource.Id.text_view_mon_fri);
            FontHelper.SetStyle(activity, mon_fri, StringResource.mon_fri, FontSizeType._16SP, FontFaceType.Regular, ColorHelper.RMGreyHex333333);//Color=RMGreyHex333333=333333

            text_view_mon_fri_time = ll_collection_times.FindViewById<TextviewPrimary>(Resource.Id.text_view_mon_fri_time);
            FontHelper.SetStyle(activity, text_view_mon_fri_time, "-", FontSizeType._16SP, FontFaceType.Regular, ColorHelper.RMGreyHex333333);//Color=RMGreyHex333333=333333

            TextviewPrimary sat = ll_collection_times.FindViewById<TextviewPrimary>(Resource.Id.text_view_sat);
            FontHelper.SetStyle(activity, sat, StringResource.sat, FontSizeType._16SP, FontFaceType.Regular, ColorHelper.RMGreyHex333333);//Color=RMGreyHex333333=333333

            text_view_sat_time = ll_collection_times.FindViewById<TextviewPrimary>(Resource.Id.text_view_sat_time);
            FontHelper.SetStyle(activity, text_view_sat_time, "-", FontSizeType._16SP, FontFaceType.Regular, ColorHelper.RMGreyHex333333);//Color=RMGreyHex333333=333333
        }

        /// <summary>
        /// Only postbox types show this panel; every other office type hides it. Day labels with
        /// no matching entry are reset to "-" each time the office is set.
        /// </summary>
        public void SetOffice(OfficeLocation office)
        {
            bool isVisible = ServicesNearYouHelper.IsParcelPostboxOrPostbox(office.Type);
            if (isVisible)
            {
                ll_collection_times.Visibility = Android.Views.ViewStates.Visible;
                text_view_mon_fri_time.Text = "-";
                text_view_sat_time.Text = "-";
                // Days are matched by exact string, so a later entry for the same day overwrites
                // an earlier one, and the default case skips any other day name.
                foreach(Businessday businessday in office.BusinessDays)
                {
                    string time = "-";
                    System.Collections.Generic.List<Openingtime> openingTimes = businessday.OpeningTimes;
                    // Only the first opening-time entry is read, and only its ClosesAt, so a day
                    // with several entries shows the first entry's closing time. An empty list or
                    // a blank formatted result leaves "-"; for example, a Saturday entry with no
                    // opening times writes "-" to the Saturday slot.
                    if (openingTimes.Count> 0)
                    {
                        string temp = ServicesNearYouHelper.SchedulerTimeFormat(openingTimes[0].ClosesAt);
                        if (!string.IsNullOrWhiteSpace(temp))
                        {
                            time = temp;
                        }
                    }

                    switch (businessday.BusinessDay)
                    {
                        case "Monday-Friday":
                            text_view_mon_fri_time.Text = time;
                            break;
                        case "Saturday":
                            text_view_sat_time.Text = time;
                            break;
                        default:
                            break;
                    }
                }
            }
            else
            {
                ll_collection_times.Visibility = Android.Views.ViewStates.Gone;
            }
        }
    }
}
