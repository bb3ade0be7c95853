/*
 * A non-cancellable dialog where the user types a reference number of at most 9 digits. Continue
 * checks the text with TrackingHelper. Only a result that is both valid and flagged as QR code
 * tracking starts the postcode verification activity, with the number passed along. Any other
 * result puts an error on the input layout. Continue does not dismiss the dialog; only Close does.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.App;
using Google.Android.Material.TextField;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.General.Validators;
using SelveTor.Droid.HelperUI;
using Java.Lang;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Helper;

namespace SelveTor.Droid.Dialogs
{
    public class EnterDigitsRedeliveryDialog : BaseDialog
    {
        RMButtonTertiary _btnClose;
        Activity _activity;
        RMButtonPrimary _btnContinue;
        OutlineEditField _referenceNumberInput;
        /// <summary>
        /// The TextInputLayout carries the error text, and the OutlineEditField wraps the edit text
        /// inside it.
        /// </summary>
        TextInputLayout text_input_layout_reference;

        #region Constructors 

        /// <summary>
        /// The public constructor for this dialog which has to be used to show this dialog
        /// to the user
        /// </summary>
        /// <param name="activity">The activity within which this dialog has to be shown</param>
        public EnterDigitsRedeliveryDialog(Activity activity) : base(activity)
        {
            _activity = activity;
        }

        #endregion 

        #region Overriden methods

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.enter_9_digits_redeliveryt);

            var textView1 = FindViewById<SelveTor.Droid.CustomWidgets.TextviewPrimary>(Resource.Id.dialog_title);

            FontHelper.SetStyle(activity, textView1, StringResource.enter_9_digit_, FontSizeType.MEDIUM, FontFaceType.MEDIUM, ColorHelper.BlackHex2A2A2D, null);

            var textView2 = FindViewById<SelveTor.Droid.CustomWidgets.TextviewPrimary>(Resource.Id.dialog_description);

            FontHelper.SetStyle(activity, textView2, StringResource.we_couldnt_scan_the_qr_, FontSizeType.REGULAR, FontFaceType.REGULAR, ColorHelper.BlackHex2A2A2D, null);

            _btnClose = FindViewById<RMButtonTertiary>(Resource.Id.btn_close);
            FontHelper.SetStyle(activity, _btnClose, StringResource.close, FontSizeType.REGULAR, FontFaceType.MEDIUM, ColorHelper.RedButtonHexDA202A, null,true,"");
            _btnClose.Click += OnButtonCloseClick;

            _btnContinue = FindViewById<RMButtonPrimary>(Resource.Id.btn_continue);
            _btnContinue.Text = StringResource.continue_;
            _btnContinue.Click += OnButtonContinueClick;

            text_input_layout_reference = FindViewById<TextInputLayout>(Resource.Id.text_input_layout_reference);
            // The edit text is looked up inside the input layout, not from the dialog root, and is
            // paired with a non-empty-string validator.
            _referenceNumberInput = new OutlineEditField(text_input_layout_reference.FindViewById<OutlineEditTextPrimary>(Resource.Id.edittext_outline_box), new StringNotEmptyValidator());
            _referenceNumberInput.Input.SetLineStyle("e.g. 123456789", false, false);
            _referenceNumberInput.Input.ImportantForAccessibility = Android.Views.ImportantForAccessibility.Yes;
            _referenceNumberInput.Input.ContentDescription = "e.g. 123456789";
            // The numeric class with no flags gives a digits-only keyboard, and the length cap
            // stops input at 9 characters.
            _referenceNumberInput.Input.SetMaxLength(9);
            _referenceNumberInput.Input.InputType = Android.Text.InputTypes.ClassNumber;
            _referenceNumberInput.Input.ImeOptions = Android.Views.InputMethods.ImeAction.Go;
            // The field starts empty each time OnCreate runs.
            _referenceNumberInput.Input.Text = string.Empty;

            AdjustWindowWidth();
            this.SetCancelable(false);
            this.SetCanceledOnTouchOutside(false);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // The button is null when OnCreate never ran.
            if (_btnClose != null)
            {
                _btnClose.Click -= OnButtonCloseClick;
            }
        }

        #endregion

        #region Events

        private void OnButtonCloseClick(object sender, System.EventArgs e)
        {
            Dismiss();
        }

        private void OnButtonContinueClick(object sender, System.EventArgs e)
        {
            ReferenceNumberValidation referenceNumberValidation = TrackingHelper.ValidateReferenceNumber(_referenceNumberInput.Input.Text, false);
            // Both flags must hold, so a valid number that is not QR code tracking still gets the
            // error below.
            if (referenceNumberValidation.IsValid && referenceNumberValidation.IsQrCodeTracking)
            {
                Intent verifyPost = new Intent(activity, typeof(JourneyRedelivery.VerifyPostcodeRedelivery));
                // The receiving activity gets the raw typed text under this key.
                verifyPost.PutExtra("Qr_code_mailpiece", _referenceNumberInput.Input.Text);
                TransitionHelper.StartActivity(activity, verifyPost, FooterViewType.Default, TransitionAnimationType.None);
            }
            else
                text_input_layout_reference.Error = StringResource.code_not_found_please_;
        }
        #endregion
    }
}
