using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Models.WebService.ConsumerCollection;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.SqlLite;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.JourneyMyHistory;
using SelveTor.Droid.RecycleView.Adapter;

namespace SelveTor.Droid.JourneyLogin
{
    /// <summary>
    /// The signed-in user's sending history. Each transaction's buttons (labels, QR codes, proof
    /// of posting, collections) are the adapter's; the answers of its requests come back here.
    /// Its second tab lists the paper postage receipts kept on the device (SqlMyProofsOfPosting),
    /// with the way to add one.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class MyHistoryActivity : BaseActivity,
        INetworkAndHttpClient<EpopModel>,
        INetworkAndHttpClient<SendAnItemShipmentLabelModel>,
        INetworkAndHttpClient<SendAnItemShipmentQRCodeModel>,
        INetworkAndHttpClient<ConsumerCollectionsCancelResponseModel>
    {
        /// <summary>
        /// The adapter is given this activity; the answers to its label, QR code, proof and cancel
        /// requests come back through the interfaces here.
        /// </summary>
        private OrderHistoryAdapter adapter;
        private PostageReceiptsAdapter receiptsAdapter;
        private ButtonTab tabOrderHistory;
        private ButtonTab tabPostageReceipts;

        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.PurchaseHistory;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_my_history);

            new CustomToolbar(this, StringResource.sending_history);
            footer = new Footer(this, thisViewType);

            adapter = new OrderHistoryAdapter(this);
            var recyclerView = FindViewById<RecyclerView>(Resource.Id.recycler_view);
            recyclerView.SetLayoutManager(new LinearLayoutManager(this));
            recyclerView.SetAdapter(adapter);

            receiptsAdapter = new PostageReceiptsAdapter(this);
            var receiptsView = FindViewById<RecyclerView>(Resource.Id.recycler_view_receipts);
            receiptsView.SetLayoutManager(new LinearLayoutManager(this));
            receiptsView.SetAdapter(receiptsAdapter);

            var addReceipt = FindViewById<ButtonPrimary>(Resource.Id.btn_add_receipt);
            addReceipt.Text = StringResource.add_a_new_postage_receipt;
            addReceipt.Click += (s, e) =>
            {
                TorvarelHelper.TrackEvent(Application, TorvarelViewType.MyProofsOfPosting.AddANewPostageReceipt);
                TransitionHelper.StartActivity<PostageReceiptsAddActivity>(this, animType: TransitionAnimationType.SlideLeftRight);
            };

            tabOrderHistory = FindViewById<ButtonTab>(Resource.Id.btn_tab_order_history);
            tabOrderHistory.Text = StringResource.order_history;
            tabOrderHistory.SetRoundedCorners(ButtonTabType.Left, ButtonTabColor.Grey);
            tabOrderHistory.Click += (s, e) =>
            {
                TorvarelHelper.TrackEvent(Application, TorvarelViewType.PurchaseHistory.TogglePurchaseHistoryEvent);
                ShowReceipts(false);
            };

            tabPostageReceipts = FindViewById<ButtonTab>(Resource.Id.btn_tab_postage_receipts);
            tabPostageReceipts.Text = StringResource.postage_receipts;
            tabPostageReceipts.SetRoundedCorners(ButtonTabType.Right, ButtonTabColor.Grey);
            tabPostageReceipts.Click += (s, e) =>
            {
                TorvarelHelper.TrackEvent(Application, TorvarelViewType.PurchaseHistory.TogglePaperReceiptsEvent);
                ShowReceipts(true);
                TorvarelHelper.TrackView(Application, TorvarelViewType.MyProofsOfPosting);
            };
            // The order history tab is selected when the screen opens.
            ShowReceipts(false);
        }

        protected override async void OnResume()
        {
            base.OnResume();
            // Runs on every resume, so a receipt added on the add screen appears on return, and
            // the history is fetched again each time.
            receiptsAdapter.UpdateList(new SqlMyProofsOfPosting().GetItemsOrdered(this));
            await LoadHistoryAsync();
        }

        /// <summary>
        /// Shows the paper postage receipts, or the orders.
        /// </summary>
        private void ShowReceipts(bool receipts)
        {
            tabOrderHistory.UpdateSelectedMode(!receipts);
            tabPostageReceipts.UpdateSelectedMode(receipts);
            // Exactly one of the two lists is visible at a time.
            FindViewById(Resource.Id.recycler_view).Visibility = receipts ? ViewStates.Gone : ViewStates.Visible;
            FindViewById(Resource.Id.ll_postage_receipts).Visibility = receipts ? ViewStates.Visible : ViewStates.Gone;
        }

        private async Task LoadHistoryAsync()
        {
            // A new service is built for each load, with the key read from the keychain at that
            // moment.
            var service = new MyHistoryService(HttpClientHelper.Instance,
                BaseHelper.CreateHttpHelperModel(this, new KeyChainHelper().GetKeyChainValue("Send an item").Key));

            ShowLoadingDialog();
            var response = await service.GetHistoryAsync(1);
            HideLoadingDialog();

            if (response.IsSuccess)
            {
                // A null body becomes an empty list, which clears what was shown before.
                adapter.UpdateList(response.ResponseBody ?? new List<Transaction>());
            }
            else
            {
                // An empty or whitespace error message falls back to the generic one.
                TooltipDialog.Show(this, StringResource.oops, string.IsNullOrWhiteSpace(response.ErrorMessage) ? StringResource.something_went_wrong_please_ : response.ErrorMessage);
            }
        }

        void INetworkAndHttpClient<EpopModel>.Success(EpopModel model)
        {
            // Marshalled to the UI thread before showing the PDF from the returned bytes.
            RunOnUiThread(() => PDFHelper.ShowPdf(this, model.PdfBinaryData, "ProofOfPosting.pdf"));
        }

        void INetworkAndHttpClient<SendAnItemShipmentLabelModel>.Success(SendAnItemShipmentLabelModel model)
        {
            RunOnUiThread(() => PDFHelper.ShowPdf(this, model.PdfBinaryData, "ShippingLabel.pdf"));
        }

        /// <summary>
        /// The QR code of the first shipment is shown, to show at a counter.
        /// </summary>
        void INetworkAndHttpClient<SendAnItemShipmentQRCodeModel>.Success(SendAnItemShipmentQRCodeModel model)
        {
            // Only the first code is shown; an empty list passes null to the dialog.
            RunOnUiThread(() => new QRCodeDialog(false, SupportFragmentManager, model.Base64EncodedQrCodes.FirstOrDefault(), null, null, null));
        }

        /// <summary>
        /// A cancelled collection is shown by reading the history again.
        /// </summary>
        void INetworkAndHttpClient<ConsumerCollectionsCancelResponseModel>.Success(ConsumerCollectionsCancelResponseModel model)
        {
            // The history is fetched again only after the user taps OK.
            RunOnUiThread(() => AlertHelper.ShowOkDialog(this, StringResource.your_collection_has_been_cancelled, StringResource.if_you_have_paid_a_collection_fee_,
                async () => await LoadHistoryAsync()));
        }

        /// <summary>
        /// Implemented publicly, so this one method serves the failures of all four interfaces; the
        /// title and message fall back separately.
        /// </summary>
        public void FailedNetwork(NetworkError model)
        {
            RunOnUiThread(() => TooltipDialog.Show(this, model?.Title ?? StringResource.oops, model?.Message ?? StringResource.something_went_wrong_please_));
        }
    }
}
