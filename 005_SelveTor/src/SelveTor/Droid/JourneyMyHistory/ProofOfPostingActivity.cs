using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.SqlLite;
using SelveTor.Droid.Activities;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.RecycleView.Adapter;

namespace SelveTor.Droid.JourneyMyHistory
{
    /// <summary>
    /// Proof of posting: the certificates kept on this device, and getting a new one by scanning
    /// the barcode of the parcel postbox the item went into. Opened from the sending history, the
    /// item is already chosen (ProofsOfPostageProgressModel).
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class ProofOfPostingActivity : BaseActivity, INetworkAndHttpClient<EpopModel>
    {
        private const int PostboxBarcodeRequestCode = 124;

        private readonly SqlProofsOfPostage sqlProofsOfPostage = new SqlProofsOfPostage();
        private List<ProofsOfPostageHistoryEntryModel> history;
        private ProofOfPostageHistoryAdapter adapter;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_proof_of_posting);

            new CustomToolbar(this, StringResource.get_proof_of_);
            footer = new Footer(this, thisViewType);

            history = sqlProofsOfPostage.GetItems().Select(x => new ProofsOfPostageHistoryEntryModel
            {
                MailPieceId = x.ReferenceNumber,
                ParcelPostBoxBarcode = x.ParcelPostBoxBarcode,
                ParcelPostBoxAddress = x.ParcelPostBoxAddress
            }).ToList();

            adapter = new ProofOfPostageHistoryAdapter(history, ShowProof, DeleteProof);
            var recyclerView = FindViewById<RecyclerView>(Resource.Id.recycler_view);
            recyclerView.SetLayoutManager(new LinearLayoutManager(this));
            recyclerView.SetAdapter(adapter);

            var scanPostbox = FindViewById<ButtonPrimary>(Resource.Id.btn_scan_postbox);
            scanPostbox.Text = StringResource.get_proof_of_;
            scanPostbox.Visibility = string.IsNullOrWhiteSpace(ProofsOfPostageProgressModel.Instance.ReferenceNumber) ? ViewStates.Gone : ViewStates.Visible;
            scanPostbox.Click += (s, e) => StartActivityForResult(new Intent(this, typeof(CameraBarcodeScannerActivity)), PostboxBarcodeRequestCode);
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            if (requestCode == PostboxBarcodeRequestCode && resultCode == Result.Ok)
            {
                var progress = ProofsOfPostageProgressModel.Instance;
                progress.PostBoxId = data.GetStringExtra("BarcodeResultString");
                RequestProof(progress.ReferenceNumber, progress.PostBoxId);
            }
        }

        private void RequestProof(string referenceNumber, string parcelPostBoxBarcode)
        {
            new HttpClientRequestEPop(this, BaseHelper.CreateHttpHelperModel(this, new KeyChainHelper().GetKeyChainValue("Services Near Me").Key))
                .StartRequestEpop(referenceNumber, parcelPostBoxBarcode);
        }

        /// <summary>
        /// A certificate kept on the device opens at once; otherwise it is fetched again.
        /// </summary>
        private void ShowProof(ProofsOfPostageHistoryEntryModel entry)
        {
            var pdf = sqlProofsOfPostage.GetEpopPdf(entry.MailPieceId);
            if (pdf != null)
            {
                PDFHelper.ShowPdf(this, pdf, PDFHelper.PDFFilenameFromString(entry.MailPieceId));
                return;
            }

            ProofsOfPostageProgressModel.Instance.ReferenceNumber = entry.MailPieceId;
            ProofsOfPostageProgressModel.Instance.PostBoxId = entry.ParcelPostBoxBarcode;
            RequestProof(entry.MailPieceId, entry.ParcelPostBoxBarcode);
        }

        private void DeleteProof(ProofsOfPostageHistoryEntryModel entry, int position)
        {
            sqlProofsOfPostage.DeleteSqlLiteItem(entry);
        }

        void INetworkAndHttpClient<EpopModel>.Success(EpopModel model)
        {
            var progress = ProofsOfPostageProgressModel.Instance;
            sqlProofsOfPostage.InsertEntry(progress.ReferenceNumber, model.PdfBinaryData, progress.PostBoxId);

            RunOnUiThread(() =>
            {
                if (!history.Any(x => x.MailPieceId == progress.ReferenceNumber))
                {
                    history.Insert(0, new ProofsOfPostageHistoryEntryModel { MailPieceId = progress.ReferenceNumber, ParcelPostBoxBarcode = progress.PostBoxId });
                    adapter.NotifyDataSetChanged();
                }

                PDFHelper.ShowPdf(this, model.PdfBinaryData, PDFHelper.PDFFilenameFromString(progress.ReferenceNumber));
            });
        }

        public void FailedNetwork(NetworkError model)
        {
            RunOnUiThread(() => TooltipDialog.Show(this, model?.Title ?? StringResource.oops, model?.Message ?? StringResource.something_went_wrong_please_));
        }
    }
}
