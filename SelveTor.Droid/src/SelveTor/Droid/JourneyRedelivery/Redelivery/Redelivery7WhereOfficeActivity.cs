using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.Login;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.SqlLite;
using SelveTor.Droid.Base;
using SelveTor.Droid.ConnectionManager;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.Adapter;

namespace SelveTor.Droid.JourneyRedelivery.Redelivery
{
    /// <summary>
    /// Step 7 of the numbered redelivery journey: the post office to collect the item from. Lists
    /// the post offices near the card's address; the chosen one is booked and the confirmation
    /// shown.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class Redelivery7WhereOfficeActivity : BaseActivity,
        INetworkAndHttpClient<ServicesNearYouModel>,
        INetworkAndHttpClient<RedeliveryScheduleRequestModel>,
        INetworkAndHttpClient<AnonLoginResultModel>
    {
        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.Redelivery_Options;

        protected override bool DisplayWarningOnNavigateAway => true;

        private RedeliveryConnectionManager redeliveryConnectionManager;
        private RedeliveryPostOfficeAdapter adapter;
        private RecyclerView recyclerView;
        private ButtonPrimary buttonNext;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_redelivery_7_where_office);

            new CustomToolbar(this, StringResource.book_a_redelivery, StringResource.post_office);
            footer = new Footer(this, thisViewType);

            recyclerView = FindViewById<RecyclerView>(Resource.Id.recycler_view_main);
            recyclerView.SetLayoutManager(new LinearLayoutManager(this));
            adapter = new RedeliveryPostOfficeAdapter(this);
            recyclerView.SetAdapter(adapter);

            buttonNext = FindViewById<ButtonPrimary>(Resource.Id.button_next);
            buttonNext.Text = StringResource.confirm_redelivery;
            // The button starts disabled because a booking needs an office. UpdateButtonEnability
            // turns it on only while one is selected.
            buttonNext.Enabled = false;
            buttonNext.Click += ButtonNextClick;

            redeliveryConnectionManager = new RedeliveryConnectionManager(this, LoginTokenHelper.IsAnonymousUser);
            // The result is not awaited. Results come back through the interface callbacks below,
            // and each one moves to the main thread before it touches the UI. The lookup uses the
            // postcode saved earlier in the journey.
            _ = redeliveryConnectionManager.StartRequestOffice(RedeliveryModel.Instance.AddressPostcode, false, true);
        }

        /// <summary>
        /// Call this whenever the selection may have changed, so the button matches it.
        /// </summary>
        public void UpdateButtonEnability()
        {
            buttonNext.Enabled = adapter.GetSelectedOffice() != null;
        }

        private void ButtonNextClick(object sender, System.EventArgs e)
        {
            var office = adapter.GetSelectedOffice();
            // This guard stops a booking without an office, because the request needs the office's
            // id and address.
            if (office == null)
            {
                return;
            }

            // The choice is written to the model first. The request below reads it back from
            // there, and so does the history entry saved on success.
            var redelivery = RedeliveryModel.Instance;
            redelivery.RedeliveryWhereType = RedeliveryWhereType.PostOffice1;
            redelivery.PostOfficeRedeliveryId = office.BoxId;
            redelivery.RedeliveryAddress = RedeliveryHelper.GetAddressFormatted(office);

            // A missing item type list is sent as an empty list, not null.
            _ = redeliveryConnectionManager.StartRequestSchedule(new RedeliveryRequestModel
            {
                ItemNumber = redelivery.ItemNumber,
                Name = redelivery.Name,
                Postcode = redelivery.AddressPostcode,
                DateOnCard = redelivery.DateOnCardKeyValue,
                ItemTypes = redelivery.ItemTypeNameList ?? new List<string>(),
                RedeliveryOption = redelivery.RedeliveryWhereType,
                RedeliveryAddress = redelivery.RedeliveryAddress,
                PostOfficeId = redelivery.PostOfficeRedeliveryId,
                EmailAddress = redelivery.EmailAddress,
                PhoneNumber = redelivery.PhoneNumber
            });
        }

        /// <summary>
        /// Each interface is implemented explicitly because the three share their method names.
        /// Each request shows and hides its own loading dialog.
        /// </summary>
        void INetworkAndHttpClient<ServicesNearYouModel>.StartedNetwork() => RunOnMainThread(ShowLoadingDialog);

        void INetworkAndHttpClient<ServicesNearYouModel>.FinishedNetwork() => RunOnMainThread(HideLoadingDialog);

        void INetworkAndHttpClient<ServicesNearYouModel>.Success(ServicesNearYouModel model)
        {
            RunOnMainThread(() => adapter.UpdateTable(model, recyclerView));
        }

        void INetworkAndHttpClient<ServicesNearYouModel>.FailedNetwork(NetworkError model)
        {
            RunOnMainThread(() => TooltipDialog.Show(this, StringResource.oops, model.Message));
        }

        void INetworkAndHttpClient<RedeliveryScheduleRequestModel>.StartedNetwork() => RunOnMainThread(ShowLoadingDialog);

        void INetworkAndHttpClient<RedeliveryScheduleRequestModel>.FinishedNetwork() => RunOnMainThread(HideLoadingDialog);

        void INetworkAndHttpClient<RedeliveryScheduleRequestModel>.Success(RedeliveryScheduleRequestModel model)
        {
            RunOnMainThread(() =>
            {
                var redelivery = RedeliveryModel.Instance;
                // This is saved before ClearInstance. The entry needs the address, item number,
                // email and option that the clear empties.
                new SqlRedeliveryHistory().InsertEntry(this, model.RedeliveryReference, model.RedeliveryDate, redelivery.RedeliveryAddress, redelivery.ItemNumber, redelivery.EmailAddress, redelivery.RedeliveryWhereType.ToString());
                // The model is cleared so the next booking starts with no leftover details.
                RedeliveryModel.ClearInstance();

                var intent = new Intent(this, typeof(RedeliveryConfirmationActivity));
                intent.PutExtra(RedeliveryConfirmationActivity.KeyReferenceNumber, model.RedeliveryReference);
                TransitionHelper.StartActivity(this, intent, thisViewType, TransitionAnimationType.SlideLeftRight);
            });
        }

        void INetworkAndHttpClient<RedeliveryScheduleRequestModel>.FailedNetwork(NetworkError model)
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
        /// The null-conditional stops a callback that arrives while the manager is unset from
        /// throwing.
        /// </summary>
        void INetworkAndHttpClient<AnonLoginResultModel>.Success(AnonLoginResultModel model) => redeliveryConnectionManager?.RefreshToken_Success(model);

        void INetworkAndHttpClient<AnonLoginResultModel>.FailedNetwork(NetworkError model) => redeliveryConnectionManager?.RefreshToken_Failed();
    }
}
