using Android.App;
using Android.Content.PM;
using Android.Views;
using Library.SelveTor.Portable.Models.AddressFind;
using Library.SelveTor.Portable.Models.SendAnItem;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.JourneySendAnItem
{
    /// <summary>
    /// Recipient's details: name, optional phone and email, and the address found with the
    /// address finder. Goes on to the sender's details.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan | SoftInput.StateHidden)]
    public class SendAnItemStep5Activity : SendAnItemAddressBaseActivity
    {
        /// <summary>
        /// Static, so other steps can see that the recipient was changed; set by SetIsDirty and
        /// cleared by ResetIsDirty and NavigateForward.
        /// </summary>
        public static bool IsFormDirty;

        protected override string PageTitle => StringResource.enter_recipients_details;

        /// <summary>
        /// Email is optional for the recipient; IsEmailValid uses the optional check.
        /// </summary>
        protected override bool IsEmailMandatory => false;
        protected override TorvarelEventType FindAddressTorvarelEventType => TorvarelViewType.SendAnItem_RecipientsDetails.FindAddressEvent;
        protected override TorvarelEventType NavigatingNextTorvarelEventType => TorvarelViewType.SendAnItem_RecipientsDetails.EnterSendersDetailsEvent;
        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.SendAnItem_RecipientsDetails;

        /// <summary>
        /// Shows what was stored on an earlier visit; RecipientAddressDetails must not be null.
        /// </summary>
        protected override void SetEditFieldsValues()
        {
            FirstName.Input.Text = SendAnItemProgressModel.Instance.RecipientAddressDetails.FirstName;
            LastName.Input.Text = SendAnItemProgressModel.Instance.RecipientAddressDetails.LastName;
            PhoneNumber.Input.Text = SendAnItemProgressModel.Instance.RecipientAddressDetails.PhoneNumber;
            Email.Input.Text = SendAnItemProgressModel.Instance.RecipientAddressDetails.Email;
            AddressLabel.Text = SendAnItemProgressModel.Instance.RecipientAddressDetails.Label;
        }

        protected override void SetModelFirstName(string firstName)
        {
            SendAnItemProgressModel.Instance.RecipientAddressDetails.FirstName = firstName;
        }

        protected override void SetModelLastName(string lastName)
        {
            SendAnItemProgressModel.Instance.RecipientAddressDetails.LastName = lastName;
        }

        protected override void SetModelPhoneNumber(string phoneNumber)
        {
            SendAnItemProgressModel.Instance.RecipientAddressDetails.PhoneNumber = phoneNumber;
        }

        protected override void SetModelEmail(string email)
        {
            SendAnItemProgressModel.Instance.RecipientAddressDetails.Email = email;
        }

        /// <summary>
        /// Every address field is replaced from the finder result, so nothing from an earlier
        /// address is left. The first address line comes from the helper rather than Line1, Field1
        /// is stored as Dps, and the label is what the form shows and validates.
        /// </summary>
        protected override void SetModelAddress(AddressModel postcodeRetrieveModel)
        {
            SendAnItemProgressModel.Instance.RecipientAddressDetails.CompanyName = postcodeRetrieveModel.Company;
            SendAnItemProgressModel.Instance.RecipientAddressDetails.City = postcodeRetrieveModel.City;
            SendAnItemProgressModel.Instance.RecipientAddressDetails.Postcode = postcodeRetrieveModel.PostalCode;
            SendAnItemProgressModel.Instance.RecipientAddressDetails.AddressLine1 = PostCodeFinderHelper.GetAddressLine1(postcodeRetrieveModel);
            SendAnItemProgressModel.Instance.RecipientAddressDetails.AddressLine2 = postcodeRetrieveModel.Line2;
            SendAnItemProgressModel.Instance.RecipientAddressDetails.AddressLine3 = postcodeRetrieveModel.Line3;
            SendAnItemProgressModel.Instance.RecipientAddressDetails.Dps = postcodeRetrieveModel.Field1;
            SendAnItemProgressModel.Instance.RecipientAddressDetails.Label = postcodeRetrieveModel.Label;
            SendAnItemProgressModel.Instance.RecipientAddressDetails.County = postcodeRetrieveModel.Province;
        }

        protected override bool AreFieldsValid()
        {
            // Phone and email are not checked here but in NavigateForward. An address counts as
            // chosen only when its label is not empty.
            return FirstName.IsValid && LastName.IsValid && !string.IsNullOrEmpty(AddressLabel.Text);
        }

        protected override bool IsEmailValid()
        {
            return IsOptionalEmailValid();
        }

        protected override bool IsPhoneNumberValid()
        {
            return IsOptionalPhoneNumberValid();
        }

        protected override void ResetIsDirty()
        {
            IsFormDirty = false;
        }

        protected override void NavigateForward()
        {
            // An invalid optional phone or email stops here, before anything is tracked, marked
            // complete or opened.
            if (!IsPhoneNumberValid() || !IsEmailValid()) return;
            TorvarelHelper.TrackEvent(Application, NavigatingNextTorvarelEventType);
            // The recipient is marked complete and the dirty flag is cleared before the sender's
            // step opens.
            SetFormComplete();
            IsFormDirty = false;
            TransitionHelper.StartActivity<SendAnItemStep6Activity>(this, thisViewType);
        }

        protected override void SetFormComplete()
        {
            SendAnItemProgressModel.Instance.RecipientCompleted = true;
        }

        /// <summary>
        /// A changed recipient means the shipment has to be sent again, so the transaction is made
        /// again at the billing step.
        /// </summary>
        protected override void SetIsDirty()
        {
            IsFormDirty = true;
            // Completion is withdrawn until the form is completed again.
            SendAnItemProgressModel.Instance.RecipientCompleted = false;
            SendAnItemStep7Activity.TransactionCreated = false;
        }
    }
}
