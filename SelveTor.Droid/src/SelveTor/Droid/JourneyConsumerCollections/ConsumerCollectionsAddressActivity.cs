using System;
using System.ComponentModel;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.AddressFind;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Models.WebService.ConsumerCollection;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.Activities;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.General;
using SelveTor.Droid.General.Validators;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.JourneyConsumerCollections
{
    /// <summary>
    /// Where the items are collected from and who the sender is. The address comes from the
    /// address finder; Continue fetches the time slots for that address and holds one, then goes
    /// on to the date.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.StateHidden | SoftInput.AdjustPan)]
    public class ConsumerCollectionsAddressActivity : ConsumerCollectionsBaseActivity, INetworkAndHttpClient<ConsumerCollectionTimeSlotsResponseModel>
    {
        /// <summary>
        /// The request code FindAddress passes to the address finder.
        /// </summary>
        private const int RequestCodeFindAddress = 333;

        private TextviewPrimary tvAddress;
        private EditField senderName;
        private ButtonPrimary buttonContinue;

        protected override int ContentViewId => Resource.Layout.activity_consumer_collections_address;

        /// <summary>
        /// The same screen is tracked under send-an-item when it is reached from that journey.
        /// </summary>
        public override TorvarelViewType ViewToTrackOnRender =>
            ProgressModelInstance.IsComingFromSendAnItemJourney
                ? TorvarelViewType.SendAnItem_Collection_AddressSummary
                : TorvarelViewType.ConsumerCollections_BookCollection_EnterAddress;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            new CustomToolbar(this, StringResource.book_a_collection);

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.tv_address_title), StringResource.enter_a_collection_address_so_we_can_check_, FontSizeType.Medium, FontFaceType.Regular, ColorHelper.DarkGreyHex6C6C6C);

            tvAddress = FindViewById<TextviewPrimary>(Resource.Id.tv_address);
            // Read back from the progress model, so returning here shows the address picked
            // before.
            tvAddress.Text = ProgressModelInstance.AddressLabel;

            var buttonFind = FindViewById<ButtonSecondary>(Resource.Id.button_find);
            buttonFind.Text = StringResource.find_address;
            buttonFind.Click += FindAddressClick;

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.tv_sender_name), StringResource.senders_name + MandatoryField, FontSizeType.Medium, FontFaceType.Regular, ColorHelper.DarkGreyHex6C6C6C);
            // The validator rejects an empty name, which keeps Continue disabled.
            senderName = new EditField(FindViewById<EditTextPrimary>(Resource.Id.et_sender_name), new StringNotEmptyValidator());
            senderName.Input.SetLineStyle();
            // The name is capped at IntegerShared.MaxLengthConsumerCollectionSenderName
            // characters.
            senderName.Input.SetMaxLength(IntegerShared.MaxLengthConsumerCollectionSenderName);
            // With no sender details yet, the field starts empty.
            senderName.Input.Text = ProgressModelInstance.ConsumerCollectionsRequestModel.SenderDetails?.SenderName;
            senderName.PropertyChanged += SenderNamePropertyChanged;

            buttonContinue = FindViewById<ButtonPrimary>(Resource.Id.button_continue);
            buttonContinue.Text = StringResource.continue_;
            buttonContinue.Click += ContinueClick;

            // Run once at start so Continue begins disabled until there is both a name and an
            // address.
            ValidatePage();
        }

        private void FindAddressClick(object sender, EventArgs e)
        {
            var intent = new Intent(this, typeof(FindPostcodeAddressActivity));
            // The address finder reads this extra by its literal key, so the string must match
            // there.
            intent.PutExtra("key_is_populate_address_tool", true);
            intent.PutExtra(TransitionHelper.KeyFooterViewType, thisViewType.ToString());
            StartActivityForResult(intent, RequestCodeFindAddress);
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            // A cancelled search, or a result for another request, leaves the address and the
            // chosen slot as they were. The base call still runs either way.
            if (requestCode == RequestCodeFindAddress && resultCode == Result.Ok)
            {
                SetAddress(FindPostcodeAddressActivity.GetRetrieveModelFromResult(data));
                ValidatePage();
            }

            base.OnActivityResult(requestCode, resultCode, data);
        }

        /// <summary>
        /// A new address drops the slot chosen for the old one.
        /// </summary>
        private void SetAddress(AddressModel addressModel)
        {
            var address = new Address(PostCodeFinderHelper.GetAddressLine1(addressModel), addressModel.Line2, addressModel.Line3, addressModel.City, addressModel.PostalCode, addressModel.Field1)
            {
                County = addressModel.Province
            };

            ProgressModelInstance.ConsumerCollectionsRequestModel.Address = address;
            ProgressModelInstance.AddressLabel = addressModel.Label;
            // The date screen then has no slot, so one must be picked again for the new address.
            ProgressModelInstance.SelectedDateSlot = null;
            tvAddress.Text = addressModel.Label;
        }

        private void SenderNamePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (senderName.IsValid)
            {
                senderName.Input.SetDefaultMode();
            }
            else
            {
                senderName.Input.SetErrorMode();
            }

            ValidatePage();
        }

        private void ValidatePage()
        {
            // Gated on PostcodeDps because that is the value Continue sends for the time slots.
            buttonContinue.Enabled = senderName.IsValid && !string.IsNullOrEmpty(ProgressModelInstance.ConsumerCollectionsRequestModel.Address?.PostcodeDps);
        }

        private void ContinueClick(object sender, EventArgs e)
        {
            var requestModel = ProgressModelInstance.ConsumerCollectionsRequestModel;
            // Created on the first Continue; on later visits the existing details keep their other
            // fields.
            requestModel.SenderDetails ??= new SenderDetails();
            requestModel.SenderDetails.SenderName = senderName.Value;

            // The key is looked up by the name "Consumer Collections", which must match its
            // keychain entry.
            var httpHelperModel = BaseHelper.CreateHttpHelperModel(this, new KeyChainHelper().GetKeyChainValue("Consumer Collections").Key, null, false);
            // The item count goes with the postcode; with no items it sends 0.
            new HttpClientRequestConsumerCollectionsTimeSlots(this, httpHelperModel).StartRequest_GetTimeSlots(requestModel.Address.PostcodeDps, requestModel.Items?.Count ?? 0);
        }

        void INetworkAndHttpClient<ConsumerCollectionTimeSlotsResponseModel>.Success(ConsumerCollectionTimeSlotsResponseModel model)
        {
            // The response shows dialogs and starts an activity, so it is handled on the UI
            // thread.
            RunOnUiThread(() =>
            {
                // With no dates, the user stays here and the earlier slots and reservation are
                // left unchanged.
                if (model.TaskSlots.DatewiseSlots.Count == 0)
                {
                    AlertHelper.ShowOkDialog(this, string.Empty, StringResource.sorry_there_are_no_collection_dates_available_in_your_area_);
                    return;
                }

                // The slots are held under the reservation the server returns, until it expires.
                ProgressModelInstance.TimeSlots = model;
                ProgressModelInstance.ConsumerCollectionsRequestModel.TimeslotReservationId = model.TaskSlots.SlotDetails.TimeslotReservationId;
                ProgressModelInstance.ConsumerCollectionsRequestModel.TimeslotReservationExpiryTime = model.TaskSlots.SlotDetails.TokenIdExpiryTime;

                TransitionHelper.StartActivity<ConsumerCollectionsDateActivity>(this, thisViewType);
            });
        }

        void INetworkAndHttpClient<ConsumerCollectionTimeSlotsResponseModel>.FailedNetwork(NetworkError model)
        {
            // On failure the user stays on this page and can press Continue again.
            RunOnUiThread(() => AlertHelper.ShowOkDialog(this, model.Title, model.Message));
        }
    }
}
