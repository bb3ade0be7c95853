using Android.OS;
using Android.Views;
using Google.Android.Material.BottomSheet;
using Library.SelveTor.Portable.SharedResources;
using SelveTor.Droid.CustomWidgets;

namespace SelveTor.Droid.FragmentBottomSheetDialogs
{
    /// <summary>
    /// Bottom sheet explaining one accessibility preference of the account: knocking louder
    /// (argument "key_knock_preference") or waiting longer at the door ("key_time_preference").
    /// </summary>
    public class MyAccountBottomSheetFragment : BottomSheetDialogFragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_my_account_bottom_sheet, container, false);

            // Only "key_knock_preference" is read: a missing bundle or key counts as false and
            // shows the more-time text.
            bool knockPreference = Arguments?.GetBoolean("key_knock_preference", false) ?? false;

            // Title and message are picked from the same flag, so they always belong together.
            view.FindViewById<TextviewPrimary>(Resource.Id.tv_title).Text = knockPreference ? StringResource.knock_louder : StringResource.more_time_required;
            view.FindViewById<TextviewPrimary>(Resource.Id.tv_message).Text = knockPreference ? StringResource.need_us_to_knock_louder_at_the_door : StringResource.need_more_time_to_answer_the_door;

            var close = view.FindViewById<ButtonPrimary>(Resource.Id.btn_close);
            close.Text = StringResource.close;
            close.Click += (s, e) => Dismiss();

            return view;
        }
    }
}
