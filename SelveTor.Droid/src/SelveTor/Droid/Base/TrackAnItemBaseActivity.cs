using Android.Content;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.SqlLite;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.SqlLite;
using SelveTor.Droid.ConnectionManager;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.JourneyTrackAnItem;
using SelveTor.Droid.NetworkBackground;

namespace SelveTor.Droid.Base
{
    /// <summary>
    /// The tracking pipeline behind the track-an-item screen: sets the layout and the toolbar with
    /// its delete button, then lets the screen build its body. A reference number is checked
    /// first; a parcel consignment number opens its own screen, a passport application number is
    /// validated first, any other valid number is tracked at once. A found item opens the result
    /// screen.
    /// </summary>
    public abstract class TrackAnItemBaseActivity : BaseActivity, INetworkAndHttpClient<TrackingEventsApiModel>
    {
        /// <summary>
        /// Request code of every result screen opened from here.
        /// </summary>
        protected const int TrackingResultRequestCode = 101;

        /// <summary>
        /// A valid reference of this length (eleven hexadecimal characters, which name no kind of
        /// mail piece) is a passport application number.
        /// </summary>
        private const int PanNumberLength = 11;

        public const string KeyTrackingNumber = "key_tracking_number";
        public const string KeyTrackingModel = "key_tracking_model";

        protected CustomToolbar toolbar;
        protected TrackConnectionManager zn;
        protected TorvevioConnectionManager _torvevioConnectionManager;

        protected abstract int ContentViewId { get; }

        /// <summary>
        /// Builds the screen below the toolbar.
        /// </summary>
        protected abstract void AddBody();

        protected abstract Task StartTrackingRequestAsync(string referenceNumber, bool protectedJourney = false);

        protected abstract Task StartTrackingValidatePanNumberAsync(string referenceNumber);

        /// <summary>
        /// Lets the screen update its list from the found item; the model returned is shown.
        /// </summary>
        protected abstract TrackingEventsApiModel HandleSuccessTrackingResult(TrackingEventsApiModel model);

        protected abstract void HandleFailedTrackingRequest(NetworkError model);

        protected abstract string GetTrackingNumber();

        protected abstract void DeleteEvent(object sender, EventArgs e);

        /// <summary>
        /// Marks the reference number input as wrong.
        /// </summary>
        protected abstract void SetInputErrorMode();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(ContentViewId);

            toolbar = new CustomToolbar(this, StringResource.track_an_item, deleteitem: true);
            toolbar.tv_delete.Click += DeleteEvent;
            EnableDeleteButton(false);

            AddBody();
        }

        /// <summary>
        /// The delete button shows only while there are items to delete.
        /// </summary>
        protected void EnableDeleteButton(bool enable)
        {
            if (toolbar?.tv_delete != null)
            {
                toolbar.tv_delete.Enabled = enable;
                toolbar.tv_delete.Visibility = enable ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;
            }
        }

        /// <summary>
        /// Checks the number and starts the matching request, or marks the input as wrong and
        /// says why.
        /// </summary>
        protected async Task TrackAnItemAsync(string referenceNumber)
        {
            referenceNumber = TrackingHelper.RemoveSpaces(referenceNumber ?? string.Empty).ToUpperInvariant();

            var validation = TrackingHelper.ValidateReferenceNumber(referenceNumber);
            if (validation.IsValrifen)
            {
                var intent = new Intent(this, typeof(TrackAnItemPfwActivity));
                intent.PutExtra(TrackAnItemPfwActivity.KeyConsignmentNumber, referenceNumber);
                TransitionHelper.StartActivity(this, intent, thisViewType);
                return;
            }

            if (!validation.IsValid)
            {
                SetInputErrorMode();
                TooltipDialog.Show(this, StringResource.oops, validation.ErrorMessage);
                return;
            }

            if (referenceNumber.Length == PanNumberLength)
            {
                TrackAnItemActivity.PanNumber = referenceNumber;
                await StartTrackingValidatePanNumberAsync(referenceNumber);
            }
            else
            {
                await StartTrackingRequestAsync(referenceNumber, CyberSecurityEdgeServerSetting.IsEnabled & LoginTokenHelper.IsAnonymousUser);
            }
        }

        /// <summary>
        /// Queues the item for the signed-in user's delivery notifications (or, when deleted,
        /// their removal) and sends the queue.
        /// </summary>
        protected void FirebaseTrackModel(bool isDeleted, string mailPieceId, string productName)
        {
            if (LoginTokenHelper.IsAnonymousUser || string.IsNullOrWhiteSpace(mailPieceId))
            {
                return;
            }

            new SqlConnection<FirebaseMessagingTrackingUploadModel>().Insert(new FirebaseMessagingTrackingUploadModel
            {
                RequestMethod = isDeleted ? HttpMethod.Delete.Method : HttpMethod.Put.Method,
                UserId = new KeyChainHelper().GetKeyChainValue("guid").Key,
                MailPieceId = mailPieceId,
                ProductName = productName
            });

            new FirebaseTrackingNetwork(this, null).RefreshUploadList();
        }

        /// <summary>
        /// Brings the header image in front of the list, which scrolls under it.
        /// </summary>
        protected void RenderOverlayImages()
        {
            FindViewById<ImageView>(Resource.Id.mpa_logo)?.BringToFront();
        }

        /// <summary>
        /// The number belongs to an item that this screen can't track.
        /// </summary>
        protected void ShowValriFenDialog()
        {
            SetInputErrorMode();
            TooltipDialog.Show(this, StringResource.oops, StringResource.the_reference_number_you_ve_);
        }

        public void Success(TrackingEventsApiModel model)
        {
            model = HandleSuccessTrackingResult(model);

            var intent = new Intent(this, typeof(TrackAnItemResultActivity));
            intent.PutExtra(KeyTrackingNumber, model?.MailPieces?.MailPieceId ?? GetTrackingNumber());
            intent.PutExtra(KeyTrackingModel, Newtonsoft.Json.JsonConvert.SerializeObject(model));
            TransitionHelper.StartActivityForResult(this, intent, TrackingResultRequestCode, thisViewType);
        }

        public override void FailedNetwork(NetworkError model)
        {
            HandleFailedTrackingRequest(model);
        }
    }
}
