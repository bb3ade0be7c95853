/*
 * Runs the checkout step of a consumer collection booking, where the user confirms a sender email
 * and ticks three required confirmations before paying or cancelling. OnCreate wires the views,
 * and every email or checkbox change re-runs AreFieldsValid to enable or disable the buy button.
 * PayNowClick copies the email into both the request model and the pending payment in the progress
 * model, then sends a transaction request; the answer arrives through the explicit
 * INetworkAndHttpClient members, which open the WorldPay screen when the total is above zero and
 * the result screen otherwise. Cancelling goes through a survey or a confirmation dialog to a
 * delete request, and that request's success and its network failure both end in
 * CancelPendingCollection.
 */
using System;
using System.ComponentModel;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.General;
using SelveTor.Droid.General.Validators;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.ConsumerCollection;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Models.WebService.ConsumerCollection;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Portable.Utils.WorldPay;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Torvarel;

namespace SelveTor.Droid.JourneyConsumerCollections
{
    /// <summary>
    /// Portrait only; AdjustPan pans the window instead of resizing it when the keyboard opens, and
    /// StateHidden keeps the keyboard closed when the screen first appears.
    /// </summary>
    [Activity(
        ScreenOrientation = ScreenOrientation.Portrait,
        WindowSoftInputMode = SoftInput.AdjustPan | SoftInput.StateHidden)]
    public class ConsumerCollectionsCheckoutActivity : ConsumerCollectionsBaseActivity,
        INetworkAndHttpClient<TransactionsResponseModel>,
        INetworkAndHttpClient<ConsumerCollectionsDeleteResponseModel>
    {
        //controls
        LinearLayout llRoot;
        ButtonPrimary buttonBuyNow, buttonCancel;
        EditField Email;
        /// <summary>
        /// All three checkboxes must be checked for AreFieldsValid to return true; they are
        /// assigned in OnCreate, so handlers that use them rely on OnCreate having run.
        /// </summary>
        CheckBox cbAgreeWeight, cbPersonalCustomerTermsAndConditions, cbParcelCollectTermsAndConditions;

        protected override int ContentViewId => Resource.Layout.JourneyConsumerCollectionsCheckoutActivity;

        /// <summary>
        /// The same view type supplies the CancelEvent and BuyNowEvent tracked by the button
        /// handlers below.
        /// </summary>
        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.ConsumerCollectionsBookCollectionCheckoutDetails;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            new CustomToolbar(
                this,
                StringResource.checkout
                );
            llRoot = FindViewById<LinearLayout>(Resource.Id.llRoot);
            llRoot.SetBackgroundColor(ColorHelper.WhiteHexFFFFFF);
            // Any touch on the root layout clears focus and dismisses the keyboard, so tapping
            // outside the email field closes it.
            llRoot.Touch += llRoot_Touch;

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.tvConfirmDetails), StringResource.confirm_final_details, FontSizeType.medium2XLarge, FontFaceType.Regular, ColorHelper.DarkGreyHex6C6C6C);
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.tvMandatoryField), StringResource.denotes_mandatory_field, FontSizeType.medium, FontFaceType.Regular, ColorHelper.DarkGreyHex6C6C6C);

            // The hint gets the MandatoryField marker appended, matching the note set on
            // tvMandatoryField above.
            FindViewById<Google.Android.Material.TextField.TextInputLayout>(Resource.Id.textInputEmailHintLayout).Hint = StringResource.email_address + " " + MandatoryField;

            // The validator only requires non-empty text, so IsValid, and therefore the buy
            // button, can be true for a malformed address; the format is checked later in
            // PayNowClick with Utilities.IsValidEmail.
            Email = new EditField(
                FindViewById<EditTextPrimary>(Resource.Id.etW1Email),
                new StringNotEmptyValidator()
                );
            Email.Input.SetLineStyle();
            Email.Input.SetMaxLength(IntegerShared.MaxLengthConsumerCollectionEmail);

            // PropertyChanged switches the field between error and default styling and
            // re-evaluates the buy button; InputFinished only clears focus.
            Email.PropertyChanged += EditFieldPropertyChanged;
            Email.InputFinished += InputFinished;
            FontHelper.SetEmailEditText(Email.Input);
            Email.SetAccRequired();

            // Each checkbox follows the same pattern: the checkbox reads a short name plus the
            // required marker, while its enclosing row is made focusable and reads the full
            // visible sentence.
            var confirmWeightAccessibilityHint = Utilities.GetNameFromText($"{StringResource.i_confirm_that_i_have_entered_}");
            cbAgreeWeight = FindViewById<CheckboxPrimary>(Resource.Id.cbCAgree1);
            cbAgreeWeight.CheckedChange += ConfirmChanged;
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.tvCAgree1), $"{StringResource.i_confirm_that_i_have_entered_the_}", FontSizeType.medium, FontFaceType.Regular, ColorHelper.DarkGreyHex6C6C6C);

            // Lowercased so the link reads as part of the surrounding sentence; tapping it opens
            // the prohibited items screen.
            string phohibitedOrRestricted = StringResource.prohibited_or_restricted.ToLower();
            TextviewPrimary tvCAgree2Link = FindViewById<TextviewPrimary>(Resource.Id.tvCAgree2Link);
            tvCAgree2Link.SetTextLink(phohibitedOrRestricted, ColorHelper.RedHexD40918, ColorHelper.WarmRedHexB70D12, DisplayPhohibitedOrRestrictedItems);
            tvCAgree2Link.ContentDescription = phohibitedOrRestricted + $"{AccessibilityResource.link}";
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.tvCAgree3), $"{StringResource.in_the_uk_or_overseas}", FontSizeType.medium, FontFaceType.Regular, ColorHelper.DarkGreyHex6C6C6C);

            // Joins the same three pieces shown on screen (lead text, link text, trailing text)
            // into one sentence for the row's content description.
            string tcWeightCheckbox = $"{StringResource.i_confirm_that_i_have_entered_the_}" +
                $"{phohibitedOrRestricted}" +
                $"{StringResource.in_the_uk_or_overseas}";

            cbAgreeWeight.ContentDescription = confirmWeightAccessibilityHint + AccessibilityResource.required;
            LinearLayout llCAgree1 = FindViewById<LinearLayout>(Resource.Id.llCAgree1);
            llCAgree1.Focusable = true;
            llCAgree1.ContentDescription = tcWeightCheckbox;

            var confirmPersonalCheckboxAccessibilityHint = Utilities.GetNameFromText($"{StringResource.i_confirm_that_i_have_read_and_}");
            cbPersonalCustomerTermsAndConditions = FindViewById<CheckboxPrimary>(Resource.Id.cbPersonalCustomerTermsAndConditions);
            cbPersonalCustomerTermsAndConditions.CheckedChange += ConfirmChanged;
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.tvPersonalCustomerTermsConditions), $"{StringResource.i_confirm_i_have_read_and_}", FontSizeType.medium, FontFaceType.Regular, ColorHelper.DarkGreyHex6C6C6C);

            TextviewPrimary tvPersonalCustomerTermsAndConditions = FindViewById<TextviewPrimary>(Resource.Id.tvPersonalCustomerTermsAndConditions);
            tvPersonalCustomerTermsAndConditions.SetTextLink($"{StringResource.terms_and_conditions}", ColorHelper.RedHexD40918, ColorHelper.WarmRedHexB70D12, DisplayCustomerPersonalTermsAndConditions);

            tvPersonalCustomerTermsAndConditions.ContentDescription = $"{StringResource.terms_and_conditions}" + $"{AccessibilityResource.link}";

            string tcPersonalCheckbox = $"{StringResource.i_confirm_i_have_read_and_}" +
                $"{StringResource.terms_and_conditions}";

            cbPersonalCustomerTermsAndConditions.ContentDescription = confirmPersonalCheckboxAccessibilityHint + AccessibilityResource.required;
            LinearLayout llPersonalCustomerTnC = FindViewById<LinearLayout>(Resource.Id.llPersonalCustomerTnC);
            llPersonalCustomerTnC.Focusable = true;
            llPersonalCustomerTnC.ContentDescription = tcPersonalCheckbox;

            // Third confirmation, wired the same way as the two above; its link opens the
            // collection terms through ShowCollectionTnC.
            var confirmCollectCheckboxAccessibilityHint = Utilities.GetNameFromText($"{StringResource.i_confirm_that_i_have_read_}");

            cbParcelCollectTermsAndConditions = FindViewById<CheckboxPrimary>(Resource.Id.cbCAgree4);
            cbParcelCollectTermsAndConditions.CheckedChange += ConfirmChanged;
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.tvCAgree4), $"{StringResource.i_confirm_i_have_read_the_}", FontSizeType.medium, FontFaceType.Regular, ColorHelper.DarkGreyHex6C6C6C);

            TextviewPrimary tvCAgree5Link = FindViewById<TextviewPrimary>(Resource.Id.tvCAgree5Link);
            tvCAgree5Link.SetTextLink($"{StringResource.terms_and_conditions}", ColorHelper.RedHexD40918, ColorHelper.WarmRedHexB70D12, DisplayCustomerCollectTermsAndConditions);

            tvCAgree5Link.ContentDescription = $"{StringResource.terms_and_conditions}" + $"{AccessibilityResource.link}";

            string tcCollectCheckbox = $"{StringResource.i_confirm_i_have_read_the_}" +
                $"{StringResource.terms_and_conditions}";

            cbParcelCollectTermsAndConditions.ContentDescription = confirmCollectCheckboxAccessibilityHint + AccessibilityResource.required;
            LinearLayout llCAgree4 = FindViewById<LinearLayout>(Resource.Id.llCAgree4);
            llCAgree4.Focusable = true;
            llCAgree4.ContentDescription = tcCollectCheckbox;

            buttonBuyNow = FindViewById<ButtonPrimary>(Resource.Id.buttonBuyNow);
            buttonBuyNow.Text = StringResource.checkout;
            // Evaluated once at this point; later changes are picked up through ConfirmChanged and
            // EditFieldPropertyChanged.
            buttonBuyNow.Enabled = AreFieldsValid();
            buttonBuyNow.Click += PayNowClick;

            buttonCancel = FindViewById<ButtonPrimary>(Resource.Id.buttonCancel);
            buttonCancel.Text = StringResource.cancel;
            buttonCancel.SetBackgroundResource(Resource.Mipmap.button_secondary);
            buttonCancel.Click += CancelClick;

            string email = ProgressModelInstance.ConsumerCollectionsRequestModel.SenderDetails.SenderEmail;
            // Prefills from the sender email already in the request model; when that is null or
            // empty it falls back to the key of the keychain entry stored under "EmailAuth".
            Email.Input.Text = String.IsNullOrEmpty(email) ? new KeyChainHelper().GetKeyChainValue("EmailAuth").Key : email;
        }

        void DisplayCustomerCollectTermsAndConditions()
        {
            ShowCollectionTnC();
        }

        void DisplayCustomerPersonalTermsAndConditions()
        {
            // Both link screens receive the same title and a journey type of 1 through these
            // extras.
            var intent = new Intent(this, typeof(Activities.PersonalCustomersTermsAndConditionsActivity))
                .PutExtra("tv_title", StringResource.book_a_collection)
                .PutExtra("web_navigate_away_jpurney_type", 1);
            StartActivity(intent);
        }

        void DisplayPhohibitedOrRestrictedItems()
        {
            var intent = new Intent(this, typeof(Activities.ProhibitedActivity))
                .PutExtra("tv_title", StringResource.book_a_collection)
                .PutExtra("web_navigate_away_jpurney_type", 1);
            StartActivity(intent);
        }

        void llRoot_Touch(object sender, View.TouchEventArgs e)
        {
            ClearFocus();
        }

        void ClearFocus()
        {
            KeyboardHelper.DismissKeyboard(this);
            llRoot.ClearFocus();
        }

        /// <summary>
        /// Shared by all three checkboxes, so ticking or unticking any of them re-evaluates the buy
        /// button.
        /// </summary>
        void ConfirmChanged(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            ValidatePage();
        }

        void EditFieldPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only EditField senders are handled; Email is the only field subscribed here.
            if (sender is EditField editField)
            {
                if (!editField.IsValid)
                {
                    editField.Input.SetErrorMode();
                }
                else
                {
                    editField.Input.SetDefaultMode();
                }

                buttonBuyNow.Enabled = AreFieldsValid();
            }
        }

        /// <summary>
        /// The cancel event is tracked before either branch, so it is recorded even if the user
        /// then backs out of the dialog.
        /// </summary>
        void CancelClick(object sender, EventArgs e)
        {
            TorvarelHelper.TrackEvent(Application, TorvarelViewType.ConsumerCollectionsBookCollectionCheckoutDetails.CancelEvent);

            // With the survey enabled the confirmation dialog is skipped and the delete request
            // runs when the survey's ReleaseHandler fires.
            if (IsSurveyEnabled())
            {
                var journeySurveyDialog = new JourneyAbandonSurveyDialog();
                journeySurveyDialog.ReleaseHandler += (a, c) => { CancelJourney(); };
                journeySurveyDialog.ShowSurvey();
                return;
            }

            var dialog = AlertHelper.GetDialog(this, StringResource.cancel_this_collection, StringResource.you_are_about_to_cancel_this_, Resource.Style.AlertDialogCustom);
            AlertHelper.SetPositiveButton(dialog, StringResource.yes, CancelJourney);
            // The negative button passes no action, so choosing it runs no delete request.
            AlertHelper.SetNegativeButton(dialog, StringResource.cancel, null);
            AlertHelper.Show(this, dialog);
        }

        void CancelJourney()
        {
            // The id is trimmed before it is sent; the outcome of the delete arrives in the
            // ConsumerCollectionsDeleteResponseModel members at the end of the class.
            string collectionId = ProgressModelInstance.CollectionPendingPayment.CollectionId.Trim();
            var model = BaseHelper.CreateHttpHelperModel(this, new KeyChainHelper().GetKeyChainValue("Consumer Collections").Key, null, false);
            var httpPost = new HttpClientRequestConsumerCollectionsDelete(this, model);
            httpPost.StartRequest_DeleteCollection(collectionId);
        }

        void PayNowClick(object sender, EventArgs e)
        {
            TorvarelHelper.TrackEvent(Application, TorvarelViewType.ConsumerCollectionsBookCollectionCheckoutDetails.BuyNowEvent);

            // Needed because the enable check only tests for non-empty text; on failure nothing is
            // written to the progress model and no request is sent.
            if (!Utilities.IsValidEmail(Email.Value))
            {
                // Reuses the signup screen's invalid-email error for both the tracking call and
                // the alert message.
                TorvarelHelper.TrackError(Application, TorvarelViewType.Signup_2_Email.ErrorInvalidConfirmEmail);
                InvalidDataAlert(null, Email.Input, TorvarelViewType.Signup_2_Email.ErrorInvalidConfirmEmail.Message);
                Email.Input.SetErrorMode();
                return;
            }

            // Both copies are updated so the request model and the pending payment hold the same
            // email once checkout proceeds.
            ProgressModelInstance.ConsumerCollectionsRequestModel.SenderDetails.SenderEmail = Email.Value;
            ProgressModelInstance.CollectionPendingPayment.SenderDetails.SenderEmail = Email.Value;

            var addresses = ProgressModelInstance.ConsumerCollectionsRequestModel.Address;
            var senderOrTelephone = ProgressModelInstance.ConsumerCollectionsRequestModel.SenderDetails;
            // The transaction covers exactly one collection, the pending one, wrapped in a
            // single-element list.
            var collectionIds = new System.Collections.Generic.List<string> { ProgressModelInstance.CollectionPendingPayment.CollectionId };

            // The total comes from GetCollectionTotalPrice, the same value Success later compares
            // with zero to choose between payment and the result screen.
            var transactionRequestModel = ConsumerCollectionsHelper.CreateTransactionsRequestModel(addresses, senderOrTelephone, ProgressModelInstance.GetCollectionTotalPrice(), collectionIds
                );

            var model = BaseHelper.CreateHttpHelperModel(this, new KeyChainHelper().GetKeyChainValue("Consumer Collections").Key, null, false);
            var httpPost = new HttpClientRequestTransactions(this, model);
            httpPost.StartRequest_GetTransactions(transactionRequestModel);
        }

        protected void InputFinished(object sender, EventArgs e)
        {
            ClearFocus();
        }

        /// <summary>
        /// Runs on every resume, not only the first, so the reservation time fragment is shown and
        /// the timer started again whenever the user returns, for example after backing out of a
        /// terms screen.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            ShowReservationTimeFragment(Resource.Id.flReservationTimeContainer);
            StartReservationTimer();
        }

        void ValidatePage()
        {
            buttonBuyNow.Enabled = AreFieldsValid();
        }

        /// <summary>
        /// Example: with a non-empty email and two of the three boxes checked the &amp;&amp; chain
        /// yields false and the button stays disabled; all four conditions must hold.
        /// </summary>
        bool AreFieldsValid()
        {
            return Email.IsValid && cbAgreeWeight.Checked && cbPersonalCustomerTermsAndConditions.Checked && cbParcelCollectTermsAndConditions.Checked;
        }

        /// <summary>
        /// Marks the collection cancelled on the shared progress model before leaving, then returns
        /// to the main collections screen.
        /// </summary>
        void CancelPendingCollection()
        {
            ConsumerCollectionProgressModel.Instance.CollectionHasBeenCancelled();
            TransitionHelper.StartActivity<ConsumerCollectionsActivity>(this, this.thisViewType);
        }

        #region Result

        /// <summary>
        /// Example: a total of 12.50 stores the returned TransactionIdentifier on the shared
        /// progress model and opens WorldPay with the URL built from HostedPaymentUrl; a total of 0
        /// skips payment and opens the result screen flagged as a success with the email notice
        /// allowed.
        /// </summary>
        void INetworkAndHttpClient<TransactionsResponseModel>.Success(TransactionsResponseModel model)
        {
            if (ProgressModelInstance.GetCollectionTotalPrice() > 0)
            {
                Library.SelveTor.Portable.Models.ConsumerCollection.ConsumerCollectionProgressModel.Instance.TransactionIdentifier = model.TransactionIdentifier;

                string worldPayUrl = WorldPayHelper.GetWorldPayUrl(model.HostedPaymentUrl);
                var intent = new Intent(this, typeof(ConsumerCollectionsWorldPayActivity));
                intent.PutExtra(ConsumerCollectionsWorldPayActivity.WorldPayUri, worldPayUrl);
                TransitionHelper.StartActivity(this, intent, this.thisViewType);
            }
            else
            {
                var intent = new Intent(this, typeof(ConsumerCollectionResultActivity))
                    .PutExtra(ConsumerCollectionResultActivity.KeySuccess, true)
                    .PutExtra(ConsumerCollectionResultActivity.CanDisplayEmailNotify, true);
                TransitionHelper.StartActivity(this, intent, this.thisViewType);
            }
        }

        /// <summary>
        /// Together with the failure member below, both outcomes of the delete request lead to the
        /// same local cancellation, so the user always leaves checkout after confirming a cancel.
        /// </summary>
        void INetworkAndHttpClient<ConsumerCollectionsDeleteResponseModel>.Success(ConsumerCollectionsDeleteResponseModel model)
        {
            CancelPendingCollection();
        }

        /// <summary>
        /// The failure is only reported: the user stays on checkout with the fields unchanged and
        /// can press the buy button again.
        /// </summary>
        void INetworkAndHttpClient<TransactionsResponseModel>.FailedNetwork(NetworkError model)
        {
            AlertHelper.ShowOkDialog(this, model.Title, model.Message);
        }

        void INetworkAndHttpClient<ConsumerCollectionsDeleteResponseModel>.FailedNetwork(NetworkError model)
        {
            //if cancel request has failed still want to cancel app journey
            CancelPendingCollection();
        }
        #endregion
    }
}
