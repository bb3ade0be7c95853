/*
 * Shows the chosen office's name, formatted address and distance, plus a directions link, on the
 * thank-you screen. OnCreate takes the title and a JSON-serialized OfficeLocation from the
 * arguments, and OnCreateView fills the layout from them. When tapped, the directions link reuses
 * the same office.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Library.SelveTor.Portable.Enums;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using ColorHelper = Library.SelveTor.Shared.Helper.ColorHelper;
using AndroidX.Fragment.App;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Utils;

namespace SelveTor.Droid.JourneyRedelivery
{
    public class RedeliveryInflightThankYouOfficeFragment : Fragment
    {
        public static string KeyTitle = "key_title";
        public static string KeyOffice = "key_office";

        /// <summary>
        /// Stays null if no arguments were given; every use below handles null.
        /// </summary>
        OfficeLocation office;
        string title = string.Empty;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            if (Arguments != null)
            {
                title = Arguments.GetString(KeyTitle);
                // Reverses the JsonHelper.Serialize call made by the activity's
                // ShowOfficeFragment.
                office = JsonHelper.Deserialize<OfficeLocation>(Arguments.GetString(KeyOffice));
            }
        }


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_redelivery_inflight_thankyou_office, container, false);

            FontHelper.SetStyle(Activity, view.FindViewById<TextviewPrimary>(Resource.Id.textview_title), title, FontSizeType.XXLarge, FontFaceType.Bold, ColorHelper.White, null, false);
            FontHelper.SetStyle(Activity, view.FindViewById<TextviewPrimary>(Resource.Id.textview_office_name), office?.OfficeDetails?.Name, FontSizeType.XLarge, FontFaceType.BoldCondensedIt, ColorHelper.White, null, false);
            // The address is formatted only when an office exists; otherwise an empty string is
            // shown.
            FontHelper.SetStyle(Activity, view.FindViewById<TextviewPrimary>(Resource.Id.textview_office_address), office == null ? "" : RedeliveryHelper.GetAddressFormatted(office), FontSizeType.XLarge, FontFaceType.BoldCondensedIt, ColorHelper.White, null, false);
            // A missing office or location falls back to a distance of 0, which
            // ServicesNearYouHelper still formats.
            FontHelper.SetStyle(Activity, view.FindViewById<TextviewPrimary>(Resource.Id.textview_office_distance), ServicesNearYouHelper.GetDistanceFormatted(office?.LocationDetails?.Distance ?? 0), FontSizeType.XLarge, FontFaceType.BoldCondensedIt, ColorHelper.White, null, false);
            view.FindViewById<TextviewPrimary>(Resource.Id.textview_link_directions).SetTextLink(StringResource.get_directions, ColorHelper.White, ColorHelper.White, LinkDirectionsClick);

            return view;
        }

        /// <summary>
        /// Opens map directions to the office's coordinates. Without location details, both
        /// coordinates default to 0, so the map is given 0,0.
        /// </summary>
        void LinkDirectionsClick() => MapDirectionsHelper.OpenMapDirections(Activity, office?.LocationDetails?.Latitude ?? 0, office?.LocationDetails?.Longitude ?? 0);
    }
}
