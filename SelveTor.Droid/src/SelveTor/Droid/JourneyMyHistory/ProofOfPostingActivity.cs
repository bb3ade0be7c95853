using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Torvarel.ViewTypes;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Portable.Utils.Barcode;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.SqlLite;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.Activities;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.Interface;
using SelveTor.Droid.LocationServices;
using SelveTor.Droid.RecycleView.Adapter;

namespace SelveTor.Droid.JourneyMyHistory
{
    /// <summary>
    /// Proof of posting: the certificates kept on this device, and getting a new one. The item's
    /// label barcode is scanned (opened from the sending history, the item is already chosen in
    /// ProofsOfPostageProgressModel), then the barcode of the parcel postbox it went into; the
    /// phone's position must be near that postbox. The certificate of posting then comes from the
    /// server and is kept on the device (SqlProofsOfPostage).
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class ProofOfPostingActivity : BaseActivity, ILocationManager, INetworkAndHttpClient<EpopModel>,
        INetworkAndHttpClient<ProofOfPostingModel>, INetworkAndHttpClient<ParcelPostboxAddressModel>
    {
        /// <summary>
        /// These three codes route results in OnActivityResult and OnRequestPermissionsResult, so
        /// they must stay distinct.
        /// </summary>
        private const int ItemBarcodeRequestCode = 123;
        private const int PostboxBarcodeRequestCode = 124;
        private const int LocationPermissionRequestCode = 125;

        /// <summary>
        /// A phone further than this from the scanned postbox was not where the item was posted.
        /// </summary>
        private const float MaxDistanceFromPostboxInMetres = 200;

        private readonly SqlProofsOfPostage sqlProofsOfPostage = new SqlProofsOfPostage();
        private List<ProofsOfPostageHistoryEntryModel> history = new List<ProofsOfPostageHistoryEntryModel>();
        private ProofOfPostageHistoryAdapter adapter;
        private LocationManagerHelper locationManagerHelper;
        private View[] sections;
        private ProofOfPostingModel postbox;
        private string postboxAddress;
        private bool scanningItem;
        /// <summary>
        /// Set by RequestProof and read when the certificate arrives. It picks which address is
        /// saved and whether the certificate shows as pending or final.
        /// </summary>
        private bool certificatePending;
        private int showMeHowPage;

        /// <summary>
        /// Array order is page order. The last page's button reads "get started" and starts the
        /// item scan instead of turning the page.
        /// </summary>
        private static readonly (string Text, TorvarelViewType View)[] ShowMeHowPages =
        {
            (StringResource.buy_postage_then_print_your_, new TorvarelViewTypeProofOfPostingShowMeHowItWorksPage1()),
            (StringResource.print_your_label, new TorvarelViewTypeProofOfPostingShowMeHowItWorksPage2()),
            (StringResource.use_the_app_to_get_your_proof_, new TorvarelViewTypeProofOfPostingShowMeHowItWorksPage3()),
            (StringResource.drop_off_your_letter_at_a_postbox, new TorvarelViewTypeProofOfPostingShowMeHowItWorksPage4())
        };

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_proof_of_posting);

            new CustomToolbar(this, StringResource.get_proof_of_);
            footer = new Footer(this, thisViewType);
            locationManagerHelper = new LocationManagerHelper(this, this);

            // Show matches on these views' ids. A section missing from this array would never be
            // hidden.
            sections = new[]
            {
                FindViewById(Resource.Id.ll_landing), FindViewById(Resource.Id.ll_scan), FindViewById(Resource.Id.ll_location_error),
                FindViewById(Resource.Id.ll_confirm), FindViewById(Resource.Id.ll_certificate), FindViewById(Resource.Id.ll_show_me_how)
            };

            // The adapter keeps this same list instance. ShowLanding therefore refills it in place
            // rather than replacing it.
            adapter = new ProofOfPostageHistoryAdapter(history, ShowProof, DeleteProof);
            var recyclerView = FindViewById<RecyclerView>(Resource.Id.recycler_view);
            recyclerView.SetLayoutManager(new LinearLayoutManager(this));
            recyclerView.SetAdapter(adapter);

            SetButton(Resource.Id.btn_add_proof, StringResource.add_proof_of_postage, StartItemScan);
            var showMeHow = FindViewById<TextviewPrimary>(Resource.Id.tv_show_me_how);
            showMeHow.Text = StringResource.show_me_how_it_works;
            showMeHow.Click += (s, e) => ShowMeHow(0);

            // One scan button serves both steps; scanningItem picks the request code, so the
            // result reaches the right handler.
            SetButton(Resource.Id.btn_scan_postbox, StringResource.scan_a_barcode, () =>
                StartActivityForResult(new Intent(this, typeof(CameraBarcodeScannerActivity)), scanningItem ? ItemBarcodeRequestCode : PostboxBarcodeRequestCode));

            SetButton(Resource.Id.btn_location_try_again, StringResource.try_again, () => locationManagerHelper.StartLocation(LocationPermissionRequestCode));
            // Continue from the location error goes straight to the address lookup, with no
            // position check.
            SetButton(Resource.Id.btn_location_continue, StringResource.continue_, LookUpPostboxAddress);
            SetButton(Resource.Id.btn_location_close, StringResource.close, ShowLanding);
            SetButton(Resource.Id.btn_submit, StringResource.submit, () => RequestProof(true));
            SetButton(Resource.Id.btn_show_me_how_next, StringResource.next, () =>
            {
                // Pages 0 to 2 go to the next page; on page 3 Next starts a new item scan.
                if (showMeHowPage < ShowMeHowPages.Length - 1)
                {
                    ShowMeHow(showMeHowPage + 1);
                }
                else
                {
                    StartItemScan();
                }
            });
            SetButton(Resource.Id.btn_show_me_how_close, StringResource.close, ShowLanding);

            var progress = ProofsOfPostageProgressModel.Instance;
            // Coming from the sending history with a reference number, the item step is skipped.
            // The progress is not reset here, so the item chosen there is kept.
            if (progress.CameFromSendingHistoryPage && !string.IsNullOrWhiteSpace(progress.ReferenceNumber))
            {
                ShowScan(false);
            }
            else
            {
                ShowLanding();
            }
        }

        private void SetButton(int id, string text, Action action)
        {
            var button = FindViewById<Android.Widget.Button>(id);
            button.Text = text;
            button.Click += (s, e) => action();
        }

        private void Show(int sectionId, TorvarelViewType viewType)
        {
            foreach (var section in sections)
            {
                // Exactly one section is visible after this: the one whose id matches. Each call
                // also tracks a view.
                section.Visibility = section.Id == sectionId ? ViewStates.Visible : ViewStates.Gone;
            }
            TorvarelHelper.TrackView(Application, viewType);
        }

        /// <summary>
        /// The certificates kept on the device, newest first, with the way to add one.
        /// </summary>
        private void ShowLanding()
        {
            // Any location search under way is stopped when the list shows again.
            locationManagerHelper.StopLocation();
            history.Clear();
            // Reversing the stored order gives newest first. That holds only while GetItems
            // returns entries in the order they were inserted.
            history.AddRange(sqlProofsOfPostage.GetItems().AsEnumerable().Reverse().Select(x => new ProofsOfPostageHistoryEntryModel
            {
                MailPieceId = x.ReferenceNumber,
                ParcelPostBoxBarcode = x.ParcelPostBoxBarcode,
                ParcelPostBoxAddress = x.ParcelPostBoxAddress
            }));
            adapter.NotifyDataSetChanged();

            FindViewById<TextviewPrimary>(Resource.Id.tv_landing_message).Text = history.Any() ? StringResource.guidance_on_how_proof_ : StringResource.use_the_app_to_get_your_proof_;
            Show(Resource.Id.ll_landing, history.Any() ? new TorvarelViewTypeProofOfPostingLandingPageWithHistory() : new TorvarelViewTypeProofOfPostingLandingPageWithoutHistory());
        }

        private void StartItemScan()
        {
            // The progress is cleared so that nothing from the last item (reference, postbox,
            // address) carries into the new one.
            ProofsOfPostageProgressModel.Instance.Reset();
            ShowScan(true);
        }

        /// <summary>
        /// Asks for the item's label barcode, or for the parcel postbox's.
        /// </summary>
        private void ShowScan(bool item)
        {
            scanningItem = item;
            // The postbox step also shows the reference number of the item being posted.
            FindViewById<TextviewPrimary>(Resource.Id.tv_scan_message).Text = item
                ? StringResource.start_by_scanning_your_
                : $"{StringResource.parcel_postbox_location_barcode}\n{ProofsOfPostageProgressModel.Instance.ReferenceNumber}";
            Show(Resource.Id.ll_scan, item ? new TorvarelViewTypeProofOfPostingScanItemBarcode() : TorvarelViewType.MyProofOfPosting_ScanPostboxBarcode);
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // A cancelled scan, or any result other than OK, leaves the screen as it is; data is
            // read only after OK.
            if (resultCode != Result.Ok)
            {
                return;
            }
            var barcode = data.GetStringExtra("BarcodeResultString");
            if (requestCode == ItemBarcodeRequestCode)
            {
                ItemScanned(barcode);
            }
            else if (requestCode == PostboxBarcodeRequestCode)
            {
                var progress = ProofsOfPostageProgressModel.Instance;
                // Barcode gets the formatted postbox number, not the raw scan.
                progress.PostBoxId = ProofOfPostingHelper.FormatPostboxNumber(barcode);
                progress.Barcode = progress.PostBoxId;
                // The postbox's coordinates come back in the ProofOfPostingModel success, which
                // then starts the location check.
                new HttpClientRequestProofOfPosting(this, CreateHttpHelperModel()).StartRequestProofOfPosting(progress.PostBoxId);
            }
        }

        /// <summary>
        /// Only a label barcode of a product with proof of posting starts one; its tracking number
        /// (or, without one, its indicia) names the item.
        /// </summary>
        private void ItemScanned(string barcode)
        {
            // A blank scan and an unreadable barcode give the same error.
            var data = string.IsNullOrWhiteSpace(barcode) ? null : BarcodeHelper.GetDataFrom2DBarcode(barcode);
            if (data == null)
            {
                TooltipDialog.Show(this, StringResource.oops, new TorvarelViewTypeProofOfPostageAddProofOfPostageItemBarcodeScanError().ErrorWrongBarcode.Message);
                return;
            }
            if (!data.IsValidForEpop)
            {
                TorvarelHelper.TrackView(Application, new TorvarelViewTypeProofOfPostingProductNotAvailableError());
                AlertHelper.ShowOkDialog(this, null, StringResource.digital_proof_of_postage_is_);
                return;
            }

            var progress = ProofsOfPostageProgressModel.Instance;
            progress.BarcodeData = data;
            // The tracking number names the item; without one, the unique identifier does.
            progress.ReferenceNumber = string.IsNullOrWhiteSpace(data.TrackingNumber) ? data.UniqueIdentifier : data.TrackingNumber;
            progress.IsNewProofOfPostage = true;
            ShowScan(false);
        }

        void INetworkAndHttpClient<ProofOfPostingModel>.Success(ProofOfPostingModel model)
        {
            // Kept for LocationUpdated to measure against. Location starts only after this, so the
            // postbox is set before any position arrives.
            postbox = model;
            locationManagerHelper.StartLocation(LocationPermissionRequestCode);
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            if (requestCode == LocationPermissionRequestCode)
            {
                // An empty result, such as an interrupted request, counts as refused; every
                // permission asked must be granted.
                if (grantResults.Length > 0 && grantResults.All(x => x == Permission.Granted))
                {
                    locationManagerHelper.StartLocationProviders();
                }
                else
                {
                    ShowLocationError(StringResource.please_enable_location_permission);
                }
            }
        }

        /// <summary>
        /// Nothing changes on start; the screen moves only when a position or a denial comes in.
        /// </summary>
        public void LocationStarted()
        {
        }

        /// <summary>
        /// The first position heard decides: near the postbox the item counts as posted there; too
        /// far, or none found in time, gives the location error.
        /// </summary>
        public void LocationUpdated(Location location)
        {
            // Stopped first so that one position gives one outcome.
            locationManagerHelper.StopLocation();
            if (location == null)
            {
                ShowLocationError(StringResource.error_we_cant_find_your_location);
            }
            else if (location.DistanceTo(new Location(LocationManager.PassiveProvider) { Latitude = postbox.Latitude, Longitude = postbox.Longitude }) > MaxDistanceFromPostboxInMetres)
            {
                // DistanceTo is in metres. A position 250 m from the postbox ends here; one
                // exactly 200 m away still passes.
                ShowLocationError($"{StringResource.please_ensure_you_are_scanning_} {StringResource.parcel_postbox_location_barcode}");
            }
            else
            {
                LookUpPostboxAddress();
            }
        }

        public void LocationDenied(Intent resolveIntent, string title, string message)
        {
            ShowLocationError($"{title}\n{message}");
        }

        private void ShowLocationError(string message)
        {
            FindViewById<TextviewPrimary>(Resource.Id.tv_location_error).Text = message;
            Show(Resource.Id.ll_location_error, new TorvarelViewTypeProofOfPostingLocationError());
        }

        private void LookUpPostboxAddress()
        {
            // Uses the postbox number as formatted when it was scanned.
            new HttpClientRequestParcelPostboxAddressLookup(this, CreateHttpHelperModel()).StartRequestParcelPostboxAddressLookup(ProofsOfPostageProgressModel.Instance.PostBoxId);
        }

        void INetworkAndHttpClient<ParcelPostboxAddressModel>.Success(ParcelPostboxAddressModel model)
        {
            // Kept as text so it can be saved with the certificate that comes next.
            postboxAddress = model.ToString();
            FindViewById<TextviewPrimary>(Resource.Id.tv_confirm_message).Text =
                $"{StringResource.this_is_the_scanned_location_of_your_} {StringResource.parcel_postbox}\n{postboxAddress}\n{ProofsOfPostageProgressModel.Instance.ReferenceNumber}";
            Show(Resource.Id.ll_confirm, new TorvarelViewTypeProofOfPostingConfirmation());
        }

        /// <summary>
        /// Fetches the certificate of the item in progress: just posted (pending), or kept and
        /// looked at again.
        /// </summary>
        private void RequestProof(bool pending)
        {
            certificatePending = pending;
            var progress = ProofsOfPostageProgressModel.Instance;
            new HttpClientRequestEPop(this, CreateHttpHelperModel()).StartRequestEpop(progress.ReferenceNumber, progress.PostBoxId);
        }

        void INetworkAndHttpClient<EpopModel>.Success(EpopModel model)
        {
            var progress = ProofsOfPostageProgressModel.Instance;
            // A new certificate saves the address just looked up. A certificate fetched again
            // saves the address from its history entry.
            sqlProofsOfPostage.InsertEntry(progress.ReferenceNumber, model.PdfBinaryData, progress.PostBoxId, certificatePending ? postboxAddress : progress.Address);
            // The view work is posted to the UI thread, since this callback may arrive on another
            // thread.
            RunOnUiThread(() => ShowCertificate(progress.ReferenceNumber, certificatePending));
        }

        /// <summary>
        /// The certificate kept for the item: pending straight after posting (Done goes back to the
        /// list), final when looked at again (its button shows the PDF).
        /// </summary>
        private void ShowCertificate(string referenceNumber, bool pending)
        {
            // The entry can be null; the message then has an empty address line.
            var entry = sqlProofsOfPostage.GetItem(referenceNumber);
            FindViewById<TextviewPrimary>(Resource.Id.tv_certificate_title).Text = pending ? StringResource.proof_of_postage_pending : StringResource.proof_of_postage;
            FindViewById<TextviewPrimary>(Resource.Id.tv_certificate_message).Text = pending
                ? $"{StringResource.proof_of_postage_sent_straight_}\n{referenceNumber}\n{entry?.ParcelPostBoxAddress}"
                : $"{referenceNumber}\n{entry?.ParcelPostBoxAddress}";

            var button = FindViewById<ButtonPrimary>(Resource.Id.btn_certificate);
            button.Text = pending ? StringResource.done : StringResource.view_proof_of_postage;
            // Both handlers are removed before one is added, so showing the certificate again
            // never stacks handlers. Removing a handler that is not attached does nothing.
            button.Click -= CertificateDone;
            button.Click -= CertificateView;
            button.Click += pending ? CertificateDone : CertificateView;
            Show(Resource.Id.ll_certificate, pending ? new TorvarelViewTypeProofOfPostingPendingCertificate() : new TorvarelViewTypeProofOfPostingFinalCertificate());
        }

        private void CertificateDone(object sender, EventArgs e) => ShowLanding();

        private void CertificateView(object sender, EventArgs e)
        {
            // ShowProof set this reference number to the item whose certificate is shown.
            var referenceNumber = ProofsOfPostageProgressModel.Instance.ReferenceNumber;
            PDFHelper.ShowPdf(this, sqlProofsOfPostage.GetEpopPdf(referenceNumber), PDFHelper.PDFFilenameFromString(referenceNumber));
        }

        /// <summary>
        /// A certificate kept on the device shows at once; otherwise it is fetched again.
        /// </summary>
        private void ShowProof(ProofsOfPostageHistoryEntryModel entry)
        {
            var progress = ProofsOfPostageProgressModel.Instance;
            progress.ReferenceNumber = entry.MailPieceId;
            progress.PostBoxId = entry.ParcelPostBoxBarcode;
            progress.Address = entry.ParcelPostBoxAddress;
            // A stored PDF is shown without any network call.
            if (sqlProofsOfPostage.GetEpopPdf(entry.MailPieceId) != null)
            {
                ShowCertificate(entry.MailPieceId, false);
                return;
            }

            // The fetch uses the postbox and address copied from the entry above.
            RequestProof(false);
        }

        private void DeleteProof(ProofsOfPostageHistoryEntryModel entry, int position)
        {
            // The list is rebuilt from the store after the delete.
            sqlProofsOfPostage.DeleteSqlLiteItem(entry);
            ShowLanding();
        }

        private void ShowMeHow(int page)
        {
            showMeHowPage = page;
            FindViewById<TextviewPrimary>(Resource.Id.tv_show_me_how_page).Text = ShowMeHowPages[page].Text;
            FindViewById<ButtonPrimary>(Resource.Id.btn_show_me_how_next).Text = page < ShowMeHowPages.Length - 1 ? StringResource.next : StringResource.get_started;
            Show(Resource.Id.ll_show_me_how, ShowMeHowPages[page].View);
        }

        /// <summary>
        /// Back leaves a step for the list; from the list it leaves the screen.
        /// </summary>
        public override void OnBackClicked()
        {
            // Landing visibility alone decides whether Back stays on this screen.
            if (FindViewById(Resource.Id.ll_landing).Visibility != ViewStates.Visible)
            {
                ShowLanding();
                return;
            }
            base.OnBackClicked();
        }

        protected override void OnDestroy()
        {
            locationManagerHelper?.StopLocation();
            base.OnDestroy();
        }

        private HttpHelperModel CreateHttpHelperModel()
        {
            // Every request builds a fresh helper model with the key stored under "Services Near
            // Me".
            return BaseHelper.CreateHttpHelperModel(this, new KeyChainHelper().GetKeyChainValue("Services Near Me").Key);
        }

        public void FailedNetwork(NetworkError model)
        {
            // A missing error model falls back to the general title and message.
            RunOnUiThread(() => TooltipDialog.Show(this, model?.Title ?? StringResource.oops, model?.Message ?? StringResource.something_went_wrong_please_));
        }
    }
}
