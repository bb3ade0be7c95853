/*
 * Fragment that shows how long a collection slot stays reserved, with a tooltip and an expired
 * state. NewInstance stores only the minutes and seconds parts of the starting time in the
 * fragment arguments. OnCreateView rebuilds the time from them, inflates and styles the views,
 * then assigns Time so the counter text appears. The host pushes new values through Time, and each
 * set refreshes the counter text and its spoken description while the views exist. Calling
 * TimeExpired freezes Time, hides the counter and shows the expired message, and nothing here
 * clears that state.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.Enums;
using SelveTor.Droid.HelperUI;
using System;

namespace SelveTor.Droid.JourneyConsumerCollections;

public class ConsumerCollectionsReservationTimeFragment : Fragment
{
    /// <summary>
    /// Argument keys written by NewInstance and read back in OnCreateView.
    /// </summary>
    private const string KeyInitialMinutes = "key_initial_minutes";
    private const string KeyInitialSeconds = "key_initial_seconds";

    private Context context;

    private TextviewPrimary tvReservationTimeText;
    private TextviewPrimary tvReservationTimeValue;
    private TextviewPrimary tvReservationTimeExpired;
    private LinearLayout llReservationTimeCounter;
    private ImageView ivTooltip;
    private TimeSpan time;

    private int initialMinutes;
    private int initialSeconds;

    private bool timeExpired;
    private View reservationTimeView;

    /// <summary>
    /// Once TimeExpired has run, every set is ignored. Before the view exists a set only stores the
    /// value, and OnCreateView then overwrites it with the starting time.
    /// </summary>
    public TimeSpan Time
    {
        get { return time; }
        set
        {
            if (!timeExpired)
            {
                time = value;
                if (tvReservationTimeValue != null)
                {
                    tvReservationTimeValue.Text = ConsumerCollectionsHelper.GetReservedTimeString(time);
                    // TalkBack reads the "reserved for" label followed by the spoken form of the
                    // displayed time.
                    llReservationTimeCounter.ContentDescription = $"{StringResource.reserved_for} {SelveTor.Droid.Accessibility.TalkBackHelper.ReadTime(tvReservationTimeValue.Text)}";
                }
            }
        }
    }

    public static ConsumerCollectionsReservationTimeFragment NewInstance(TimeSpan initialTime)
    {
        var fragment = new ConsumerCollectionsReservationTimeFragment();
        var args = new Bundle();
        // Only the minutes and seconds components are stored, so hours are dropped: 1 h 5 min 30 s
        // is saved as 5 and 30 and rebuilt as 330 seconds.
        args.PutInt(KeyInitialMinutes, initialTime.Minutes);
        args.PutInt(KeyInitialSeconds, initialTime.Seconds);
        fragment.Arguments = args;

        return fragment;
    }

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
        // A missing key leaves the field at 0, so the rebuilt time can be zero.
        if (Arguments.ContainsKey(KeyInitialMinutes))
        {
            initialMinutes = Arguments.GetInt(KeyInitialMinutes);
        }

        if (Arguments.ContainsKey(KeyInitialSeconds))
        {
            initialSeconds = Arguments.GetInt(KeyInitialSeconds);
        }

        reservationTimeView = inflater.Inflate(Resource.Layout.consumer_collections_reservation_time, container, false);
        // This context is kept for styling and for the tooltip dialog.
        context = reservationTimeView.Context;

        tvReservationTimeExpired = reservationTimeView.FindViewById<TextviewPrimary>(Resource.Id.tvReservationTimeExpired);
        FontHelper.SetStyle(context, tvReservationTimeExpired, StringResource.reservation_expired, FontSizeType.L2, FontFaceType.Regular, ColorHelper.RedHexD40918);
        // Invisible rather than Gone keeps its layout space, and TimeExpired swaps it with the
        // counter in the same way.
        tvReservationTimeExpired.Visibility = ViewStates.Invisible;

        llReservationTimeCounter = reservationTimeView.FindViewById<LinearLayout>(Resource.Id.llReservationTimeCounter);

        tvReservationTimeText = reservationTimeView.FindViewById<TextviewPrimary>(Resource.Id.tvReservationTimeText);
        FontHelper.SetStyle(context, tvReservationTimeText, StringResource.reserved_for, FontSizeType.L2, FontFaceType.Regular, ColorHelper.DarkGreyHex6C6C6C);

        tvReservationTimeValue = reservationTimeView.FindViewById<TextviewPrimary>(Resource.Id.tvReservationTimeValue);
        FontHelper.SetStyle(context, tvReservationTimeValue, string.Empty, FontSizeType.L2, FontFaceType.Bold, ColorHelper.GreenHex47831E);

        // Must come after tvReservationTimeValue is found so the setter writes the text. For
        // example, 4 and 30 give 270 seconds.
        Time = TimeSpan.FromSeconds(initialMinutes * 60 + initialSeconds);

        ivTooltip = reservationTimeView.FindViewById<ImageView>(Resource.Id.ivReservationTimeInfo);
        ImageviewHelper.SetImageResource(ivTooltip, Resource.Drawable.icon_tooltip_question, null, ShowTooltip);
        ivTooltip.ContentDescription = AccessibilityResource.help;

        return reservationTimeView;
    }

    /// <summary>
    /// Touches views, so it must be called after OnCreateView. Setting the flag first makes every
    /// later Time update a no-op.
    /// </summary>
    public void TimeExpired()
    {
        timeExpired = true;
        llReservationTimeCounter.Visibility = ViewStates.Invisible;
        tvReservationTimeExpired.Visibility = ViewStates.Visible;
    }

    private void ShowTooltip()
    {
        // Shown with no title, and uses the context captured in OnCreateView.
        TooltipDialog.Show(context, null, StringResource.collection_slots_are_reserved_for_a_limited_);
    }
}
