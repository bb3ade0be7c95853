using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.Login;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using SelveTor.Droid.Base;
using SelveTor.Droid.ConnectionManager;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.Interface;
using SelveTor.Droid.RecycleView.Adapter;

namespace SelveTor.Droid.JourneyTrackAnItem
{
    /// <summary>
    /// The items of a parcel consignment, tracked by its consignment number. An item opens on the
    /// parcel service's own tracking page.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class TrackAnItemPfwActivity : BaseActivity, IRecyclerViewButtonClick,
        INetworkAndHttpClient<TrackingTorvevioAndPfwConsignmentsApiModel>,
        INetworkAndHttpClient<AnonLoginResultModel>
    {
        /// <summary>
        /// The intent extra holding the consignment number to track.
        /// </summary>
        public static string KeyConsignmentNumber = "key_consignment_number";

        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.TrackAnItem_Result;

        private TrackAnItemPfwResultAdapter adapter;
        private PfwConsignmentsConnectionManager pfwConsignmentsConnectionManager;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_track_an_item_pfw);

            var consignmentNumber = Intent.GetStringExtra(KeyConsignmentNumber);
            new CustomToolbar(this, StringResource.track_an_item, consignmentNumber);
            footer = new Footer(this, thisViewType);

            var recyclerView = FindViewById<RecyclerView>(Resource.Id.recycler_view_main);
            recyclerView.SetLayoutManager(new LinearLayoutManager(this));
            adapter = new TrackAnItemPfwResultAdapter(this, this);
            recyclerView.SetAdapter(adapter);

            pfwConsignmentsConnectionManager = new PfwConsignmentsConnectionManager(this);
            // The task is not awaited; the results arrive through the Success and FailedNetwork
            // callbacks below.
            _ = pfwConsignmentsConnectionManager.StartTrackingPfwConsignmentsRequestAsync(consignmentNumber);
        }

        public void ButtonClick(int viewTypeId, string[] payload)
        {
            // The first payload entry carries the item's adapter position as text. Other views, or
            // a payload that does not parse, are ignored.
            if (viewTypeId == Resource.Id.linear_layout_pfw_recently && payload?.Length > 0 && int.TryParse(payload[0], out int position))
            {
                var item = adapter.GetMailPiecesModelByPosition(position);
                if (item != null)
                {
                    // The tracking id is escaped because it goes into a query string.
                    LinkHelper.OpenUrl(this, UrlStringResource.parcel_force_track + "?trackNumber=" + Uri.EscapeDataString(item.TrackingId));
                }
            }
        }

        void INetworkAndHttpClient<TrackingTorvevioAndPfwConsignmentsApiModel>.StartedNetwork() => RunOnMainThread(ShowLoadingDialog);

        void INetworkAndHttpClient<TrackingTorvevioAndPfwConsignmentsApiModel>.FinishedNetwork() => RunOnMainThread(HideLoadingDialog);

        void INetworkAndHttpClient<TrackingTorvevioAndPfwConsignmentsApiModel>.Success(TrackingTorvevioAndPfwConsignmentsApiModel model)
        {
            RunOnMainThread(() => adapter.UpdateModelList(model.TrackingDetails));
        }

        void INetworkAndHttpClient<TrackingTorvevioAndPfwConsignmentsApiModel>.FailedNetwork(NetworkError model)
        {
            // A failed request shows the message, and pressing OK closes this screen.
            RunOnMainThread(() => TooltipDialog.ShowOkDialog(this, StringResource.oops, model.Message, Finish));
        }

        /// <summary>
        /// The anonymous login only refreshes the token for the consignment request, so it shows no
        /// loading dialog of its own.
        /// </summary>
        void INetworkAndHttpClient<AnonLoginResultModel>.StartedNetwork()
        {
        }

        void INetworkAndHttpClient<AnonLoginResultModel>.FinishedNetwork()
        {
        }

        /// <summary>
        /// The new token goes back to the connection manager.
        /// </summary>
        void INetworkAndHttpClient<AnonLoginResultModel>.Success(AnonLoginResultModel model) => pfwConsignmentsConnectionManager?.RefreshToken_Success(model);

        void INetworkAndHttpClient<AnonLoginResultModel>.FailedNetwork(NetworkError model) => pfwConsignmentsConnectionManager?.RefreshToken_Failed();
    }
}
