using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.WebService.ConsumerCollection;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Torvarel.ViewTypes;
using Library.SelveTor.Portable.Torvarel.ViewTypes.SendAnItem;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.JourneySendAnItem;

namespace SelveTor.Droid.JourneyConsumerCollections
{
    /// <summary>
    /// The last booking step: whether there is a dog at the address, and anything the collector
    /// should know about it. Continue sends the collection to the server: a new one is created,
    /// one waiting for payment or one already booked is updated.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.StateHidden | SoftInput.AdjustPan)]
    public class ConsumerCollectionsAnimalHazardActivity : ConsumerCollectionsBaseActivity,
        INetworkAndHttpClient<ConsumerCollectionsCreateCollectionResponseModel>,
        INetworkAndHttpClient<ConsumerCollectionsUpdateCollectionResponseModel>
    {
        private CheckboxPrimary cbGotADog;
        private EditTextPrimary etAnimalHazard;

        protected override int ContentViewId => Resource.Layout.activity_consumer_collections_animal_hazard;

        /// <summary>
        /// Tracked as the send-an-item step when reached from that journey.
        /// </summary>
        public override TorvarelViewType ViewToTrackOnRender =>
            ProgressModelInstance.IsComingFromSendAnItemJourney
                ? new TorvarelViewTypeSendAnItemCollectionGotADog()
                : new TorvarelViewTypeConsumerCollectionsBookCollectionGotADog();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            new CustomToolbar(this, StringResource.book_a_collection);

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.tv_dog_awareness_title), StringResource.dog_awareness_title, FontSizeType.Medium, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);

            // Non-empty details on the request are what mark an address as having a dog.
            var animalHazardDetails = ProgressModelInstance.ConsumerCollectionsRequestModel.AnimalHazardDetails;

            cbGotADog = FindViewById<CheckboxPrimary>(Resource.Id.cb_got_a_dog);
            cbGotADog.Text = StringResource.got_a_dog;
            // Ticked only when details are present. So a tick left with empty text comes back
            // unticked, since Continue stores null.
            cbGotADog.Checked = !string.IsNullOrEmpty(animalHazardDetails);
            // Unticking only hides the text; Continue then drops it.
            cbGotADog.CheckedChange += (sender, e) => UpdateDetailsVisibility();

            etAnimalHazard = FindViewById<EditTextPrimary>(Resource.Id.et_animal_hazard);
            etAnimalHazard.Hint = StringResource.eg_a_dog_restrained_;
            etAnimalHazard.Text = animalHazardDetails;

            var buttonContinue = FindViewById<ButtonPrimary>(Resource.Id.button_continue);
            buttonContinue.Text = StringResource.continue_;
            buttonContinue.Click += ContinueClick;

            // Checked is set before the handler is attached, so the first visibility is applied by
            // hand.
            UpdateDetailsVisibility();
        }

        protected override void OnResume()
        {
            base.OnResume();

            // A booked collection being amended has no held slot to count down.
            if (ProgressModelInstance.PaidCollection == null)
            {
                // Done on every resume rather than once in OnCreate, so the timer restarts
                // whenever the screen returns.
                ShowReservationTimeFragment(Resource.Id.reservation_fragment);
                StartReservationTimer();
            }
        }

        private void UpdateDetailsVisibility()
        {
            etAnimalHazard.Visibility = cbGotADog.Checked ? ViewStates.Visible : ViewStates.Gone;
        }

        private void ContinueClick(object sender, EventArgs e)
        {
            // No dog, or no words about it, leaves the details out of the booking.
            var details = cbGotADog.Checked ? etAnimalHazard.Text?.Trim() : null;
            // Whitespace-only text becomes null: "  " trims to "" and is stored as null.
            ProgressModelInstance.ConsumerCollectionsRequestModel.AnimalHazardDetails = string.IsNullOrEmpty(details) ? null : details;

            var httpHelperModel = BaseHelper.CreateHttpHelperModel(this, new KeyChainHelper().GetKeyChainValue("Consumer Collections").Key, null, false);
            // The paid collection wins, so an amend updates the booked collection even when a
            // pending one is also held.
            var collectionId = (ProgressModelInstance.PaidCollection ?? ProgressModelInstance.CollectionPendingPayment)?.CollectionId;

            // With neither a booked nor a pending collection, a new one is created.
            if (string.IsNullOrEmpty(collectionId))
            {
                new HttpClientRequestConsumerCollections(this, httpHelperModel).StartRequest_SubmitCollections(ProgressModelInstance.ConsumerCollectionsRequestModel);
            }
            else
            {
                new HttpClientRequestConsumerCollectionsUpdate(this, httpHelperModel).StartRequest_Update(ProgressModelInstance.ConsumerCollectionsRequestModel, collectionId);
            }
        }

        /// <summary>
        /// A collection made inside the send-an-item journey is paid for with the item, so its
        /// summary is the send-an-item one.
        /// </summary>
        private void ShowSummary()
        {
            if (ProgressModelInstance.IsComingFromSendAnItemJourney)
            {
                TransitionHelper.StartActivityClearSingleTop<SendAnItemSummaryActivity>(this, thisViewType, TransitionAnimationType.None);
            }
            else
            {
                TransitionHelper.StartActivityClearSingleTop<ConsumerCollectionsSummaryActivity>(this, thisViewType, TransitionAnimationType.None);
            }
        }

        void INetworkAndHttpClient<ConsumerCollectionsCreateCollectionResponseModel>.Success(ConsumerCollectionsCreateCollectionResponseModel model)
        {
            // Stored as pending payment, so coming back here and pressing Continue updates it
            // instead of creating another.
            ProgressModelInstance.CollectionPendingPayment = model;
            ShowSummary();
        }

        void INetworkAndHttpClient<ConsumerCollectionsUpdateCollectionResponseModel>.Success(ConsumerCollectionsUpdateCollectionResponseModel model)
        {
            if (ProgressModelInstance.PaidCollection != null)
            {
                // An amended booking is shown again from the server's answer.
                ProgressModelInstance.PrepareCollectionEdit(model);
                AlertHelper.ShowOkDialog(this, string.Empty, StringResource.your_collection_has_been_updated, () =>
                {
                    // The confirmation shown before the amend is closed and made again, so it shows
                    // the amended collection.
                    var intent = new Android.Content.Intent(this, typeof(ConsumerCollectionsConfirmationActivity)).SetFlags(Android.Content.ActivityFlags.ClearTop);
                    TransitionHelper.StartActivity(this, intent, thisViewType, TransitionAnimationType.None);
                }, false);
                return;
            }

            // Updating a pending collection replaces it with the server's answer before the
            // summary shows.
            ProgressModelInstance.CollectionPendingPayment = model;
            ShowSummary();
        }

        void INetworkAndHttpClient<ConsumerCollectionsCreateCollectionResponseModel>.FailedNetwork(NetworkError model)
        {
            // The dog details were already written to the request before sending, so they stay
            // there after a failure.
            AlertHelper.ShowOkDialog(this, model.Title, model.Message);
        }

        void INetworkAndHttpClient<ConsumerCollectionsUpdateCollectionResponseModel>.FailedNetwork(NetworkError model)
        {
            AlertHelper.ShowOkDialog(this, model.Title, model.Message);
        }
    }
}
