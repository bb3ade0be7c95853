/*
 * Collects the sender's name, contact details and address for the send-an-item journey, storing
 * every value directly in the shared SendAnItemProgressModel.Instance singleton rather than in the
 * activity. The base address activity calls the overrides here: SetEditFieldsValues fills the
 * inputs from the model, the SetModel methods write edits back, and the validity checks gate
 * NavigateForward. Moving forward marks the sender as complete and opens SendAnItemStep7Activity.
 * Any edit goes through SetIsDirty, which clears both the sender and billing completion flags and
 * step 7's TransactionCreated flag, so later steps redo their work.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Enums;
using SelveTor.Droid.HelperUI;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.SendAnItem;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Torvarel;
using LinearLayout = Android.Widget.LinearLayout;

namespace SelveTor.Droid.JourneySendAnItem
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan | SoftInput.StateHidden)]
    public class SendAnItemStep6Activity : SendAnItemAddressBaseActivity
    {
        /// <summary>
        /// Static, so the dirty state is shared by every instance of this activity. SetIsDirty sets
        /// it; ResetIsDirty and a successful NavigateForward clear it.
        /// </summary>
        public static bool IsFormDirty;
        private CheckboxPrimary cb_hide_info;
        
        protected override string PageTitle => Library.SelveTor.Portable.SharedResources.StringResource.where_is_your_item_coming_from;

        protected override bool IsEmailMandatory => true;
        protected override TorvarelEventType FindAddressTorvarelEventType => TorvarelViewType.SendAnItem_SendersDetails.FindAddressEvent;
        protected override TorvarelEventType NavigatingNextTorvarelEventType => TorvarelViewType.SendAnItem_SendersDetails.EnterBillingDetailsEvent;
        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.SendAnItem_SendersDetails;
        
        
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // HelpfulInformationLayout
            FindViewById<LinearLayout>(Resource.Id.HelpfulInformationLayout).Visibility = ViewStates.Visible;            
            
            
            // The same string is reused as the checkbox's ContentDescription below, so screen
            // readers announce the checkbox with this helper text.
            FontHelper.SetStyle(this,    FindViewById<TextviewPrimary>(Resource.Id.helpfulInfoText), Library.SelveTor.Portable.SharedResources.StringResource.tick_this_box_if_you_, FontSizeType.M, FontFaceType.REGULAR, ColorHelper.DarkGreyHex6C6C6C, null, false);
            FindViewById<TextviewPrimary>(Resource.Id.helpfulInfoText).ImportantForAccessibility = ImportantForAccessibility.Yes;
            FindViewById<TextviewPrimary>(Resource.Id.helpfulInfoText).Focusable = true;

            // checkbox
            cb_hide_info = FindViewById<CheckboxPrimary>(Resource.Id.cb_hide_info);

            cb_hide_info.Click += CheckboxHideInfoClick;
            // Restores the stored choice, so returning to this step shows the earlier answer.
            // Setting Checked in code does not raise the Click handler attached above, so the
            // model is not rewritten here.
            cb_hide_info.Checked = SendAnItemProgressModel.Instance.HideInfoOnPostageLabel;
            cb_hide_info.ImportantForAccessibility = ImportantForAccessibility.Yes;
            cb_hide_info.ContentDescription = Library.SelveTor.Portable.SharedResources.StringResource.tick_this_box_if_you_;
        }

        private void CheckboxHideInfoClick(object sender, EventArgs e)
        {
            // Click fires after the checkbox has toggled, so Checked already holds the new value
            // the user chose.
            SendAnItemProgressModel.Instance.HideInfoOnPostageLabel = cb_hide_info.Checked;
        }

        protected override void SetEditFieldsValues()
        {
            // If Instance is null, each field gets null text. SenderAddressDetails is read without
            // a null check.
            FirstName.Input.Text = SendAnItemProgressModel.Instance?.SenderAddressDetails.FirstName;
            LastName.Input.Text = SendAnItemProgressModel.Instance?.SenderAddressDetails.LastName;
            PhoneNumber.Input.Text = SendAnItemProgressModel.Instance?.SenderAddressDetails.PhoneNumber;
            Email.Input.Text = SendAnItemProgressModel.Instance?.SenderAddressDetails.Email;
            AddressLabel.Text = SendAnItemProgressModel.Instance?.SenderAddressDetails.Label;

        }

        protected override void SetModelFirstName(string firstName)
        {
            SendAnItemProgressModel.Instance.SenderAddressDetails.FirstName = firstName;
        }
        protected override void SetModelLastName(string lastName)
        {
            SendAnItemProgressModel.Instance.SenderAddressDetails.LastName = lastName;
        }
        protected override void SetModelPhoneNumber(string phoneNumber)
        {
            SendAnItemProgressModel.Instance.SenderAddressDetails.PhoneNumber = phoneNumber;
        }
        protected override void SetModelEmail(string email)
        {
            SendAnItemProgressModel.Instance.SenderAddressDetails.Email = email;
        }
        /// <summary>
        /// Copies a looked-up address into the sender details. AddressLine1 is built by
        /// PostCodeFinderHelper rather than copied, Field1 is stored as Dps, and Province is stored
        /// as County.
        /// </summary>
        protected override void SetModelAddress(Library.SelveTor.Portable.Models.AddressFind.AddressModel postcodeRetrieveModel)
        {
            SendAnItemProgressModel.Instance.SenderAddressDetails.CompanyName = postcodeRetrieveModel.Company;
            SendAnItemProgressModel.Instance.SenderAddressDetails.City = postcodeRetrieveModel.City;
            SendAnItemProgressModel.Instance.SenderAddressDetails.Postcode = postcodeRetrieveModel.PostalCode;
            SendAnItemProgressModel.Instance.SenderAddressDetails.AddressLine1 = PostCodeFinderHelper.GetAddressLine1(postcodeRetrieveModel);
            SendAnItemProgressModel.Instance.SenderAddressDetails.AddressLine2 = postcodeRetrieveModel.Line2;
            SendAnItemProgressModel.Instance.SenderAddressDetails.AddressLine3 = postcodeRetrieveModel.Line3;
            SendAnItemProgressModel.Instance.SenderAddressDetails.Dps = postcodeRetrieveModel.Field1;
            SendAnItemProgressModel.Instance.SenderAddressDetails.Label = postcodeRetrieveModel.Label;
            SendAnItemProgressModel.Instance.SenderAddressDetails.County = postcodeRetrieveModel.Province;
        }
        
        protected override bool AreFieldsValid()
        {
            // The phone number is left out because it is optional and is only checked in
            // NavigateForward. The address counts as chosen once AddressLabel has any text.
            return FirstName.IsValid && LastName.IsValid && Email.IsValid && !string.IsNullOrEmpty(AddressLabel.Text);
        }

        protected override bool IsEmailValid()
        {
            return IsRequiredEmailValid();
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
            // Phone and email are checked again here. If either fails, the method returns with
            // nothing tracked, marked or navigated.
            if (!IsPhoneNumberValid() || !IsEmailValid()) return;
            TorvarelHelper.TrackEvent(Application, NavigatingNextTorvarelEventType);
            // Marking the form complete and clearing the dirty flag happen before step 7 starts,
            // so that step sees a completed sender.
            SetFormComplete();
            IsFormDirty = false;
            TransitionHelper.StartActivity<SendAnItemStep7Activity>(this, thisViewType);
        }

        protected override void SetFormComplete()
        {
            SendAnItemProgressModel.Instance.SenderCompleted = true;
        }

        protected override void SetIsDirty()
        {
            IsFormDirty = true;
            // Any edit to the sender details undoes this step's completion until NavigateForward
            // sets it again.
            SendAnItemProgressModel.Instance.SenderCompleted = false;
            SendAnItemProgressModel.Instance.BillingCompleted = false; //set billing as incomplete as it might need update
            SendAnItemStep7Activity.TransactionCreated = false; // set transaction created to false so that transaction is created again as we have updated sender info frm post-purchase
        }
    }
}
