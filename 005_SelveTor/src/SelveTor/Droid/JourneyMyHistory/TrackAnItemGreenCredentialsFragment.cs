using Android.OS;
using Android.Views;
using Google.Android.Material.BottomSheet;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Shared.GreenCredentials;
using SelveTor.Droid.CustomWidgets;

namespace SelveTor.Droid.JourneyMyHistory
{
    /// <summary>
    /// Bottom sheet opened from the tracking screen's green banner: why delivering with the
    /// postal service has a low carbon footprint, with the banner's messages.
    /// </summary>
    public class TrackAnItemGreenCredentialsFragment : BottomSheetDialogFragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_track_an_item_green_credentials, container, false);

            view.FindViewById<TextviewPrimary>(Resource.Id.tv_title).Text = StringResource.lowest_reported_carbon_footprint;

            var messages = GreenCredentialsManager.Instance.TrackAnItemBannerMessages ?? new List<string>();
            view.FindViewById<TextviewPrimary>(Resource.Id.tv_message).Text =
                string.Join("\n\n", new[] { StringResource.we_have_by_far_the_lowest_reported_carbon_footprint_ }.Concat(messages));

            var close = view.FindViewById<ButtonPrimary>(Resource.Id.btn_close);
            close.Text = StringResource.close;
            close.Click += (s, e) => Dismiss();

            return view;
        }
    }
}
