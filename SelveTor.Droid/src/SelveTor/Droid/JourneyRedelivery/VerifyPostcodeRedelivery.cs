using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.JourneyRedelivery.Redelivery;

namespace SelveTor.Droid.JourneyRedelivery
{
    /// <summary>
    /// After the card's code is entered, asks for the postcode of the address on the card and
    /// goes on to the numbered redelivery journey with the code as the item number.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class VerifyPostcodeRedelivery : BaseActivity
    {
        /// <summary>
        /// This is the key for the card's code, which the opener puts in the intent.
        /// </summary>
        public const string KeyQrCodeMailPiece = "Qr_code_mailpiece";

        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.Redelivery_AddressOnCard;

        private string mailPieceCode;
        private EditTextPrimary editTextPostcode;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_verify_postcode_redelivery);

            new CustomToolbar(this, StringResource.book_a_redelivery, StringResource.confirm_postcode);
            footer = new Footer(this, thisViewType);

            // This is null when the extra is missing, and it is passed on as it is.
            mailPieceCode = Intent.GetStringExtra(KeyQrCodeMailPiece);

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_title), StringResource.please_confirm_the_delivery_postcode, FontSizeType.XLarge, FontFaceType.Bold, ColorHelper.DarkGreyHex6C6C6C);

            editTextPostcode = FindViewById<EditTextPrimary>(Resource.Id.edittext_postcode);
            editTextPostcode.Hint = StringResource.postcode + MandatoryField;

            var buttonContinue = FindViewById<ButtonPrimary>(Resource.Id.button_next);
            buttonContinue.Text = StringResource.continue_;
            buttonContinue.Click += ButtonContinueClick;
        }

        private void ButtonContinueClick(object sender, System.EventArgs e)
        {
            KeyboardHelper.DismissKeyboard(this);

            // The postcode is cleaned before the check, so input made only of invalid characters
            // counts as empty.
            var postcode = Utilities.FormatAndRemoveInvalidCharactersFromPostCode(editTextPostcode.Text);
            if (string.IsNullOrWhiteSpace(postcode))
            {
                InvalidDataAlert(null, editTextPostcode, StringResource.error_please_enter_a_postcode);
                return;
            }

            // The postcode is stored on the shared model. Later steps read it from there, for
            // example to find nearby post offices and to make the booking.
            RedeliveryModel.Instance.AddressPostcode = postcode;

            var intent = new Intent(this, typeof(Redelivery1NameActivity));
            // The card's code goes to step 1 as the reference number, so it becomes the item
            // number of the journey.
            intent.PutExtra(Redelivery1NameActivity.KeyReferenceNumber, mailPieceCode);
            TransitionHelper.StartActivity(this, intent, thisViewType, TransitionAnimationType.SlideLeftRight);
        }
    }
}
