/*
 * Fills an Android opening-hours table for one office. It shows seven weekday rows, each with up
 * to three open/close pairs. The constructor looks up and styles every view once, so it must run
 * before SetOffice, which can then be called any number of times with different offices. SetOffice
 * resets every row to visible and every time cell to the closed text. It then walks the office's
 * business days, formats their times through ServicesNearYouHelper and hides extra rows per day.
 * Last, it hides the extra rows of days that never matched, tracked in a local dictionary shared
 * by its two passes.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Library.SelveTor.Portable;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using SelveTor.iOS.JourneyServicesNearYou;

namespace SelveTor.Droid.SharedViews
{
    /// <summary>
    /// Holds only view references and no office data, so each SetOffice call rewrites the views
    /// entirely from the office passed in. The views belong to an Android layout, so both the
    /// constructor and SetOffice have to run on the thread that owns those views.
    /// </summary>
    public class ServicesNearYouOpeningTimes
    {
        /// <summary>
        /// Public so callers can reach the whole section; SetOffice shows it or hides it as a unit.
        /// </summary>
        public LinearLayout ll_opening_hours;
        /// <summary>
        /// Six cells per day: an open and a close cell for each of rows one, two and three. The
        /// digit in the name is the row number, and the open_1 and close_1 cells sit in the first
        /// row, which SetOffice never hides on its own.
        /// </summary>
        TextviewPrimary tv_mon_open_1_n, tv_mon_open_2_n, tv_mon_open_3_n, tv_mon_close_1_n, tv_mon_close_2_n, tv_mon_close_3_n;
        TextviewPrimary tv_tues_open_1_n, tv_tues_open_2_n, tv_tues_open_3_n, tv_tues_close_1_n, tv_tues_close_2_n, tv_tues_close_3_n;
        TextviewPrimary tv_wed_open_1_n, tv_wed_open_2_n, tv_wed_open_3_n, tv_wed_close_1_n, tv_wed_close_2_n, tv_wed_close_3_n;
        TextviewPrimary tv_thur_open_1_n, tv_thur_open_2_n, tv_thur_open_3_n, tv_thur_close_1_n, tv_thur_close_2_n, tv_thur_close_3_n;
        TextviewPrimary tv_fri_open_1_n, tv_fri_open_2_n, tv_fri_open_3_n, tv_fri_close_1_n, tv_fri_close_2_n, tv_fri_close_3_n;
        TextviewPrimary tv_sat_open_1_n, tv_sat_open_2_n, tv_sat_open_3_n, tv_sat_close_1_n, tv_sat_close_2_n, tv_sat_close_3_n;
        /// <summary>
        /// Every cell field declared in these seven lines appears both in the constructor's lookups
        /// and in SetOffice's reset array, so a new cell must be added in both places or it escapes
        /// one of them.
        /// </summary>
        TextviewPrimary tv_sun_open_1_n, tv_sun_open_2_n, tv_sun_open_3_n, tv_sun_close_1_n, tv_sun_close_2_n, tv_sun_close_3_n;
        TextviewPrimary tv_location_type, tv_address, tv_short_address, tv_titleOpeningHours;
        /// <summary>
        /// Second-row containers, one per day. SetOffice hides one when its day has no matching
        /// entry, when the day's OpeningTimes is null, or when the all-day flag is set for that
        /// day.
        /// </summary>
        LinearLayout ll_second_row_mon_n, ll_second_row_tues_n, ll_second_row_wed_n, ll_second_row_thur_n, ll_second_row_fri_n, ll_second_row_sat_n, ll_second_row_sun_n;
        /// <summary>
        /// Third-row containers, one per day. They are hidden in the same cases as the second rows,
        /// and also whenever a day has one or two entries, so they are the rows hidden most often.
        /// </summary>
        LinearLayout ll_third_row_mon_n, ll_third_row_tues_n, ll_third_row_wed_n, ll_third_row_thur_n, ll_third_row_fri_n, ll_third_row_sat_n, ll_third_row_sun_n;

        /// <summary>
        /// Looks up every view under the opening-hours layout once, so SetOffice can run repeatedly
        /// without new lookups. Every id listed must exist in the layout inflated into parentView.
        /// </summary>
        public ServicesNearYouOpeningTimes(Activity activity, View parentView)
        {
            // Every later lookup searches under this layout, so parentView must already contain
            // the inflated section. If this returns null, the very next FindViewById call on it
            // throws NullReferenceException.
            ll_opening_hours = parentView.FindViewById<LinearLayout>(Resource.Id.ll_opening_hours);
            // The column headers and day labels are styled once here; SetOffice only changes the
            // time cells and row visibility.
            FontHelper.SetStyle(activity, ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_titleOpen), StringResource.open, FontSizeType._16, FontFaceType.Light, ColorHelper.RMGreyHex333333);
            // The two header views are not kept in fields. They are found, given their text and
            // style once, and then left alone, because nothing in SetOffice changes them.
            FontHelper.SetStyle(activity, ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_titleClose), StringResource.close, FontSizeType._16, FontFaceType.Light, ColorHelper.RMGreyHex333333);

            // Each day label gets its text from StringResource here and is never rewritten by
            // SetOffice, so a change to how a day is labelled belongs in these seven lines.
            FontHelper.SetStyle(activity, ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_mon_n), StringResource.mon, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);
            FontHelper.SetStyle(activity, ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_tues_n), StringResource.tue, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);
            FontHelper.SetStyle(activity, ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_wed_n), StringResource.wed, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);
            FontHelper.SetStyle(activity, ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_thur_n), StringResource.thu, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);
            FontHelper.SetStyle(activity, ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_fri_n), StringResource.fri, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);
            FontHelper.SetStyle(activity, ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_sat_n), StringResource.sat, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);
            // After the labels, the constructor moves on to the forty-two time cells, which,
            // unlike the labels, SetOffice rewrites on every call.
            FontHelper.SetStyle(activity, ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_sun_n), StringResource.sun, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);

            // Every time cell starts with the "closed" text. A day that never appears in the
            // office data keeps this text in its first row.
            tv_mon_open_1_n = ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_mon_open_1_n);
            // SetStyle receives the text as well as the font and colour, so one call gives the
            // cell both its closed content and its look. SetOffice later changes only Text, so
            // this styling stays in place for every office shown.
            FontHelper.SetStyle(activity, tv_mon_open_1_n, StringResource.closed, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);
            // The second- and third-row cells are styled the same way as the first, so when
            // SetOffice shows an extra row, its cells already carry the same font size, face and
            // colour as row one.
            tv_mon_open_2_n = ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_mon_open_2_n);
            FontHelper.SetStyle(activity, tv_mon_open_2_n, StringResource.closed, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);
            tv_mon_open_3_n = ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_mon_open_3_n);
            FontHelper.SetStyle(activity, tv_mon_open_3_n, StringResource.closed, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);
            tv_mon_close_1_n = ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_mon_close_1_n);
            FontHelper.SetStyle(activity, tv_mon_close_1_n, StringResource.closed, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);
            tv_mon_close_2_n = ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_mon_close_2_n);
            FontHelper.SetStyle(activity, tv_mon_close_2_n, StringResource.closed, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);
            tv_mon_close_3_n = ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_mon_close_3_n);
            FontHelper.SetStyle(activity, tv_mon_close_3_n, StringResource.closed, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);

            // Tuesday follows the same lookup-then-style pattern as Monday. Field names and
            // resource ids share their spelling, so renaming an id in the layout means renaming it
            // here too.
            tv_tues_open_1_n = ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_tues_open_1_n);
            FontHelper.SetStyle(activity, tv_tues_open_1_n, StringResource.closed, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);
            tv_tues_open_2_n = ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_tues_open_2_n);
            FontHelper.SetStyle(activity, tv_tues_open_2_n, StringResource.closed, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);
            tv_tues_open_3_n = ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_tues_open_3_n);
            FontHelper.SetStyle(activity, tv_tues_open_3_n, StringResource.closed, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);
            tv_tues_close_1_n = ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_tues_close_1_n);
            FontHelper.SetStyle(activity, tv_tues_close_1_n, StringResource.closed, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);
            tv_tues_close_2_n = ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_tues_close_2_n);
            FontHelper.SetStyle(activity, tv_tues_close_2_n, StringResource.closed, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);
            tv_tues_close_3_n = ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_tues_close_3_n);
            FontHelper.SetStyle(activity, tv_tues_close_3_n, StringResource.closed, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);

            // FindViewById searches the whole subtree under ll_opening_hours and returns the first
            // view with a matching id, so every id in this section has to be unique within it.
            tv_wed_open_1_n = ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_wed_open_1_n);
            FontHelper.SetStyle(activity, tv_wed_open_1_n, StringResource.closed, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);
            tv_wed_open_2_n = ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_wed_open_2_n);
            FontHelper.SetStyle(activity, tv_wed_open_2_n, StringResource.closed, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);
            tv_wed_open_3_n = ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_wed_open_3_n);
            FontHelper.SetStyle(activity, tv_wed_open_3_n, StringResource.closed, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);
            tv_wed_close_1_n = ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_wed_close_1_n);
            FontHelper.SetStyle(activity, tv_wed_close_1_n, StringResource.closed, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);
            tv_wed_close_2_n = ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_wed_close_2_n);
            FontHelper.SetStyle(activity, tv_wed_close_2_n, StringResource.closed, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);
            tv_wed_close_3_n = ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_wed_close_3_n);
            FontHelper.SetStyle(activity, tv_wed_close_3_n, StringResource.closed, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);

            // If an id is missing from the layout, the field stays null. The constructor raises no
            // clear error for that, but SetOffice's reset loop would throw NullReferenceException
            // when it sets Text on the null cell.
            tv_thur_open_1_n = ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_thur_open_1_n);
            FontHelper.SetStyle(activity, tv_thur_open_1_n, StringResource.closed, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);
            tv_thur_open_2_n = ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_thur_open_2_n);
            FontHelper.SetStyle(activity, tv_thur_open_2_n, StringResource.closed, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);
            tv_thur_open_3_n = ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_thur_open_3_n);
            FontHelper.SetStyle(activity, tv_thur_open_3_n, StringResource.closed, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);
            tv_thur_close_1_n = ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_thur_close_1_n);
            FontHelper.SetStyle(activity, tv_thur_close_1_n, StringResource.closed, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);
            tv_thur_close_2_n = ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_thur_close_2_n);
            FontHelper.SetStyle(activity, tv_thur_close_2_n, StringResource.closed, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);
            tv_thur_close_3_n = ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_thur_close_3_n);
            FontHelper.SetStyle(activity, tv_thur_close_3_n, StringResource.closed, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);

            // The order of these lookups does not matter. What matters is that every field is
            // assigned before SetOffice first runs.
            tv_fri_open_1_n = ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_fri_open_1_n);
            FontHelper.SetStyle(activity, tv_fri_open_1_n, StringResource.closed, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);
            tv_fri_open_2_n = ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_fri_open_2_n);
            FontHelper.SetStyle(activity, tv_fri_open_2_n, StringResource.closed, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);
            tv_fri_open_3_n = ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_fri_open_3_n);
            FontHelper.SetStyle(activity, tv_fri_open_3_n, StringResource.closed, FontSizeType._16, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D);
            tv_fri_close_1_n = ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_fri_close_1_n);
            FontHelper.SetStyle(activity, tv_fri_close_1_n, StringResource.closed, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);
            tv_fri_close_2_n = ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_fri_close_2_n);
            FontHelper.SetStyle(activity, tv_fri_close_2_n, StringResource.closed, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);
            tv_fri_close_3_n = ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_fri_close_3_n);
            FontHelper.SetStyle(activity, tv_fri_close_3_n, StringResource.closed, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);

            // Saturday and Sunday are looked up and styled exactly like the weekdays. Nothing in
            // this class treats weekend days differently; any difference on screen comes from the
            // office data.
            tv_sat_open_1_n = ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_sat_open_1_n);
            FontHelper.SetStyle(activity, tv_sat_open_1_n, StringResource.closed, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);
            tv_sat_open_2_n = ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_sat_open_2_n);
            FontHelper.SetStyle(activity, tv_sat_open_2_n, StringResource.closed, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);
            tv_sat_open_3_n = ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_sat_open_3_n);
            FontHelper.SetStyle(activity, tv_sat_open_3_n, StringResource.closed, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);
            tv_sat_close_1_n = ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_sat_close_1_n);
            FontHelper.SetStyle(activity, tv_sat_close_1_n, StringResource.closed, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);
            tv_sat_close_2_n = ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_sat_close_2_n);
            FontHelper.SetStyle(activity, tv_sat_close_2_n, StringResource.closed, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);
            tv_sat_close_3_n = ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_sat_close_3_n);
            FontHelper.SetStyle(activity, tv_sat_close_3_n, StringResource.closed, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);

            // Sunday's six cells complete the forty-two cells that SetOffice resets and fills.
            tv_sun_open_1_n = ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_sun_open_1_n);
            FontHelper.SetStyle(activity, tv_sun_open_1_n, StringResource.closed, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);
            tv_sun_open_2_n = ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_sun_open_2_n);
            FontHelper.SetStyle(activity, tv_sun_open_2_n, StringResource.closed, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);
            tv_sun_open_3_n = ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_sun_open_3_n);
            FontHelper.SetStyle(activity, tv_sun_open_3_n, StringResource.closed, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);
            tv_sun_close_1_n = ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_sun_close_1_n);
            FontHelper.SetStyle(activity, tv_sun_close_1_n, StringResource.closed, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);
            tv_sun_close_2_n = ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_sun_close_2_n);
            FontHelper.SetStyle(activity, tv_sun_close_2_n, StringResource.closed, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);
            tv_sun_close_3_n = ll_opening_hours.FindViewById<TextviewPrimary>(Resource.Id.tv_sun_close_3_n);
            FontHelper.SetStyle(activity, tv_sun_close_3_n, StringResource.closed, FontSizeType._16, FontFaceType.Regular, ColorHelper.RMGreyHex333333);

            // The second and third rows per day are kept as fields so SetOffice can hide them. The
            // first row has no field because it is never hidden on its own, only together with the
            // whole section.
            ll_second_row_mon_n = ll_opening_hours.FindViewById<LinearLayout>(Resource.Id.ll_second_row_mon_n);
            ll_second_row_tues_n = ll_opening_hours.FindViewById<LinearLayout>(Resource.Id.ll_second_row_tues_n);
            ll_second_row_wed_n = ll_opening_hours.FindViewById<LinearLayout>(Resource.Id.ll_second_row_wed_n);
            ll_second_row_thur_n = ll_opening_hours.FindViewById<LinearLayout>(Resource.Id.ll_second_row_thur_n);
            ll_second_row_fri_n = ll_opening_hours.FindViewById<LinearLayout>(Resource.Id.ll_second_row_fri_n);
            ll_second_row_sat_n = ll_opening_hours.FindViewById<LinearLayout>(Resource.Id.ll_second_row_sat_n);
            // All fourteen row fields must be non-null, because SetOffice's reset loop sets
            // Visibility on each one without a check.
            ll_second_row_sun_n = ll_opening_hours.FindViewById<LinearLayout>(Resource.Id.ll_second_row_sun_n);

            // The third rows are looked up the same way as the second rows. The two sets are kept
            // apart because SetOffice hides third rows in more cases than second rows.
            ll_third_row_mon_n = ll_opening_hours.FindViewById<LinearLayout>(Resource.Id.ll_third_row_mon_n);
            ll_third_row_tues_n = ll_opening_hours.FindViewById<LinearLayout>(Resource.Id.ll_third_row_tues_n);
            ll_third_row_wed_n = ll_opening_hours.FindViewById<LinearLayout>(Resource.Id.ll_third_row_wed_n);
            ll_third_row_thur_n = ll_opening_hours.FindViewById<LinearLayout>(Resource.Id.ll_third_row_thur_n);
            ll_third_row_fri_n = ll_opening_hours.FindViewById<LinearLayout>(Resource.Id.ll_third_row_fri_n);
            ll_third_row_sat_n = ll_opening_hours.FindViewById<LinearLayout>(Resource.Id.ll_third_row_sat_n);
            ll_third_row_sun_n = ll_opening_hours.FindViewById<LinearLayout>(Resource.Id.ll_third_row_sun_n);
        }

        /// <summary>
        /// Fills up to three open/close pairs per weekday from office.BusinessDays. Each day shows
        /// one, two or three rows, depending on the office type, the number of entries and whether
        /// the first entry is complete.
        /// </summary>
        public void SetOffice(OfficeLocation office)
        {
            // Postbox and parcel postbox locations hide the whole section, so none of the per-day
            // rows below are touched for them.
            if (ServicesNearYouHelper.IsParcelPostboxOrPostbox(office.Type))
            {
                // Gone rather than Invisible, so the hidden section takes up no space in the
                // parent layout.
                ll_opening_hours.Visibility = ViewStates.Gone;
                // Returning here leaves the per-day texts and row visibility from any earlier
                // office as they were. They are hidden along with the section and get reset on the
                // next call for an office that is not a postbox.
                return;
            }
            // The section is made visible again here because the same instance can be given a
            // different office later, and a previous postbox office would have left it hidden.
            ll_opening_hours.Visibility = ViewStates.Visible;
            // Rows and time cells are put back to their starting state so nothing from a
            // previous office carries over.
            foreach (LinearLayout row in new[] { ll_second_row_mon_n, ll_second_row_tues_n, ll_second_row_wed_n, ll_second_row_thur_n, ll_second_row_fri_n, ll_second_row_sat_n, ll_second_row_sun_n,
                ll_third_row_mon_n, ll_third_row_tues_n, ll_third_row_wed_n, ll_third_row_thur_n, ll_third_row_fri_n, ll_third_row_sat_n, ll_third_row_sun_n })
            {
                // This undoes every Gone set by an earlier call. Without it, a day hidden for one
                // office would stay hidden for the next, even if that office lists three entries
                // for the day.
                row.Visibility = ViewStates.Visible;
            }
            // The arrays are built afresh on each call and must list the same fields the
            // constructor assigns. A cell missing here would keep the text of the previous office.
            foreach (TextviewPrimary cell in new[] {
                tv_mon_open_1_n, tv_mon_open_2_n, tv_mon_open_3_n, tv_mon_close_1_n, tv_mon_close_2_n, tv_mon_close_3_n,
                tv_tues_open_1_n, tv_tues_open_2_n, tv_tues_open_3_n, tv_tues_close_1_n, tv_tues_close_2_n, tv_tues_close_3_n,
                tv_wed_open_1_n, tv_wed_open_2_n, tv_wed_open_3_n, tv_wed_close_1_n, tv_wed_close_2_n, tv_wed_close_3_n,
                tv_thur_open_1_n, tv_thur_open_2_n, tv_thur_open_3_n, tv_thur_close_1_n, tv_thur_close_2_n, tv_thur_close_3_n,
                tv_fri_open_1_n, tv_fri_open_2_n, tv_fri_open_3_n, tv_fri_close_1_n, tv_fri_close_2_n, tv_fri_close_3_n,
                tv_sat_open_1_n, tv_sat_open_2_n, tv_sat_open_3_n, tv_sat_close_1_n, tv_sat_close_2_n, tv_sat_close_3_n,
                tv_sun_open_1_n, tv_sun_open_2_n, tv_sun_open_3_n, tv_sun_close_1_n, tv_sun_close_2_n, tv_sun_close_3_n })
            {
                // Only Text is reset here. The font face, size and colour set by the constructor
                // stay as they were.
                cell.Text = StringResource.closed;
            }

            // Each value stays true until a business day with that name and a non-null
            // OpeningTimes list is seen. Any day still true after the loop gets its second and
            // third rows hidden, leaving only the first row with the "closed" text.
            Dictionary<string, bool> weekday = new Dictionary<string, bool>
            {
                { "Monday",true },
                { "Tuesday",true },
                { "Wednesday",true },
                { "Thursday",true },
                { "Friday",true },
                { "Saturday",true },
                { "Sunday",true }
            };

            // Each business day is matched by its exact English name, case-sensitively. A name
            // that matches none of the cases fills no views and leaves its day marked as missing
            // in the weekday map.
            foreach (Businessday item in office.BusinessDays)
            {
                // office.BusinessDays must be a non-null collection, because foreach over null
                // throws. An empty collection leaves all seven days marked missing, so every day
                // shows only its first row with the closed text. The list is read once into a
                // local so every check below looks at the same list.
                List<Openingtime> openingTimes = item.OpeningTimes;
                // A day whose OpeningTimes is null is skipped entirely, so the weekday map still
                // treats it as missing and its extra rows are hidden after the loop.
                if (openingTimes != null)
                {
                    // When this is true, only the first row is shown for the day, and the extra
                    // rows are hidden whatever the helper formats into them.
                    bool isAlldayHyphen = false;
                    // The count check comes first, and the || stops evaluation there, so
                    // openingTimes[0] is only read when the list has at least one entry. A first
                    // entry with a blank open or close time counts as having no usable hours.
                    if (openingTimes.Count == 0 || string.IsNullOrWhiteSpace(openingTimes[0].OpensAt) || string.IsNullOrWhiteSpace(openingTimes[0].ClosesAt))
                    {
                        // Example: a first entry with an OpensAt value but a whitespace-only
                        // ClosesAt sets the flag here. The day then shows one row, whatever the
                        // later entries hold.
                        isAlldayHyphen = true;
                    }
                    else if ((office?.Type == "DO" || office?.Type == "PFWD") && openingTimes.Count == 1)
                    {
                        // For type codes DO and PFWD, a single complete entry also sets the flag,
                        // so such a day shows one row. With two or more entries these types skip
                        // this branch, and since the chain is else-if, the lunch check below is
                        // skipped as well.
                        isAlldayHyphen = true;
                    }
                    else if (ServicesNearYouHelper.IsPostOfficeAndRMShop(office?.Type))
                    {
                        // Types the helper reports as post office or shop set the flag when the
                        // first entry lacks either lunch time. When both lunch times are present,
                        // the flag stays false and the entry count decides which rows remain.
                        if (string.IsNullOrWhiteSpace(openingTimes[0].LunchStartsAt) || string.IsNullOrWhiteSpace(openingTimes[0].LunchEndsAt))
                        {
                            // So for these types, a first entry with opening and closing times but
                            // no lunch break still shows as a single row.
                            isAlldayHyphen = true;
                        }
                    }

                    // The model is built for every non-null list, including empty ones. Its
                    // open/close values are formatted into all six views before the visibility
                    // checks run, so the text is always refreshed even for rows that are then
                    // hidden.
                    ServicesNearYouOpeningTimesModel openingTimesModel = ServicesNearYouHelper.GetOpeningTime(office?.Type, openingTimes);

                    // The switch has no default. For a name outside the seven cases, the model
                    // computed above is simply discarded, and the loop goes on to the next
                    // business day.
                    switch (item.BusinessDay)
                    {
                        case "Monday":
                            // Marking the day as seen stops the loop after this one from hiding
                            // its rows. A duplicate Monday entry overwrites the texts set by an
                            // earlier one.
                            weekday["Monday"] = false;
                            // GetOpeningTime decides which values land in the model's three pairs,
                            // and SchedulerTimeFormat turns each one into display text. Row one
                            // always receives open1 and close1, even when the flag then hides rows
                            // two and three.
                            tv_mon_open_1_n.Text = ServicesNearYouHelper.SchedulerTimeFormat(openingTimesModel.open1);
                            tv_mon_close_1_n.Text = ServicesNearYouHelper.SchedulerTimeFormat(openingTimesModel.close1);
                            tv_mon_open_2_n.Text = ServicesNearYouHelper.SchedulerTimeFormat(openingTimesModel.open2);
                            tv_mon_close_2_n.Text = ServicesNearYouHelper.SchedulerTimeFormat(openingTimesModel.close2);
                            tv_mon_open_3_n.Text = ServicesNearYouHelper.SchedulerTimeFormat(openingTimesModel.open3);
                            tv_mon_close_3_n.Text = ServicesNearYouHelper.SchedulerTimeFormat(openingTimesModel.close3);
                            // continue goes to the next business day, so the row-count check below
                            // is skipped. Both extra rows are already hidden, so the check would
                            // add nothing.
                            if (isAlldayHyphen)
                            {
                                ll_second_row_mon_n.Visibility = ViewStates.Gone;
                                ll_third_row_mon_n.Visibility = ViewStates.Gone;
                                // Inside a switch, continue applies to the enclosing foreach.
                                // Nothing follows the switch in the loop body, so a break here
                                // would end this case the same way.
                                continue;
                            }

                            // One or two entries need at most two rows, so only the third row is
                            // hidden. The second row keeps its visibility even when there is a
                            // single entry. Example: two entries show rows one and two; three or
                            // more show all three.
                            if (openingTimes.Count <= 2)
                            {
                                ll_third_row_mon_n.Visibility = ViewStates.Gone;
                            }
                            // With three or more entries, both extra rows stay visible as the
                            // reset left them. Entries past the third have no cells and do not
                            // appear, because the model carries only three pairs.
                            break;
                        case "Tuesday":
                            // Same steps as Monday: mark the day seen, fill all three pairs, then
                            // hide rows by the all-day flag or the entry count.
                            weekday["Tuesday"] = false;
                            tv_tues_open_1_n.Text = ServicesNearYouHelper.SchedulerTimeFormat(openingTimesModel.open1);
                            tv_tues_close_1_n.Text = ServicesNearYouHelper.SchedulerTimeFormat(openingTimesModel.close1);
                            tv_tues_open_2_n.Text = ServicesNearYouHelper.SchedulerTimeFormat(openingTimesModel.open2);
                            tv_tues_close_2_n.Text = ServicesNearYouHelper.SchedulerTimeFormat(openingTimesModel.close2);
                            tv_tues_open_3_n.Text = ServicesNearYouHelper.SchedulerTimeFormat(openingTimesModel.open3);
                            tv_tues_close_3_n.Text = ServicesNearYouHelper.SchedulerTimeFormat(openingTimesModel.close3);
                            // Hiding here affects Tuesday's rows alone. The flag is recomputed for
                            // each business day, so Monday's result has no bearing on Tuesday.
                            if (isAlldayHyphen)
                            {
                                ll_second_row_tues_n.Visibility = ViewStates.Gone;
                                ll_third_row_tues_n.Visibility = ViewStates.Gone;
                                continue;
                            }

                            // Example: two Tuesday entries give a Count of 2, so the third row
                            // goes and rows one and two show the first two pairs. An empty list
                            // never reaches this check, because a Count of 0 already set the flag
                            // and left through continue.
                            if (openingTimes.Count <= 2)
                            {
                                ll_third_row_tues_n.Visibility = ViewStates.Gone;
                            }
                            break;
                        case "Wednesday":
                            // Same steps as Monday for Wednesday.
                            weekday["Wednesday"] = false;
                            tv_wed_open_1_n.Text = ServicesNearYouHelper.SchedulerTimeFormat(openingTimesModel.open1);
                            tv_wed_close_1_n.Text = ServicesNearYouHelper.SchedulerTimeFormat(openingTimesModel.close1);
                            tv_wed_open_2_n.Text = ServicesNearYouHelper.SchedulerTimeFormat(openingTimesModel.open2);
                            tv_wed_close_2_n.Text = ServicesNearYouHelper.SchedulerTimeFormat(openingTimesModel.close2);
                            tv_wed_open_3_n.Text = ServicesNearYouHelper.SchedulerTimeFormat(openingTimesModel.open3);
                            tv_wed_close_3_n.Text = ServicesNearYouHelper.SchedulerTimeFormat(openingTimesModel.close3);
                            // The flag depends on the first entry and the office type, so the same
                            // Wednesday list can show one row for one office type and two or three
                            // rows for another.
                            if (isAlldayHyphen)
                            {
                                ll_second_row_wed_n.Visibility = ViewStates.Gone;
                                ll_third_row_wed_n.Visibility = ViewStates.Gone;
                                continue;
                            }

                            if (openingTimes.Count <= 2)
                            {
                                ll_third_row_wed_n.Visibility = ViewStates.Gone;
                            }
                            break;
                        case "Thursday":
                            // Same steps as Monday for Thursday.
                            weekday["Thursday"] = false;
                            tv_thur_open_1_n.Text = ServicesNearYouHelper.SchedulerTimeFormat(openingTimesModel.open1);
                            tv_thur_close_1_n.Text = ServicesNearYouHelper.SchedulerTimeFormat(openingTimesModel.close1);
                            tv_thur_open_2_n.Text = ServicesNearYouHelper.SchedulerTimeFormat(openingTimesModel.open2);
                            tv_thur_close_2_n.Text = ServicesNearYouHelper.SchedulerTimeFormat(openingTimesModel.close2);
                            tv_thur_open_3_n.Text = ServicesNearYouHelper.SchedulerTimeFormat(openingTimesModel.open3);
                            tv_thur_close_3_n.Text = ServicesNearYouHelper.SchedulerTimeFormat(openingTimesModel.close3);
                            if (isAlldayHyphen)
                            {
                                ll_second_row_thur_n.Visibility = ViewStates.Gone;
                                ll_third_row_thur_n.Visibility = ViewStates.Gone;
                                // After continue, Thursday is already marked as seen, so the
                                // missing-day loop at the end leaves its rows as set here.
                                continue;
                            }

                            if (openingTimes.Count <= 2)
                            {
                                ll_third_row_thur_n.Visibility = ViewStates.Gone;
                            }
                            break;
                        case "Friday":
                            // Same steps as Monday for Friday.
                            weekday["Friday"] = false;
                            tv_fri_open_1_n.Text = ServicesNearYouHelper.SchedulerTimeFormat(openingTimesModel.open1);
                            tv_fri_close_1_n.Text = ServicesNearYouHelper.SchedulerTimeFormat(openingTimesModel.close1);
                            tv_fri_open_2_n.Text = ServicesNearYouHelper.SchedulerTimeFormat(openingTimesModel.open2);
                            tv_fri_close_2_n.Text = ServicesNearYouHelper.SchedulerTimeFormat(openingTimesModel.close2);
                            tv_fri_open_3_n.Text = ServicesNearYouHelper.SchedulerTimeFormat(openingTimesModel.open3);
                            tv_fri_close_3_n.Text = ServicesNearYouHelper.SchedulerTimeFormat(openingTimesModel.close3);
                            if (isAlldayHyphen)
                            {
                                ll_second_row_fri_n.Visibility = ViewStates.Gone;
                                ll_third_row_fri_n.Visibility = ViewStates.Gone;
                                continue;
                            }

                            // The count check runs only when the flag is false, which means Count
                            // is at least one here.
                            if (openingTimes.Count <= 2)
                            {
                                ll_third_row_fri_n.Visibility = ViewStates.Gone;
                            }
                            break;
                        case "Saturday":
                            // Same steps as Monday for Saturday.
                            weekday["Saturday"] = false;
                            tv_sat_open_1_n.Text = ServicesNearYouHelper.SchedulerTimeFormat(openingTimesModel.open1);
                            tv_sat_close_1_n.Text = ServicesNearYouHelper.SchedulerTimeFormat(openingTimesModel.close1);
                            tv_sat_open_2_n.Text = ServicesNearYouHelper.SchedulerTimeFormat(openingTimesModel.open2);
                            tv_sat_close_2_n.Text = ServicesNearYouHelper.SchedulerTimeFormat(openingTimesModel.close2);
                            tv_sat_open_3_n.Text = ServicesNearYouHelper.SchedulerTimeFormat(openingTimesModel.open3);
                            tv_sat_close_3_n.Text = ServicesNearYouHelper.SchedulerTimeFormat(openingTimesModel.close3);
                            if (isAlldayHyphen)
                            {
                                ll_second_row_sat_n.Visibility = ViewStates.Gone;
                                ll_third_row_sat_n.Visibility = ViewStates.Gone;
                                continue;
                            }

                            // Exactly three Saturday entries keep all three rows; any count above
                            // two gives the same layout.
                            if (openingTimes.Count <= 2)
                            {
                                ll_third_row_sat_n.Visibility = ViewStates.Gone;
                            }
                            break;
                        case "Sunday":
                            // Sunday uses else-if instead of continue, with the same effect: when
                            // the all-day flag is set, the count check never runs.
                            weekday["Sunday"] = false;
                            tv_sun_open_1_n.Text = ServicesNearYouHelper.SchedulerTimeFormat(openingTimesModel.open1);
                            tv_sun_close_1_n.Text = ServicesNearYouHelper.SchedulerTimeFormat(openingTimesModel.close1);
                            tv_sun_open_2_n.Text = ServicesNearYouHelper.SchedulerTimeFormat(openingTimesModel.open2);
                            tv_sun_close_2_n.Text = ServicesNearYouHelper.SchedulerTimeFormat(openingTimesModel.close2);
                            tv_sun_open_3_n.Text = ServicesNearYouHelper.SchedulerTimeFormat(openingTimesModel.open3);
                            tv_sun_close_3_n.Text = ServicesNearYouHelper.SchedulerTimeFormat(openingTimesModel.close3);
                            if (isAlldayHyphen)
                            {
                                ll_second_row_sun_n.Visibility = ViewStates.Gone;
                                ll_third_row_sun_n.Visibility = ViewStates.Gone;
                            }
                            else if (openingTimes.Count <= 2)
                            {
                                // As for the other days, a Sunday list with one or two entries
                                // keeps its second row visible and hides only the third.
                                ll_third_row_sun_n.Visibility = ViewStates.Gone;
                            }
                            break;
                    }
                }
            }

            //not open days set hidden for opening time
            foreach (KeyValuePair<string, bool> item in weekday)
            {
                // Days that were seen with a false value keep whatever visibility the first loop
                // gave them.
                if (item.Value)
                {
                    // Only days still marked true reach this switch. The keys are the dictionary's
                    // own literals, so each one matches a case.
                    switch (item.Key)
                    {
                        case "Monday":
                            // The first row stays visible and still holds the closed text from the
                            // reset loop, so a missing Monday reads as closed on a single line.
                            ll_second_row_mon_n.Visibility = ViewStates.Gone;
                            ll_third_row_mon_n.Visibility = ViewStates.Gone;
                            break;
                        case "Tuesday":
                            ll_second_row_tues_n.Visibility = ViewStates.Gone;
                            ll_third_row_tues_n.Visibility = ViewStates.Gone;
                            break;
                        case "Wednesday":
                            ll_second_row_wed_n.Visibility = ViewStates.Gone;
                            ll_third_row_wed_n.Visibility = ViewStates.Gone;
                            break;
                        case "Thursday":
                            ll_second_row_thur_n.Visibility = ViewStates.Gone;
                            ll_third_row_thur_n.Visibility = ViewStates.Gone;
                            break;
                        case "Friday":
                            ll_second_row_fri_n.Visibility = ViewStates.Gone;
                            ll_third_row_fri_n.Visibility = ViewStates.Gone;
                            break;
                        case "Saturday":
                            ll_second_row_sat_n.Visibility = ViewStates.Gone;
                            ll_third_row_sat_n.Visibility = ViewStates.Gone;
                            break;
                        case "Sunday":
                            // Sunday is handled like every other missing day. After this loop,
                            // each day shows one, two or three rows as decided in the first pass.
                            ll_second_row_sun_n.Visibility = ViewStates.Gone;
                            ll_third_row_sun_n.Visibility = ViewStates.Gone;
                            break;
                    }
                }
            }
        }
    }
}
