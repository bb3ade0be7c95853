using Android.OS;
using Android.Views;
using Google.Android.Material.BottomSheet;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.GreenCredentials;
using SelveTor.Droid.CustomWidgets;

namespace SelveTor.Droid.JourneyMyHistory
{
    /// <summary>
    /// Bottom sheet on the carbon footprint of delivering with the postal service. Opened for an
    /// item (its emission under KeyGreenCredentials) it shows what the green credentials file says
    /// for that kind of emission; opened from the tracking screen's green banner it shows the
    /// banner's messages.
    /// </summary>
    public class TrackAnItemGreenCredentialsFragment : BottomSheetDialogFragment
    {
        public const string KeyGreenCredentials = "key_green_credentials";

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_track_an_item_green_credentials, container, false);
            var title = view.FindViewById<TextviewPrimary>(Resource.Id.tv_title);
            var message = view.FindViewById<TextviewPrimary>(Resource.Id.tv_message);

            string linkText = null;
            var content = Arguments?.ContainsKey(KeyGreenCredentials) == true ? ItemContent(out linkText) : null;
            if (content != null)
            {
                title.Text = content.Title;
                message.Text = linkText + "\n\n" + GreenCredentialsHelper.GetMessageFormatted(content.Paragraphs);
            }
            else
            {
                title.Text = StringResource.lowest_reported_carbon_footprint;
                var messages = GreenCredentialsManager.Instance.TrackAnItemBannerMessages ?? new List<string>();
                message.Text = string.Join("\n\n", new[] { StringResource.we_have_by_far_the_lowest_reported_carbon_footprint_ }.Concat(messages));
            }

            var close = view.FindViewById<ButtonPrimary>(Resource.Id.btn_close);
            close.Text = StringResource.close;
            close.Click += (s, e) => Dismiss();

            return view;
        }

        /// <summary>
        /// The file's content for the item's emission, with its figure; null when no file has come
        /// yet or it has nothing for the item.
        /// </summary>
        private GreenCredentialsContent ItemContent(out string linkText)
        {
            var greenCredentials = JsonHelper.Deserialize<GreenCredentialsModel>(Arguments.GetString(KeyGreenCredentials));
            linkText = GreenCredentialsHelper.GetGreenLinkText(greenCredentials);
            try
            {
                return GreenCredentialsHelper.GetGreenCredentialsContent(GreenCredentialsHelper.GetGCModelFromJsonFile(), greenCredentials);
            }
            catch (IOException)
            {
                return null;
            }
        }
    }
}
