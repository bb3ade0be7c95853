/*
 * Wraps one office row layout and fills it from an OfficeLocation, either as a competition entry
 * (type "MP") or as an office or postbox. The constructor must run first: it looks up every child
 * view inside ll_office_view and gives each a base font style. SetOffice then writes the texts,
 * marker and padding. The isListView and isInfoWindow flags change padding, line wrapping and
 * truncation. Every branch sets or clears each text field, so one instance can be reused for
 * different offices.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.ServicesNearYou;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.Adapter;

namespace SelveTor.Droid.SharedViews
{
    public class ServicesNearYouOfficeView
    {
        public LinearLayout ll_office_view;
        public ImageView iv_marker;
        public TextviewPrimary tv_distance;
        public TextviewPrimary tv_office_type;
        public TextviewPrimary tv_name_or_address;
        public TextviewPrimary tv_address;
        public TextviewPrimary tv_today_message;
        public TextviewPrimary tv_today_time;
        private Activity _activity;

        public ServicesNearYouOfficeView(Activity activity, View parentView)
        {
            _activity = activity;

            // Children are searched inside ll_office_view, not parentView, so parentView must
            // contain that layout; if it is absent, ll_office_view is null and the next lookup
            // throws.
            ll_office_view = parentView.FindViewById<LinearLayout>(Resource.Id.ll_office_view);
            iv_marker = ll_office_view.FindViewById<ImageView>(Resource.Id.iv_marker);
            tv_distance = ll_office_view.FindViewById<TextviewPrimary>(Resource.Id.tv_distance);
            tv_office_type = ll_office_view.FindViewById<TextviewPrimary>(Resource.Id.tv_office_type);
            tv_name_or_address = ll_office_view.FindViewById<TextviewPrimary>(Resource.Id.tv_name_or_address);
            tv_address = ll_office_view.FindViewById<TextviewPrimary>(Resource.Id.tv_address);
            tv_today_message = ll_office_view.FindViewById<TextviewPrimary>(Resource.Id.tv_today_message);
            tv_today_time = ll_office_view.FindViewById<TextviewPrimary>(Resource.Id.tv_today_time);

            // Base styles are set once here. SetOffice restyles only tv_name_or_address, so the
            // red XLarge bold competition style is undone when a later office takes the regular
            // branch.
            FontHelper.SetStyle(activity, tv_distance, string.Empty, FontSizeType.XSmall1, FontFaceType.Regular, ColorHelper.GreyHex666666);
            tv_distance.RemoveBasicStyle();
            FontHelper.SetStyle(activity, tv_office_type, string.Empty, FontSizeType.Large, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);
            tv_office_type.RemoveBasicStyle();
            FontHelper.SetStyle(activity, tv_name_or_address, string.Empty, FontSizeType.Large, FontFaceType.Regular, ColorHelper.RMGreyHex333333);
            tv_name_or_address.RemoveBasicStyle();
            FontHelper.SetStyle(activity, tv_address, string.Empty, FontSizeType.Large, FontFaceType.Regular, ColorHelper.RMGreyHex333333);
            tv_address.RemoveBasicStyle();
            FontHelper.SetStyle(activity, tv_today_message, string.Empty, FontSizeType.Large, FontFaceType.Bold, ColorHelper.GreyHex666666);
            tv_today_message.RemoveBasicStyle();
            FontHelper.SetStyle(activity, tv_today_time, string.Empty, FontSizeType.Large, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D);
            tv_today_time.RemoveBasicStyle();
        }

        public void SetOffice(OfficeLocation office, bool isListView = false, bool isInfoWindow = false)
        {
            // A null office returns early and leaves whatever the view showed before.
            if (office == null)
                return;

            // Left and right padding are zero in list view, and otherwise small_5 and
            // small_smallest_4. Top is small_5 only in an info window and otherwise keeps its
            // current value; bottom is never changed. For example, isListView true and
            // isInfoWindow false gives (0, current top, 0, current bottom).
            ll_office_view.SetPadding(isListView ? 0 : (int)ResourcesHelper.GetDimensionInPixels(_activity.ApplicationContext, Resource.Dimension.selvetor_element_padding_small_5),
                    isInfoWindow ? (int)ResourcesHelper.GetDimensionInPixels(_activity.ApplicationContext, Resource.Dimension.selvetor_element_padding_small_5) : ll_office_view.PaddingTop,
                    isListView ? 0 : (int)ResourcesHelper.GetDimensionInPixels(_activity.ApplicationContext, Resource.Dimension.selveTor_element_padding_small_smallest_4),
                    ll_office_view.PaddingBottom);

            //Competition marker
            if (office.Type == "MP")
            {
                // The marker is replaced only when the competition image resolves to a non-null
                // resource id; otherwise the previous image stays.
                if (ImageviewHelper.ImageExists(ServicesNearYouCompetitionManager.CurrentCompetitionModalImage, out int? resImageId) && resImageId != null)
                {
                    iv_marker?.SetImageResource(resImageId.Value);
                }
                tv_office_type.Text = ServicesNearYouCompetitionManager.CurrentCompetitionText;
                // Competition title and message may wrap whatever the view mode.
                tv_office_type.SetSingleLine(false);
                FontHelper.SetStyle(_activity, tv_name_or_address,
                    StringResource.enter_your_details_for_a_chance_to_win,
                    FontSizeType.XLarge,
                    FontFaceType.Bold,
                    ColorHelper.RedHexD40918);
                tv_name_or_address.SetSingleLine(false);
                // These fields are cleared so a reused view shows no values from a previous
                // office.
                tv_distance.Text = string.Empty;
                tv_address.Text = string.Empty;
                tv_today_message.Text = string.Empty;
                tv_today_time.Text = string.Empty;
            }
            else //Office or postbox
            {
                iv_marker.SetImageResource(ServicesNearYouAdapter.GetMarkerImage(office));
                // Distance is formatted from office.LocationDetails.Distance, so an office object
                // must carry LocationDetails.
                tv_distance.Text = ServicesNearYouHelper.GetDistanceFormatted(office.LocationDetails.Distance);
                tv_office_type.Text = ServicesNearYouHelper.GetOfficeTypeName(office);
                // Text wraps freely outside list view (map or info window) but is kept to one line
                // in list view.
                tv_office_type.SetSingleLine(isListView);
                FontHelper.SetStyle(_activity, tv_name_or_address,
                    ServicesNearYouHelper.GetAddressOrName(office, isListView),
                    FontSizeType.Large,
                    FontFaceType.Regular,
                    ColorHelper.RMGreyHex333333);
                tv_name_or_address.SetSingleLine(isListView);
                tv_address.Text = ServicesNearYouHelper.GetShortAddress(office, isListView);
                tv_address.SetSingleLine(isListView);

                // The opening model supplies the location type that picks the message colour, plus
                // the message and time strings.
                ServicesNearYouOpeningHoursModel openingData = ServicesNearYouHelper.GetOpeningMessageAndTime(office);
                tv_today_message.SetTextColor(ServicesNearYouAdapter.GetOpeningColor(openingData.locationType));
                tv_today_message.Text = openingData.message;
                tv_today_message.SetSingleLine(true);
                tv_today_time.Text = openingData.time;
                tv_today_time.SetSingleLine(true);
                // The opening time is truncated at the end in every mode, even where the other
                // fields may wrap.
                tv_today_time.EllipsizeAtEnd();

                // Only list view truncates these three fields to fit one line.
                if (isListView)
                {
                    tv_office_type.EllipsizeAtEnd();
                    tv_name_or_address.EllipsizeAtEnd();
                    tv_address.EllipsizeAtEnd();
                }
            }

            // The address line shows in list view or for parcel postbox or postbox types and is
            // hidden otherwise. A competition entry in list view is therefore visible but empty,
            // because its text was cleared above.
            if (isListView || ServicesNearYouHelper.IsParcelPostboxOrPostbox(office.Type))
                tv_address.Visibility = ViewStates.Visible;
            else
                tv_address.Visibility = ViewStates.Gone;
        }
    }
}
