using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using Library.SelveTor.Portable.Enums;
using SelveTor.Droid.CustomWidgets;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.JourneyRedelivery
{
    /// <summary>
    /// Shows the chosen safe place and the delivery instructions the user added.
    /// </summary>
    public class RedeliveryInflightThankYouSafePlaceFragment : Fragment
    {
        /// <summary>
        /// These are the keys the creator of this fragment must use in its Arguments bundle.
        /// </summary>
        public static string KeyTitle = "key_title";
        public static string KeyLocation = "key_location";
        public static string KeyInstructionsTitle = "key_instructions_title";
        public static string KeyInstructionsMessage = "key_instructions_message";

        /// <summary>
        /// The fields start empty so the views still get a string when no Arguments are given.
        /// </summary>
        string title = string.Empty;
        string location = string.Empty;
        string instructionsTitle = string.Empty;
        string instructionsMessage = string.Empty;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Arguments is null when the fragment is created without a bundle. In that case every
            // field keeps its empty default.
            if (Arguments != null)
            {
                title = Arguments.GetString(KeyTitle);
                location = Arguments.GetString(KeyLocation);
                instructionsTitle = Arguments.GetString(KeyInstructionsTitle);
                instructionsMessage = Arguments.GetString(KeyInstructionsMessage);
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment's view is attached by the fragment
            // manager, not here.
            View view = inflater.Inflate(Resource.Layout.fragment_redelivery_inflight_thankyou_safeplace, container, false);

            FontHelper.SetStyle(Activity, view.FindViewById<TextviewPrimary>(Resource.Id.textview_title), title, FontSizeType.XXLarge, FontFaceType.Bold, ColorHelper.WhiteHexFFFFFF, null, false);
            FontHelper.SetStyle(Activity, view.FindViewById<TextviewPrimary>(Resource.Id.textview_safeplace_location), location, FontSizeType.XLarge, FontFaceType.BoldCondensedIt, ColorHelper.WhiteHexFFFFFF, null, false);

            // The instructions are optional, so their title and text show only when some were added.
            var textviewInstructionsTitle = view.FindViewById<TextviewPrimary>(Resource.Id.textview_instructions_title);
            var textviewInstructionsMessage = view.FindViewById<TextviewPrimary>(Resource.Id.textview_instructions_message);
            // A message of only whitespace counts as none. Its title is hidden with it even when a
            // title was passed.
            if (string.IsNullOrWhiteSpace(instructionsMessage))
            {
                textviewInstructionsTitle.Visibility = ViewStates.Gone;
                textviewInstructionsMessage.Visibility = ViewStates.Gone;
            }
            else
            {
                FontHelper.SetStyle(Activity, textviewInstructionsTitle, instructionsTitle, FontSizeType.Large, FontFaceType.Bold, ColorHelper.WhiteHexFFFFFF, null, false);
                FontHelper.SetStyle(Activity, textviewInstructionsMessage, instructionsMessage, FontSizeType.Medium, FontFaceType.Regular, ColorHelper.WhiteHexFFFFFF, null, false);
            }

            return view;
        }
    }
}
