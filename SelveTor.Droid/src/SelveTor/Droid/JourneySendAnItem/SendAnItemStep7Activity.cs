/*
 * Runs the billing-details step of the send-an-item journey. It puts the billing name, contact and
 * address into the shared SendAnItemProgressModel singleton, and can copy them from the sender
 * details. The overrides feed the address base activity with this step's model setters, validation
 * rules and dirty-state handling. NavigateForward builds a shipment request and either creates a
 * new shipment or, when a pending payment transaction already exists, updates that shipment. Both
 * success callbacks go through SetTransactionRequestModel, which records the shipment identifier
 * and pending payment, then picks the next screen from the collection eligibility the server
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Widget;
using SelveTor.Droid.Enums;
using SelveTor.Droid.HelperUI;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.AddressFind;
using Library.SelveTor.Portable.Models.ConsumerCollection;
using Library.SelveTor.Portable.Models.SendAnItem;
using Library.SelveTor.Portable.Models.WebService.SendAnItem;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.CustomWidgets;

namespace SelveTor.Droid.JourneySendAnItem
{
	/// <summary>
	/// Fixes the screen to portrait and keeps the keyboard hidden at start, panning rather than
	/// resizing; the two INetworkAndHttpClient interfaces are implemented explicitly so create and
	/// update responses get separate callbacks.
	/// </summary>
	[Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = Android.Views.SoftInput.StateHidden | Android.Views.SoftInput.AdjustPan)]
	public class SendAnItemStep7Activity : SendAnItemAddressBaseActivity, INetworkAndHttpClient<SendAnItemShipmentsCreateResponseModel>, INetworkAndHttpClient<SendAnItemShipmentsUpdateResponseModel>
    {
        /// <summary>
        /// Tick box that, when ticked, fills the billing fields from the sender details already
        /// entered.
        /// </summary>
        private CheckboxPrimary cb_copy_address;
        /// <summary>
        /// Null until NavigateForward builds it; SetTransactionRequestModel later reads its sender
        /// address and cost, so a response must not be handled before a request was built.
        /// </summary>
        private SendAnItemShipmentsRequestModel shipmentRequestModel;
        /// <summary>
        /// Static, so its value is shared by every instance of this screen and outlives any single
        /// one; SetIsDirty sets it, ResetIsDirty and NavigateForward clear it.
        /// </summary>
        public static bool IsFormDirty = false;
        /// <summary>
        /// Becomes true only after a create or update response contains a shipment, and any edit
        /// through SetIsDirty sets it back to false.
        /// </summary>
        public static bool TransactionCreated = false;

        protected override string PageTitle => StringResource.enter_billing_details;

        /// <summary>
        /// Email is required on this step, whereas the phone number stays optional, as
        /// IsPhoneNumberValid shows.
        /// </summary>
        protected override bool IsEmailMandatory => true;

        protected override TorvarelEventType FindAddressTorvarelEventType => TorvarelViewType.SendAnItem_EnterBillingAddress.FindAddressEvent;

        protected override TorvarelEventType NavigatingNextTorvarelEventType => TorvarelViewType.SendAnItem_EnterBillingAddress.ConfirmEvent;

        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.SendAnItem_EnterBillingAddress;

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

            // The basic billing fields layout is made visible on this screen.
            FindViewById<LinearLayout>(Resource.Id.basicBillingFields_layout).Visibility = Android.Views.ViewStates.Visible;

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.checkbox_copyaddress_label1), 
            StringResource.tick_this_box_if_you_want_, FontSizeType.Size16, FontFaceType.Regular, ColorHelper.DarkGreyHex6C6C6C);

            // The label is made focusable and important for accessibility so screen readers can
            // reach it on its own.
            FindViewById<TextviewPrimary>(Resource.Id.checkbox_copyaddress_label1).ImportantForAccessibility = Android.Views.ImportantForAccessibility.Yes;
            FindViewById<TextviewPrimary>(Resource.Id.checkbox_copyaddress_label1).Focusable = true;

            cb_copy_address = FindViewById<CheckboxPrimary>(Resource.Id.cb_copy_address);
            // Click runs on each tap, but the handler acts only when the box ends up ticked.
            cb_copy_address.Click += CheckboxCopyAddressClick;

            cb_copy_address.ImportantForAccessibility = Android.Views.ImportantForAccessibility.Yes;
            cb_copy_address.ContentDescription = StringResource.tick_this_box_if_you_want_;
        }

        /// <summary>
        /// Unticking leaves the copied values in place. Name, phone, email and label go into the
        /// on-screen inputs, while the address parts are written straight into
        /// BillingAddressDetails because they have no editable input here.
        /// </summary>
        private void CheckboxCopyAddressClick(object sender, EventArgs e)
        {
            if (cb_copy_address.Checked)
            {
                FirstName.Input.Text = SendAnItemProgressModel.Instance?.SenderAddressDetails.FirstName;
                LastName.Input.Text = SendAnItemProgressModel.Instance?.SenderAddressDetails.LastName;
                PhoneNumber.Input.Text = SendAnItemProgressModel.Instance?.SenderAddressDetails.PhoneNumber;
                Email.Input.Text = SendAnItemProgressModel.Instance?.SenderAddressDetails.Email;
                AddressLabel.Text = SendAnItemProgressModel.Instance?.SenderAddressDetails.Label;

                SendAnItemProgressModel.Instance.BillingAddressDetails.CompanyName = SendAnItemProgressModel.Instance?.SenderAddressDetails.CompanyName;
                SendAnItemProgressModel.Instance.BillingAddressDetails.City = SendAnItemProgressModel.Instance?.SenderAddressDetails.City;
                SendAnItemProgressModel.Instance.BillingAddressDetails.Postcode = SendAnItemProgressModel.Instance?.SenderAddressDetails.Postcode;
                SendAnItemProgressModel.Instance.BillingAddressDetails.AddressLine1 = SendAnItemProgressModel.Instance?.SenderAddressDetails.AddressLine1;
                SendAnItemProgressModel.Instance.BillingAddressDetails.AddressLine2 = SendAnItemProgressModel.Instance?.SenderAddressDetails.AddressLine2;
                SendAnItemProgressModel.Instance.BillingAddressDetails.AddressLine3 = SendAnItemProgressModel.Instance?.SenderAddressDetails.AddressLine3;
                SendAnItemProgressModel.Instance.BillingAddressDetails.Dps = SendAnItemProgressModel.Instance?.SenderAddressDetails.Dps;
                SendAnItemProgressModel.Instance.BillingAddressDetails.Label = SendAnItemProgressModel.Instance?.SenderAddressDetails.Label;
                // Re-runs page validation because the fields were filled by code rather than
                // typed.
                ValidatePage();
            }
        }

        /// <summary>
        /// Overload called after a successful response; the parameterless override starts the
        /// request instead.
        /// </summary>
        private void NavigateForward(ResponseShipment shipment)
        {
            bool isEligibleForSendACollect = shipment.SupplementaryShipmentData.ShippingServiceIsEligibleForCollection;
            bool isEligibleForSendACollectSafePlace = shipment.SupplementaryShipmentData.ShippingServiceIsEligibleForCollectionSafePlace;
            // Stores both eligibility flags in the progress model so later screens can read them.
            SendAnItemProgressModel.Instance.ShippingServiceIsEligibleForCollection = isEligibleForSendACollect;
            SendAnItemProgressModel.Instance.IsEligibleForCollectionSafePlace = isEligibleForSendACollectSafePlace;

            // Example: eligible is true and the collection model instance is null; then
            // IsComingFromSendAnItemJourney == false gives false, but CollectionPendingPayment ==
            // null gives true, so the collections screen opens. If the user came from this journey
            // and a pending collection payment exists, the summary opens.
            if (isEligibleForSendACollect && (ConsumerCollectionProgressModel.Instance?.IsComingFromSendAnItemJourney == false || ConsumerCollectionProgressModel.Instance?.CollectionPendingPayment == null))
            {
                TransitionHelper.StartActivity<SendAnItemConsumerCollectionsActivity>(this, thisViewType);
            }
            else
            {
                TransitionHelper.StartActivity<SendAnItemSummaryActivity>(this, thisViewType);
            }
        }

        /// <summary>
        /// Handles both create and update responses. Only the first shipment is used; an empty list
        /// or a null first entry does nothing, leaving the user on this screen with
        /// TransactionCreated unchanged.
        /// </summary>
        private void SetTransactionRequestModel(SendAnItemShipmentsResponseModel responseModel)
        {
            if (responseModel.Shipments.Any())
            {
                var shipment = responseModel.Shipments.FirstOrDefault();
                if (shipment != null)
                {
                    SendAnItemProgressModel.Instance.ShipmentIdentifier = shipment.ShipmentIdentifier;
                    // Records the pending payment from the request's sender address and cost, a
                    // "First Last" sender name, the sender email and a list holding this one
                    // shipment identifier.
                    SendAnItemProgressModel.SetPaymentPendingRequestModel(shipmentRequestModel.Shipment.Sender.Address, $"{SendAnItemProgressModel.Instance.SenderAddressDetails.FirstName} {SendAnItemProgressModel.Instance.SenderAddressDetails.LastName}", SendAnItemProgressModel.Instance.SenderAddressDetails.Email, shipmentRequestModel.Shipment.Cost, new List<string>() { shipment.ShipmentIdentifier });
                    TransactionCreated = true;
                    NavigateForward(shipment);
                }
            }
        }

        /// <summary>
        /// Restores the inputs from saved billing details, so returning to the step shows what was
        /// entered before.
        /// </summary>
        protected override void SetEditFieldsValues()
        {
            FirstName.Input.Text = SendAnItemProgressModel.Instance?.BillingAddressDetails.FirstName;
            LastName.Input.Text = SendAnItemProgressModel.Instance?.BillingAddressDetails.LastName;
            PhoneNumber.Input.Text = SendAnItemProgressModel.Instance?.BillingAddressDetails.PhoneNumber;
            Email.Input.Text = SendAnItemProgressModel.Instance?.BillingAddressDetails.Email;
            AddressLabel.Text = SendAnItemProgressModel.Instance?.BillingAddressDetails.Label;
        }

        protected override void SetModelFirstName(string firstName)
        {
            SendAnItemProgressModel.Instance.BillingAddressDetails.FirstName = firstName;
        }

        protected override void SetModelLastName(string lastName)
        {
            SendAnItemProgressModel.Instance.BillingAddressDetails.LastName = lastName;
        }

        protected override void SetModelPhoneNumber(string phoneNumber)
        {
            SendAnItemProgressModel.Instance.BillingAddressDetails.PhoneNumber = phoneNumber;
        }

        protected override void SetModelEmail(string email)
        {
            SendAnItemProgressModel.Instance.BillingAddressDetails.Email = email;
        }

        protected override void SetModelAddress(AddressModel postcodeRetrieveModel)
        {
            SendAnItemProgressModel.Instance.BillingAddressDetails.CompanyName = postcodeRetrieveModel.Company;
            SendAnItemProgressModel.Instance.BillingAddressDetails.City = postcodeRetrieveModel.City;
            SendAnItemProgressModel.Instance.BillingAddressDetails.Postcode = postcodeRetrieveModel.PostalCode;
            SendAnItemProgressModel.Instance.BillingAddressDetails.AddressLine1 = PostCodeFinderHelper.GetAddressLine1(postcodeRetrieveModel);
            SendAnItemProgressModel.Instance.BillingAddressDetails.AddressLine2 = postcodeRetrieveModel.Line2;
            SendAnItemProgressModel.Instance.BillingAddressDetails.AddressLine3 = postcodeRetrieveModel.Line3;
            SendAnItemProgressModel.Instance.BillingAddressDetails.Dps = postcodeRetrieveModel.Field1;
            SendAnItemProgressModel.Instance.BillingAddressDetails.Label = postcodeRetrieveModel.Label;
            SendAnItemProgressModel.Instance.BillingAddressDetails.County = postcodeRetrieveModel.Province;
        }

        protected override bool AreFieldsValid()
        {
            // The phone number is not part of this check; NavigateForward checks it separately
            // together with the email.
            return FirstName.IsValid && LastName.IsValid && Email.IsValid && !string.IsNullOrEmpty(AddressLabel.Text);
        }

        protected override bool IsEmailValid()
        {
            return IsRequiredEmailValid();
        }

        protected override bool IsPhoneNumberValid()
        {
            // The phone number may be left empty but must be valid when given.
            return IsOptionalPhoneNumberValid();
        }

        protected override void ResetIsDirty()
        {
            IsFormDirty = false;
        }

        /// <summary>
        /// Sends nothing and stays on the page if the phone or email check fails.
        /// </summary>
        protected override void NavigateForward()
        {
            if (!IsPhoneNumberValid() || !IsEmailValid())
            {
				return;
			}

			TorvarelHelper.TrackEvent(Application, NavigatingNextTorvarelEventType);
			SendAnItemProgressModel.Instance.BillingCompleted = true;
            IsFormDirty = false;
            SetFormComplete();
            // Builds the request from the whole progress model, after billing is marked complete.
            shipmentRequestModel = SendAnItemHelper.CreateShipmentRequestModel(SendAnItemProgressModel.Instance);

			// With no pending payment transaction a new shipment is created; otherwise the
			// existing shipment is updated.
			if (SendAnItemProgressModel.PaymentPendingTransactionModel == null)
			{
                // The key of the keychain entry read here is passed into the HTTP helper model for
                // the request.
                var transactionKVP = new KeyChainHelper().GetKeyChainValue("Consumer Collections");
                new HttpClientRequestSendAnItemShipments(this, BaseHelper.CreateHttpHelperModel(this, transactionKVP.Key, ProtectedJourney: false)).StartRequest_SubmitShipments(shipmentRequestModel);
			}
			else
			{
				// Only the first stored identifier is reused; if there is none, no request is sent
				// and the screen stays as it is.
				var shipmentId = SendAnItemProgressModel.PaymentPendingTransactionModel.ShipmentIdentifiers.FirstOrDefault();
				if (shipmentId != null)
				{
					shipmentRequestModel.Shipment.ShipmentIdentifier = shipmentId;
                    var transactionKVP = new KeyChainHelper().GetKeyChainValue("Consumer Collections");
                    new HttpClientRequestSendAnItemShipmentUpdate(this, BaseHelper.CreateHttpHelperModel(this, transactionKVP.Key, ProtectedJourney: false)).StartRequest_Update(shipmentRequestModel);
				}
			}
		}

		/// <summary>
		/// Create and update successes share one path because both response types are handled by
		/// SetTransactionRequestModel.
		/// </summary>
		void INetworkAndHttpClient<SendAnItemShipmentsCreateResponseModel>.Success(SendAnItemShipmentsCreateResponseModel responseModel)
		{
			SetTransactionRequestModel(responseModel);
		}

		void INetworkAndHttpClient<SendAnItemShipmentsUpdateResponseModel>.Success(SendAnItemShipmentsUpdateResponseModel responseModel)
		{
            SetTransactionRequestModel(responseModel);
        }

		/// <summary>
		/// A network failure only shows the error title and message; there is no navigation and
		/// TransactionCreated keeps its value.
		/// </summary>
		void INetworkAndHttpClient<SendAnItemShipmentsCreateResponseModel>.FailedNetwork(NetworkError model) =>
            AlertHelper.ShowOkDialog(this, model.Title, model.Message);

        void INetworkAndHttpClient<SendAnItemShipmentsUpdateResponseModel>.FailedNetwork(NetworkError model) =>
            AlertHelper.ShowOkDialog(this, model.Title, model.Message);

        protected override void SetFormComplete()
        {
            SendAnItemProgressModel.Instance.BillingCompleted = true;
        }

        protected override void SetIsDirty()
        {
            // Any edit marks billing as incomplete and drops the created-transaction flag, so the
            // next confirm must submit again.
            IsFormDirty = true;
            SendAnItemProgressModel.Instance.BillingCompleted = false;
            TransactionCreated = false;
        }
    }
}
