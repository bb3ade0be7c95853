/*
 * Shows an opening-hours screen with a close link, a bold header and either holiday-period dates
 * or the regular weekly hours, chosen by a boolean intent extra. OnCreate reads the extra, finds
 * the views and reads the padding dimensions, then calls GetTitleText before one of the two layout
 * builders, so the header is always the first view added to ll_main. Both builders read the shared
 * HelpOpeningHoursHelper.HelpOpeningHourInstance and add no rows when it, or the data they need,
 * is null or empty. Only the first holiday period is ever shown.
 */
using System;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using SelveTor.Droid.Base;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using SelveTor.Droid.CustomWidgets;

namespace SelveTor.Droid.Activities
{
    using Enums = Library.SelveTor.Portable.Enums;
    using Environment = System.Environment;

    [Android.App.Activity(ScreenOrientation = ScreenOrientation.Portrait,
        WindowSoftInputMode = SoftInput.StateHidden | SoftInput.AdjustPan)]
    public class HelpOpeningHoursActivity : BaseActivity
    {
        /// <summary>
        /// Stays false when the extra is absent, so a plain launch shows regular hours.
        /// </summary>
        bool isHolidayHours = false;
        /// <summary>
        /// Callers put a boolean under this key; true selects the holiday layout and holiday
        /// header.
        /// </summary>
        public static string KeyIsHolidayHours = "key_is_holiday_hours";
        LinearLayout ll_main;
        /// <summary>
        /// Pixel paddings stay zero until OnCreate reads them, so the layout builders must run
        /// after that point.
        /// </summary>
        int padLarge = 0;
        int padLarge20 = 0;

        public override TorvarelViewType ViewToTrackOnRender => null;

        #region Activity Life Cycle
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            this.SetContentView(Resource.Layout.activity_opening_hours);


            #region Intent Object
            if (IntentHelper.ContainsKey(Intent, HelpOpeningHoursActivity.KeyIsHolidayHours))
            {
                isHolidayHours = Intent.GetBooleanExtra(HelpOpeningHoursActivity.KeyIsHolidayHours, false);
                // From here the flag is held in isHolidayHours, and the key is cleared from the
                // intent through IntentHelper once it has been read.
                IntentHelper.ClearKey(Intent, HelpOpeningHoursActivity.KeyIsHolidayHours);
            }

            #endregion

            #region Views and Events

            var tv_close = FindViewById<TextviewPrimary>(Resource.Id.tv_close);
            FontHelper.SetStyle(this, tv_close, StringResource.close, Enums.FontSizeType.FONT_18, Enums.FontFaceType.NORMAL, ColorHelper.RedHexD40918);

            tv_close.Click += (sender, e) =>
            {
                // Closing only finishes the activity; no result is returned to the caller.
                Finish();
            };

            #endregion

            ll_main = FindViewById<LinearLayout>(Resource.Id.ll_main);

            // The cast drops any fraction of the dimension, for example 16.5 pixels becomes 16.
            padLarge = (int)ResourcesHelper.GetDimension(this, Resource.Dimension.padding_large);
            padLarge20 = (int)ResourcesHelper.GetDimension(this, Resource.Dimension.padding_large_20);

            // The header goes in first so it sits above the hour rows, and it uses padLarge, which
            // is read just above.
            GetTitleText(isHolidayHours);
            if (isHolidayHours)
            {
                GetLayoutForHolidayHours();
            }
            else
            {
                GetLayoutForRegularHours();
            }

        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Adds one row per display date of the first holiday period, each with a left margin of
        /// padLarge. A row reads "day: closed" when its status matches the closed resource string,
        /// ignoring case, and "day: from to to" otherwise, with times in 12-hour form. Today's row
        /// gets the today suffix and a bold face, and all other rows use the normal face. With no
        /// instance, no periods or no display dates, nothing is added.
        /// </summary>
        private void GetLayoutForHolidayHours()
        {
            DateTime currDate = DateTime.Now.ToUniversalTime();
            var dateStr = string.Empty;
            if (HelpOpeningHoursHelper.HelpOpeningHourInstance != null)
            {
                if (HelpOpeningHoursHelper.HelpOpeningHourInstance.HolidayPeriods != null && HelpOpeningHoursHelper.HelpOpeningHourInstance.HolidayPeriods.Count > 0)
                {
                    // Only HolidayPeriods[0] is expanded into dates; any further periods are not
                    // shown.
                    var displayDateList = HelpOpeningHoursHelper.GetHolidayPeriodDisplayDates(HelpOpeningHoursHelper.HelpOpeningHourInstance.HolidayPeriods[0]);
                    
                    if (displayDateList != null && displayDateList.Count > 0)
                    {
                        
                        for (int j = 0; j < displayDateList.Count; j++)
                        {
                            
                            TextviewPrimary tv_holiday = new TextviewPrimary(this);
                            var param = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
                            param.SetMargins(padLarge, 0, 0, 0);
                            tv_holiday.LayoutParameters = param;

                            string day = string.Empty;

                            // Falls back to the raw day string when the conversion gives null or
                            // empty, so a date that cannot be formatted still appears as it came.
                            day = HelpOpeningHoursHelper.ConvertToSpecifiedDateFormat(displayDateList[j].Day, "d MMM yyyy");
                            if (string.IsNullOrEmpty(day))
                            {
                                day = displayDateList[j].Day;
                            }

                            if (string.Equals(displayDateList[j].Status, StringResource.closed, StringComparison.OrdinalIgnoreCase))
                            {
                                dateStr = $"{day}: {StringResource.closed}";
                            }
                            else
                            {
                                dateStr = $"{day}: {HelpOpeningHoursHelper.ConvertTo12HourTimeFormat(displayDateList[j].From)} to {HelpOpeningHoursHelper.ConvertTo12HourTimeFormat(displayDateList[j].To)}";
                            }

                            // Today is judged on the raw day string, not on the formatted one, so
                            // the fallback above does not affect the check.
                            if (HelpOpeningHoursHelper.IsTodaysDate(displayDateList[j].Day))
                            {
                                dateStr = $"{dateStr}{StringResource.today_}";
                                tv_holiday.Text = dateStr;
                                FontHelper.SetStyle(this, tv_holiday, dateStr, Enums.FontSizeType.FONT_14, Enums.FontFaceType.BOLD, ColorHelper.BlackHex2A2A2D);
                            }
                            else
                            {
                                FontHelper.SetStyle(this, tv_holiday, dateStr, Enums.FontSizeType.FONT_14, Enums.FontFaceType.NORMAL, ColorHelper.BlackHex2A2A2D);
                            }
                            // Rows are added in list order, so the screen keeps the order
                            // GetHolidayPeriodDisplayDates returns.
                            ll_main.AddView(tv_holiday);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Builds the bold header, with padLarge above and below it. In holiday mode with a titled
        /// first period, the title is put before the opening_hours resource, which is formatted
        /// with Environment.NewLine as argument {0}. For example, the title "Easter" gives "Easter
        /// " followed by that formatted text. Holiday mode with no instance, no periods or an empty
        /// title falls back to the same "Regular" header as non-holiday mode.
        /// </summary>
        private void GetTitleText(bool isHoliday)
        {
            TextviewPrimary tv_holidayText = new TextviewPrimary(this);
            string headerStr = string.Empty;
            var param = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
            param.SetMargins(0, padLarge, 0, padLarge);
            if (isHoliday && HelpOpeningHoursHelper.HelpOpeningHourInstance != null
                && HelpOpeningHoursHelper.HelpOpeningHourInstance.HolidayPeriods != null
                && HelpOpeningHoursHelper.HelpOpeningHourInstance.HolidayPeriods.Count > 0)
            {
                if (!string.IsNullOrEmpty(HelpOpeningHoursHelper.HelpOpeningHourInstance.HolidayPeriods[0]?.Title))
                {
                    headerStr = $"{HelpOpeningHoursHelper.HelpOpeningHourInstance.HolidayPeriods[0]?.Title} {string.Format(StringResource.opening_hours, Environment.NewLine)}";
                }
                else
                {
                    headerStr = $"Regular {string.Format(StringResource.opening_hours, Environment.NewLine)}";
                }
            }
            else
            {
                headerStr = $"Regular {string.Format(StringResource.opening_hours, Environment.NewLine)}";
            }
            FontHelper.SetStyle(this, tv_holidayText, headerStr, Enums.FontSizeType.FONT_20, Enums.FontFaceType.BOLD, ColorHelper.BlackHex2A2A2D);
            tv_holidayText.LayoutParameters = param;
            ll_main.AddView(tv_holidayText);
        }
        /// <summary>
        /// Builds a vertical container with a top margin of padLarge that holds three rows: Monday
        /// to Friday, Saturday and Sunday, each as "label: from to to" in 12-hour form. Only the
        /// instance and NormalHours are null-checked here; if either is null, nothing is added
        /// under the header.
        /// </summary>
        private void GetLayoutForRegularHours()
        {
            if (HelpOpeningHoursHelper.HelpOpeningHourInstance != null)
            {
                if(HelpOpeningHoursHelper.HelpOpeningHourInstance.NormalHours != null)
                {
                    var normalHours = HelpOpeningHoursHelper.HelpOpeningHourInstance.NormalHours;
                    var param = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
                    param.SetMargins(0, padLarge, 0, 0);

                    LinearLayout ll_vertical = new LinearLayout(this);
                    ll_vertical.Orientation = Orientation.Vertical;
                    ll_vertical.LayoutParameters = param;

                    #region Weekday
                    TextviewPrimary tv_weekday = new TextviewPrimary(this);
                    string day = $"Monday to Friday: {HelpOpeningHoursHelper.ConvertTo12HourTimeFormat(normalHours.Weekday.From)} to {HelpOpeningHoursHelper.ConvertTo12HourTimeFormat(normalHours.Weekday.To)}";
                    FontHelper.SetStyle(this, tv_weekday, day, Enums.FontSizeType.FONT_14, Enums.FontFaceType.NORMAL, ColorHelper.BlackHex2A2A2D);
                    #endregion

                    #region Saturday
                    TextviewPrimary tv_saturday = new TextviewPrimary(this);
                    string saturdayHours = $"Saturday: {HelpOpeningHoursHelper.ConvertTo12HourTimeFormat(normalHours.Saturday.From)} to {HelpOpeningHoursHelper.ConvertTo12HourTimeFormat(normalHours.Saturday.To)}";
                    FontHelper.SetStyle(this, tv_saturday, saturdayHours, Enums.FontSizeType.FONT_14, Enums.FontFaceType.NORMAL, ColorHelper.BlackHex2A2A2D);
                    #endregion

                    #region Sunday
                    TextviewPrimary tv_sunday = new TextviewPrimary(this);
                    string sundayHours = $"Sunday: {HelpOpeningHoursHelper.ConvertTo12HourTimeFormat(normalHours.Sunday.From)} to {HelpOpeningHoursHelper.ConvertTo12HourTimeFormat(normalHours.Sunday.To)}";
                    FontHelper.SetStyle(this, tv_sunday, sundayHours, Enums.FontSizeType.FONT_14, Enums.FontFaceType.NORMAL, ColorHelper.BlackHex2A2A2D);
                    #endregion

                    // The order of these calls sets the on-screen order: weekdays, then Saturday,
                    // then Sunday.
                    ll_vertical.AddView(tv_weekday);
                    ll_vertical.AddView(tv_saturday);
                    ll_vertical.AddView(tv_sunday);
                    // The whole block is added as a single child after the header, so its top
                    // margin separates it from the title.
                    ll_main.AddView(ll_vertical);
                }
            }
        }

        #endregion
    }
}
