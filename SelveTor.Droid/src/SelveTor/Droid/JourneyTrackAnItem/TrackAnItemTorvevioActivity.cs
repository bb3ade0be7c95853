using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.Login;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Encryption;
using SelveTor.Droid.Base;
using SelveTor.Droid.ConnectionManager;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.Interface;
using SelveTor.Droid.RecycleView.Adapter;

namespace SelveTor.Droid.JourneyTrackAnItem
{
    /// <summary>
    /// The documents found for a passport application reference. Opening one tracks it and shows
    /// the tracking result labelled with its document type.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class TrackAnItemTorvevioActivity : BaseActivity, IRecyclerViewButtonClick,
        INetworkAndHttpClient<TrackingEventsApiModel>,
        INetworkAndHttpClient<AnonLoginResultModel>
    {
        public static string KeyTrackingNumber = "key_tracking_number";
        public static string KeyTorvevioModel = "key_torvevio_model";

        /// <summary>
        /// True while a tracking result opened from this screen is shown, so the result labels the
        /// item with TorvevioDocumentType; the result clears it when it closes.
        /// </summary>
        public static bool isFromTorvevio;
        public static string TorvevioDocumentType { get; private set; }

        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.TrackAnItem_Result;

        private TrackAnItemTorvevioResultAdapter adapter;
        private TrackConnectionManager trackConnectionManager;
        private TrackingTorvevioDetailsModel openedItem;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_track_an_item_torvevio);

            new CustomToolbar(this, StringResource.track_an_item, Intent.GetStringExtra(KeyTrackingNumber));
            footer = new Footer(this, thisViewType);

            // A missing or unreadable model leaves an empty list below.
            var model = JsonHelper.Deserialize<TrackingTorvevioApiModel>(Intent.GetStringExtra(KeyTorvevioModel));

            var recyclerView = FindViewById<RecyclerView>(Resource.Id.recycler_view_main);
            recyclerView.SetLayoutManager(new LinearLayoutManager(this));
            adapter = new TrackAnItemTorvevioResultAdapter(this, this);
            recyclerView.SetAdapter(adapter);
            adapter.UpdateModelList(model?.TrackingDetails ?? new List<TrackingTorvevioDetailsModel>());

            // This activity receives the tracking and anonymous login results through its
            // interfaces.
            trackConnectionManager = new TrackConnectionManager(this, LoginTokenHelper.IsAnonymousUser);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            adapter?.FreeMemoryLeaks();
            adapter = null;
        }

        /// <summary>
        /// payload[0] holds the row position as text. A tap with no payload or a non-number is
        /// ignored, as is a position with no item.
        /// </summary>
        public async void ButtonClick(int viewTypeId, string[] payload)
        {
            if (viewTypeId == Resource.Id.linear_layout_torvevio_recently && payload?.Length > 0 && int.TryParse(payload[0], out int position))
            {
                // Kept for Success, which needs its tracking id and document type. A second tap
                // before the first answers replaces it.
                openedItem = adapter.GetMailPiecesModelByPosition(position);
                if (openedItem != null)
                {
                    await trackConnectionManager.StartTrackingRequestAsync(openedItem.TrackingId, null, LoginTokenHelper.IsAnonymousUser);
                }
            }
        }

        /// <summary>
        /// The loading dialog is always shown and hidden on the main thread.
        /// </summary>
        void INetworkAndHttpClient<TrackingEventsApiModel>.StartedNetwork() => RunOnMainThread(ShowLoadingDialog);

        void INetworkAndHttpClient<TrackingEventsApiModel>.FinishedNetwork() => RunOnMainThread(HideLoadingDialog);

        void INetworkAndHttpClient<TrackingEventsApiModel>.Success(TrackingEventsApiModel model)
        {
            RunOnMainThread(() =>
            {
                // Both are set before the result opens, because it reads them; its OnDestroy
                // clears the flag.
                isFromTorvevio = true;
                TorvevioDocumentType = openedItem?.DocumentType;

                var intent = new Intent(this, typeof(TrackAnItemResultActivity));
                intent.PutExtra(TrackAnItemResultActivity.KeyTrackingNumber, openedItem?.TrackingId);
                // The response goes as JSON, which the result activity deserializes.
                intent.PutExtra(TrackAnItemResultActivity.KeyTrackingModel, JsonHelper.Serialize(model));
                TransitionHelper.StartActivity(this, intent, thisViewType);
            });
        }

        void INetworkAndHttpClient<TrackingEventsApiModel>.FailedNetwork(NetworkError model)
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
