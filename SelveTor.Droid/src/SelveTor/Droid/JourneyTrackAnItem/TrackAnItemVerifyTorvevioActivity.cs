using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.Login;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.Base;
using SelveTor.Droid.ConnectionManager;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.JourneyTrackAnItem
{
    /// <summary>
    /// A passport application reference that could not be checked on its own is looked up again
    /// with the applicant's postcode; the documents found open in the passport result screen.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class TrackAnItemVerifyTorvevioActivity : BaseActivity,
        INetworkAndHttpClient<TrackingTorvevioApiModel>,
        INetworkAndHttpClient<AnonLoginResultModel>
    {
        public static string KeyTrackingNumber = "key_tracking_number";

        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.TrackAnItem;

        private string panNumber;
        private EditTextPrimary editTextPostcode;
        private TrackConnectionManager trackConnectionManager;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_track_an_item_verify_torvevio);

            // The reference to look up again, also shown in the toolbar.
            panNumber = Intent.GetStringExtra(KeyTrackingNumber);

            new CustomToolbar(this, StringResource.track_an_item, panNumber);
            footer = new Footer(this, thisViewType);

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_title), StringResource.please_enter_your_postcode_if_you_, FontSizeType.Large, FontFaceType.Regular, ColorHelper.DarkGreyHex6C6C6C);

            editTextPostcode = FindViewById<EditTextPrimary>(Resource.Id.edittext_postcode);
            // MandatoryField marks the postcode as required.
            editTextPostcode.Hint = StringResource.postcode + MandatoryField;

            var buttonNext = FindViewById<ButtonPrimary>(Resource.Id.button_next);
            buttonNext.Text = StringResource.track;
            buttonNext.Click += ButtonNextClick;

            trackConnectionManager = new TrackConnectionManager(this, LoginTokenHelper.IsAnonymousUser);
        }

        private async void ButtonNextClick(object sender, System.EventArgs e)
        {
            // The keyboard is dismissed first so the alert or loading dialog is not covered.
            KeyboardHelper.DismissKeyboard(this);

            // The postcode is normalised before the emptiness check, so input made only of invalid
            // characters counts as empty.
            var postcode = Utilities.FormatAndRemoveInvalidCharactersFromPostCode(editTextPostcode.Text);
            if (string.IsNullOrWhiteSpace(postcode))
            {
                InvalidDataAlert(null, editTextPostcode, StringResource.error_please_enter_a_postcode);
                return;
            }

            // With & both sides are evaluated, and the flag is true only when the edge server
            // setting is enabled and the user is anonymous.
            await trackConnectionManager.StartTorvevioTrackingRequestAsync(panNumber, postcode, CyberSecurityEdgeServerSetting.IsEnabled & LoginTokenHelper.IsAnonymousUser);
        }

        void INetworkAndHttpClient<TrackingTorvevioApiModel>.StartedNetwork() => RunOnMainThread(ShowLoadingDialog);

        void INetworkAndHttpClient<TrackingTorvevioApiModel>.FinishedNetwork() => RunOnMainThread(HideLoadingDialog);

        void INetworkAndHttpClient<TrackingTorvevioApiModel>.Success(TrackingTorvevioApiModel model)
        {
            RunOnMainThread(() =>
            {
                // The documents found go on as JSON with the reference for the toolbar.
                var intent = new Intent(this, typeof(TrackAnItemTorvevioActivity));
                intent.PutExtra(TrackAnItemTorvevioActivity.KeyTrackingNumber, panNumber);
                intent.PutExtra(TrackAnItemTorvevioActivity.KeyTorvevioModel, JsonHelper.Serialize(model));
                TransitionHelper.StartActivity(this, intent, thisViewType);
                // Finishing takes this form off the back stack, so Back from the documents skips
                // it.
                Finish();
            });
        }

        void INetworkAndHttpClient<TrackingTorvevioApiModel>.FailedNetwork(NetworkError model)
        {
            RunOnMainThread(() => TooltipDialog.Show(this, StringResource.oops, model.Message));
        }

        void INetworkAndHttpClient<AnonLoginResultModel>.StartedNetwork()
        {
        }

        void INetworkAndHttpClient<AnonLoginResultModel>.FinishedNetwork()
        {
        }

        /// <summary>
        /// The anonymous login started by the connection manager reports back to it.
        /// </summary>
        void INetworkAndHttpClient<AnonLoginResultModel>.Success(AnonLoginResultModel model) => trackConnectionManager?.RefreshToken_Success(model);

        void INetworkAndHttpClient<AnonLoginResultModel>.FailedNetwork(NetworkError model) => trackConnectionManager?.RefreshToken_Failed();
    }
}
