using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.Login;
using Library.SelveTor.Portable.Models.RedeliveryInflight;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.Activities;
using SelveTor.Droid.Base;
using SelveTor.Droid.ConnectionManager;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.Interface;
using SelveTor.Droid.JourneyMyHistory;
using SelveTor.Droid.JourneyRedelivery.Inflight;
using SelveTor.Droid.RecycleView;
using SelveTor.Droid.RecycleView.Adapter;
using ResultOptions = SelveTor.Droid.RecycleView.Adapter.TrackAnItemResultAdapter.TrackAnItemResultOptions;

namespace SelveTor.Droid.JourneyTrackAnItem
{
    /// <summary>
    /// The tracking result of one item: its header, status and events, the options below them and
    /// its proof of delivery. The caller passes the tracking events response as JSON; a changed
    /// nickname goes back to the caller under KeyRefreshAlias.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class TrackAnItemResultActivity : BaseActivity, IRecyclerViewButtonClick, ITrackingResultInfoActions,
        INetworkAndHttpClient<TrackingEventsApiModel>,
        INetworkAndHttpClient<TrackingSignatureApiModel>,
        INetworkAndHttpClient<AnonLoginResultModel>
    {
        /// <summary>
        /// The keys the callers use for their extras and for the nickname handed back.
        /// </summary>
        public static string KeyTrackingNumber = "key_tracking_number";
        public static string KeyTrackingModel = "key_tracking_model";
        public static string KeyRefreshAlias = "key_refresh_alias";

        /// <summary>
        /// The guest proof-of-delivery footer; null for a signed-in user.
        /// </summary>
        public IntegrationFooter integrationFooter;

        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.TrackAnItem_Result;

        private MailPieces mailPieces = new MailPieces();
        private string trackingNumber;
        private TrackConnectionManager trackConnectionManager;
        private TrackAnItemResultAdapter resultAdapter;
        private ProofOfDeliveryAdapter proofOfDeliveryAdapter;
        private RecyclerView recyclerViewProofs;
        private string signatureSvg;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_track_an_item_result);

            new CustomToolbar(this, StringResource.track_an_item);
            footer = new Footer(this, thisViewType);

            trackingNumber = Intent.GetStringExtra(KeyTrackingNumber);
            // A missing extra becomes an empty string so the deserializer is not given null. With
            // no usable model, the empty MailPieces set above stays.
            var model = Newtonsoft.Json.JsonConvert.DeserializeObject<TrackingEventsApiModel>(Intent.GetStringExtra(KeyTrackingModel) ?? string.Empty);
            if (model?.MailPieces != null)
            {
                mailPieces = model.MailPieces;
                // A number passed by the caller wins; otherwise the model's own id is used for
                // later requests.
                trackingNumber ??= mailPieces.MailPieceId;
            }

            if (LoginTokenHelper.IsAnonymousUser)
            {
                integrationFooter = new IntegrationFooter();
            }

            // This activity receives the results of the events, signature and anonymous login
            // requests through its INetworkAndHttpClient interfaces.
            trackConnectionManager = new TrackConnectionManager(this, LoginTokenHelper.IsAnonymousUser);

            var recyclerView = FindViewById<RecyclerView>(Resource.Id.recycler_view_main);
            recyclerView.SetLayoutManager(new LinearLayoutManager(this));
            // The adapter is told whether the user is signed in; the two actions handle the green
            // credentials and dog awareness taps.
            resultAdapter = new TrackAnItemResultAdapter(this, this, !LoginTokenHelper.IsAnonymousUser, GreenCredentialsClick, DogAwarenessClick);
            recyclerView.SetAdapter(resultAdapter);
            resultAdapter.UpdateMailPiecesModel(mailPieces);
            // A missing nickname shows as an empty string.
            resultAdapter.UpdateAliasNameString(mailPieces.Alias ?? string.Empty);

            recyclerViewProofs = FindViewById<RecyclerView>(Resource.Id.recycler_view_proofs);
            recyclerViewProofs.SetLayoutManager(new LinearLayoutManager(this));
            // Tapping any proof opens the print and save dialog with the stored signature.
            proofOfDeliveryAdapter = new ProofOfDeliveryAdapter(proof => ShowPrintSaveDialog());
            recyclerViewProofs.SetAdapter(proofOfDeliveryAdapter);
            // Hidden until the proof of delivery option is chosen.
            recyclerViewProofs.Visibility = ViewStates.Gone;

            // Only a delivered item can have a signature; when one comes back the proof of
            // delivery option is added to the list.
            if (TrackingHelper.IsEventDelivered(mailPieces.Summary?.LastEventCode) && (integrationFooter == null || !integrationFooter.IsPostcodeVerificationRequired()))
            {
                // Not awaited. The signature arrives through the TrackingSignatureApiModel
                // callbacks, and its failures are ignored, so the option simply never appears. A
                // guest who still needs postcode verification gets no request.
                _ = trackConnectionManager.StartTrackingSignatureRequestAsync(trackingNumber, LoginTokenHelper.IsAnonymousUser);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // The references are dropped so that a late callback, which uses ?. on them, does
            // nothing.
            resultAdapter?.FreeMemoryLeaks();
            resultAdapter = null;
            trackConnectionManager = null;
            // Clears the flag set by TrackAnItemTorvevioActivity, so a result opened later from
            // elsewhere is not labelled as a passport document.
            TrackAnItemTorvevioActivity.isFromTorvevio = false;
        }

        /// <summary>
        /// The label dialog asks for storage through this activity, so the answer is handed on to it.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            // The dialog is found by the same tag it is shown with in ShowPrintSaveDialog.
            SupportFragmentManager.FindFragmentByTag(nameof(PrintSaveLabelDialog))?.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        public void ButtonClick(int viewTypeId, string[] payload)
        {
            // Resource ids are checked first. Any other value is read as a ResultOptions option,
            // and a value matching none is ignored.
            if (viewTypeId == Resource.Id.action_edit_item_nickname)
            {
                // An empty payload clears the nickname to an empty string.
                UpdateAlias(payload != null && payload.Length > 0 ? payload[0] : string.Empty);
                return;
            }

            if (viewTypeId == Resource.Id.imageview_track_steps)
            {
                TooltipDialog.Show(this, mailPieces.Summary?.StatusDescription, mailPieces.Summary?.SummaryLine);
                return;
            }

            if (viewTypeId == Resource.Id.iv_loading_error)
            {
                // Retries loading after an error; the answer comes back through the
                // TrackingEventsApiModel callbacks.
                _ = trackConnectionManager.StartTrackingRequestAsync(trackingNumber, null, LoginTokenHelper.IsAnonymousUser);
                return;
            }

            switch ((ResultOptions)viewTypeId)
            {
                case ResultOptions.ProofOfDelivery:
                    TorvarelHelper.TrackView(Application, TorvarelViewType.TrackAnItem_ResultWithSignature);
                    // Reveals the list that the signature Success filled.
                    recyclerViewProofs.Visibility = ViewStates.Visible;
                    break;
                case ResultOptions.MoreInfo:
                    TooltipDialog.Show(this, StringResource.more_info, mailPieces.Summary?.SummaryLine);
                    break;
                case ResultOptions.DeliveryOptions:
                    TorvarelHelper.TrackView(Application, TorvarelViewType.TrackAnItem_ResultWithDeliveryOptions);
                    // Reset comes before SetMailPiece so nothing from an earlier delivery change
                    // carries into this one.
                    RedeliveryInflightProgressModel.Instance.Reset();
                    RedeliveryInflightProgressModel.Instance.SetMailPiece(mailPieces);
                    var intent = new Intent(this, typeof(RedeliveryInflightOptionsActivity));
                    intent.PutExtra(RedeliveryInflightOptionsActivity.KeyReferenceNumber, mailPieces.MailPieceId);
                    TransitionHelper.StartActivity(this, intent, thisViewType);
                    break;
                case ResultOptions.HowWasYourDelivery:
                    TransitionHelper.StartActivity<DeliveryFeedbackActivity>(this, thisViewType);
                    break;
            }
        }

        /// <summary>
        /// The nickname is kept with the item on this device and handed back to the tracking list,
        /// which applies it to its row.
        /// </summary>
        private void UpdateAlias(string alias)
        {
            // Kept on the model so that a refresh carries it over in Success.
            mailPieces.Alias = alias;
            resultAdapter.UpdateAliasNameString(alias);

            var data = new Intent();
            data.PutExtra(KeyRefreshAlias, JsonHelper.Serialize(new AliasInfo { MailPieceId = mailPieces.MailPieceId, Alias = alias }));
            // Set on every change; the caller gets the last nickname only when this activity
            // finishes.
            SetResult(Result.Ok, data);
        }

        public void ShowPrintSaveDialog()
        {
            // A missing summary passes null for the date.
            PrintSaveLabelDialog.NewInstance(false, false, mailPieces.Summary?.LastEventDateTime.ToString(), signatureSvg)
                .Show(SupportFragmentManager, nameof(PrintSaveLabelDialog));
        }

        private void GreenCredentialsClick()
        {
            var arguments = new Bundle();
            // The fragment gets the credentials as JSON in its arguments.
            arguments.PutString(TrackAnItemGreenCredentialsFragment.KeyGreenCredentials, JsonHelper.Serialize(mailPieces.GreenCredentials));
            new TrackAnItemGreenCredentialsFragment { Arguments = arguments }.Show(SupportFragmentManager.BeginTransaction(), "green_credentials_fragment");
        }

        private void DogAwarenessClick()
        {
            TooltipDialog.Show(this, mailPieces.Summary?.StatusDescription, mailPieces.Summary?.SummaryLine);
        }

        void INetworkAndHttpClient<TrackingEventsApiModel>.StartedNetwork() => ShowLoadingDialog();

        void INetworkAndHttpClient<TrackingEventsApiModel>.FinishedNetwork() => HideLoadingDialog();

        void INetworkAndHttpClient<TrackingEventsApiModel>.Success(TrackingEventsApiModel model)
        {
            // The refreshed response has no nickname of its own, so the one held here is copied
            // over before the model is replaced.
            model.MailPieces.Alias = mailPieces.Alias;
            mailPieces = model.MailPieces;
            // The adapter is null once the activity is destroyed.
            RunOnMainThread(() => resultAdapter?.UpdateMailPiecesModel(mailPieces));
        }

        void INetworkAndHttpClient<TrackingEventsApiModel>.FailedNetwork(NetworkError model)
        {
            RunOnMainThread(() => TooltipDialog.Show(this, StringResource.oops, model.Message));
        }

        void INetworkAndHttpClient<TrackingSignatureApiModel>.StartedNetwork()
        {
        }

        void INetworkAndHttpClient<TrackingSignatureApiModel>.FinishedNetwork()
        {
        }

        void INetworkAndHttpClient<TrackingSignatureApiModel>.Success(TrackingSignatureApiModel model)
        {
            // A missing or blank signature leaves the proof option hidden.
            if (string.IsNullOrWhiteSpace(model?.SvgImage))
            {
                return;
            }

            // Kept for the print and save dialog.
            signatureSvg = model.SvgImage;
            RunOnMainThread(() =>
            {
                proofOfDeliveryAdapter.Update(new List<ProofOfDeliveryInfo>
                {
                    new ProofOfDeliveryInfo { Title = StringResource.signature, ImageSvg = signatureSvg, IsSharable = true }
                });
                // The option is added only after the list holds the signature.
                resultAdapter?.DisplayDeliveryProofButton();
            });
        }

        void INetworkAndHttpClient<TrackingSignatureApiModel>.FailedNetwork(NetworkError model)
        {
        }

        void INetworkAndHttpClient<AnonLoginResultModel>.StartedNetwork()
        {
        }

        void INetworkAndHttpClient<AnonLoginResultModel>.FinishedNetwork()
        {
        }

        void INetworkAndHttpClient<AnonLoginResultModel>.Success(AnonLoginResultModel model)
        {
            // The anonymous login started by the connection manager reports back to it. ?. covers
            // a result arriving after OnDestroy.
            trackConnectionManager?.RefreshToken_Success(model);
        }

        void INetworkAndHttpClient<AnonLoginResultModel>.FailedNetwork(NetworkError model)
        {
            trackConnectionManager?.RefreshToken_Failed();
        }
    }
}
