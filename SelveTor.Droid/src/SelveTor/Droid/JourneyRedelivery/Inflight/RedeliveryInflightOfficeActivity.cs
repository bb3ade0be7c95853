using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Interfaces.Redelivery;
using Library.SelveTor.Portable.Models.Login;
using Library.SelveTor.Portable.Models.RedeliveryInflight;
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
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.Adapter;

namespace SelveTor.Droid.JourneyRedelivery.Inflight
{
    /// <summary>
    /// Collect an item in flight from a post office or a delivery office: lists the offices near
    /// the delivery postcode a page at a time, and submits the chosen one as the item's new
    /// delivery option.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class RedeliveryInflightOfficeActivity : BaseActivity, IRedeliveryOffset,
        INetworkAndHttpClient<ServicesNearYouModel>,
        INetworkAndHttpClient<RedeliveryInflightOptionsPostModel>,
        INetworkAndHttpClient<AnonLoginResultModel>
    {
        public static string PostOfficeType = "PO";
        public static string DeliveryOfficeType = "DO";

        public static string KeyReferenceNumber = "key_reference_number";
        public static string KeyPostcode = "key_postcode";
        public static string KeyOptionType = "key_option_type";
        public static string KeyEmail = "key_email";

        /// <summary>
        /// How many offices are shown; "show more locations" raises it a page at a time.
        /// </summary>
        public int currentOffset = RedeliveryHelper.InitialOfficeOffset;

        public override TorvarelViewType ViewToTrackOnRender => IsPostOffice
            ? TorvarelViewType.RedeliveryInflight_CollectFromPostOffice_ResultsList
            : TorvarelViewType.RedeliveryInflight_CollectYourParcel_ResultsList;

        private string referenceNumber;
        private string postcode;
        private string optionType;
        private string email;
        private ServicesNearYouModel offices;
        private InflightConnectionManager inflightConnectionManager;
        private RedeliveryOfficeAdapter adapter;
        private ButtonPrimary buttonContinue;

        /// <summary>
        /// Only an option type ending in the post-office suffix counts as a post office. A null
        /// type or any other suffix is treated as a delivery office. This match is case-sensitive.
        /// </summary>
        private bool IsPostOffice => optionType?.EndsWith(RedeliveryOptionSuffixType.CollectFromPostOffice.ToString()) == true;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_redelivery_inflight_office);

            referenceNumber = Intent.GetStringExtra(KeyReferenceNumber);
            postcode = Intent.GetStringExtra(KeyPostcode);
            // When no option type is passed, the one the options screen stored in the progress
            // model is used.
            optionType = Intent.GetStringExtra(KeyOptionType) ?? RedeliveryInflightProgressModel.Instance.OptionType;
            email = Intent.GetStringExtra(KeyEmail);

            new CustomToolbar(this, IsPostOffice ? StringResource.collect_from_post_office_r : StringResource.collect_from_delivery_office);
            footer = new Footer(this, thisViewType);

            var recyclerView = FindViewById<RecyclerView>(Resource.Id.recycler_view_main);
            var layoutManager = new LinearLayoutManager(this);
            recyclerView.SetLayoutManager(layoutManager);
            adapter = new RedeliveryOfficeAdapter(this, this, recyclerView, layoutManager);
            recyclerView.SetAdapter(adapter);

            buttonContinue = FindViewById<ButtonPrimary>(Resource.Id.button_next);
            buttonContinue.Text = StringResource.continue_;
            buttonContinue.Enabled = false;
            buttonContinue.Click += ButtonContinueClick;

            inflightConnectionManager = new InflightConnectionManager(this, LoginTokenHelper.IsAnonymousUser);
            // Exactly one of the two flags is true, so only one kind of office is asked for. Null
            // offices mean nothing is shown until Success arrives.
            _ = inflightConnectionManager.StartOfficeOptionRequestAsync(postcode, !IsPostOffice, IsPostOffice);
        }

        public void UpdateOffset(int offset)
        {
            // Requests beyond MaxOfficeOffset are capped there.
            currentOffset = Math.Min(offset, RedeliveryHelper.MaxOfficeOffset);
            ShowOffices();
        }

        public void ItemSelectedFromList()
        {
            buttonContinue.Enabled = adapter.IsRowSelected();
        }

        private void ShowOffices()
        {
            var locations = offices?.OfficeLocations ?? new List<OfficeLocation>();
            // The page is the first currentOffset offices. For example, with 12 offices and an
            // offset of 5, five are listed; with an offset of 15, all 12 are.
            var page = new ServicesNearYouModel { OfficeLocations = locations.Take(currentOffset).ToList() };
            // The flag is true once every office is listed or the cap is reached. When there are
            // no results the list is empty and the flag is true.
            adapter.UpdateTable(page, currentOffset >= locations.Count || currentOffset >= RedeliveryHelper.MaxOfficeOffset);
        }

        private void ButtonContinueClick(object sender, System.EventArgs e)
        {
            var office = adapter.GetSelectedOffice();
            // With no row selected nothing is sent, since Continue is only enabled while a row is
            // selected.
            if (office == null)
            {
                return;
            }

            var details = office.OfficeDetails;
            // The office name fills the first slot. Building number, state and country are sent
            // empty.
            var address = new RIOptionsPostAddress(details.Name, string.Empty, details.Address1, details.Address2, details.Address3, details.Address4, details.Address5,
                string.Empty, details.Town, details.County, details.Postcode, string.Empty);
            // The delivery date comes from the progress model, which the options screen sets when
            // an option is chosen.
            var optionDetails = new RIOptionsPostOptionDetails(DateTime.Now, RedeliveryInflightProgressModel.Instance.DeliveryDate, optionType, email);

            _ = inflightConnectionManager.StartOptionsSubmitRequestAsync(referenceNumber, postcode, optionDetails, address, null);
        }

        void INetworkAndHttpClient<ServicesNearYouModel>.StartedNetwork() => RunOnMainThread(ShowLoadingDialog);

        void INetworkAndHttpClient<ServicesNearYouModel>.FinishedNetwork() => RunOnMainThread(HideLoadingDialog);

        void INetworkAndHttpClient<ServicesNearYouModel>.Success(ServicesNearYouModel model)
        {
            // New results replace the old ones but keep the current offset.
            offices = model;
            RunOnMainThread(ShowOffices);
        }

        void INetworkAndHttpClient<ServicesNearYouModel>.FailedNetwork(NetworkError model)
        {
            RunOnMainThread(() => TooltipDialog.Show(this, StringResource.oops, model.Message));
        }

        void INetworkAndHttpClient<RedeliveryInflightOptionsPostModel>.StartedNetwork() => RunOnMainThread(ShowLoadingDialog);

        void INetworkAndHttpClient<RedeliveryInflightOptionsPostModel>.FinishedNetwork() => RunOnMainThread(HideLoadingDialog);

        void INetworkAndHttpClient<RedeliveryInflightOptionsPostModel>.Success(RedeliveryInflightOptionsPostModel model)
        {
            RunOnMainThread(() =>
            {
                var intent = new Intent(this, typeof(RedeliveryInflightThankYouActivity));
                intent.PutExtra(RedeliveryInflightThankYouActivity.KeyOptionType, optionType);
                intent.PutExtra(RedeliveryInflightThankYouActivity.KeyEmail, email);
                intent.PutExtra(RedeliveryInflightThankYouActivity.KeyReferenceNumber, referenceNumber);
                intent.PutExtra(RedeliveryInflightThankYouActivity.KeyChosenDate, JsonHelper.Serialize(RedeliveryInflightProgressModel.Instance.DeliveryDate));
                // The selected office is read again from the adapter when the submit succeeds.
                intent.PutExtra(RedeliveryInflightThankYouActivity.KeyOffice, JsonHelper.Serialize(adapter.GetSelectedOffice()));
                TransitionHelper.StartActivity(this, intent, thisViewType, TransitionAnimationType.SlideLeftRight);
            });
        }

        void INetworkAndHttpClient<RedeliveryInflightOptionsPostModel>.FailedNetwork(NetworkError model)
        {
            RunOnMainThread(() => TooltipDialog.Show(this, StringResource.oops, model.Message));
        }

        /// <summary>
        /// A token refresh shows no loading dialog.
        /// </summary>
        void INetworkAndHttpClient<AnonLoginResultModel>.StartedNetwork()
        {
        }

        void INetworkAndHttpClient<AnonLoginResultModel>.FinishedNetwork()
        {
        }

        /// <summary>
        /// Token refresh results go back to the connection manager.
        /// </summary>
        void INetworkAndHttpClient<AnonLoginResultModel>.Success(AnonLoginResultModel model) => inflightConnectionManager?.RefreshToken_Success(model);

        void INetworkAndHttpClient<AnonLoginResultModel>.FailedNetwork(NetworkError model) => inflightConnectionManager?.RefreshToken_Failed();
    }
}
