/*
 * Shows a title and an address as white text in the thank-you screen's detail area. Both strings
 * come only from the arguments bundle, read in OnCreate under KeyTitle and KeyAddress, and
 * OnCreateView applies them to the inflated layout.
 */
using Android.Content;
using Android.OS;
using AndroidX.Fragment.App;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Library.SelveTor.Portable.Enums;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using ColorHelper = Library.SelveTor.Shared.Helper.ColorHelper;
using SelveTor.Droid.HelperGeneral;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Utils;

namespace SelveTor.Droid.JourneyRedelivery
{
    public class RedeliveryInflightThankYouGeneralFragment : Fragment
    {
        public static string KeyTitle = "key_title";
        public static string KeyAddress = "key_address";

        /// <summary>
        /// Empty until OnCreate reads the arguments, so a fragment created without arguments shows
        /// empty text.
        /// </summary>
        string title = string.Empty;
        string address = string.Empty;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            if (Arguments != null)
            {
                title = Arguments.GetString(KeyTitle);
                address = Arguments.GetString(KeyAddress);
            }
        }


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Inflated with attachToRoot false, because the fragment manager attaches the returned
            // view to the container itself.
            View view = inflater.Inflate(Resource.Layout.fragment_redelivery_inflight_thankyou_general, container, false);

            FontHelper.SetStyle(Activity, view.FindViewById<TextviewPrimary>(Resource.Id.textview_title), title, FontSizeType.XXLarge, FontFaceType.Bold, ColorHelper.White, null, false);
            FontHelper.SetStyle(Activity, view.FindViewById<TextviewPrimary>(Resource.Id.textview_address), address, FontSizeType.XLarge, FontFaceType.BoldCondensedIt, ColorHelper.White, null, false);

            return view;
        }
    }
}
