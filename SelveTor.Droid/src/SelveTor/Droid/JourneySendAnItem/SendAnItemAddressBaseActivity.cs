/*
 * Base activity for a send-an-item contact-and-address form. It collects first name, last name,
 * phone and email, and gets the address from a postcode lookup screen. OnCreate styles the layout
 * and wraps each input in an EditField with a validator. It then lets the subclass prefill the
 * fields, validates the page, and only after that attaches TextChanged handlers that mark the
 * model dirty and write each value back. Every EditField change re-runs ValidatePage, which asks
 * the subclass's AreFieldsValid and enables or disables Confirm. CanNavigateAway adds the phone
 * and email format checks before the form is marked complete.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using SelveTor.Droid.Activities;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.General;
using SelveTor.Droid.General.Validators;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.AddressFind;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Torvarel.ViewTypes.SendAnItem;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Torvarel;
using Footer = SelveTor.Droid.Base.Footer;

namespace SelveTor.Droid.JourneySendAnItem
{
    /// <summary>
    /// Subclasses supply the title, whether email is mandatory, the tracking events and all model
    /// reads and writes; this class owns the widgets and the validation flow.
    /// </summary>
    public abstract class SendAnItemAddressBaseActivity : SendAnItemBaseActivity
    {
        private LinearLayout ll_root;
        private ButtonPrimary button_next;

        private SendAnItemTotalCard totalCard;

        protected TextviewPrimary AddressLabel;
        protected ScrollView Scrollview;

        /// <summary>
        /// Written only by ValidatePage and read by CanNavigateAway; it stays false until the first
        /// ValidatePage call near the end of OnCreate.
        /// </summary>
        protected bool IsFormValid = false;

        protected EditField FirstName { get; set; }
        protected EditField LastName { get; set; }
        protected EditField PhoneNumber { get; set; }
        protected EditField Email { get; set; }

        protected abstract string PageTitle { get; }
        protected abstract bool IsEmailMandatory { get; }
        protected abstract TorvarelEventType FindAddressTorvarelEventType { get; }
        protected abstract TorvarelEventType NavigatingNextTorvarelEventType { get; }

        /// <summary>
        /// AreFieldsValid drives the live state of the Confirm button. IsPhoneNumberValid and
        /// IsEmailValid run only from CanNavigateAway, and the IsOptional and IsRequired helpers
        /// further down are available to implement them.
        /// </summary>
        protected abstract bool AreFieldsValid();
        protected abstract void SetEditFieldsValues();
        protected abstract void SetModelFirstName(string firstName);
        protected abstract void SetModelLastName(string lastName);
        protected abstract void SetModelPhoneNumber(string phoneNumber);
        protected abstract void SetModelEmail(string email);
        protected abstract void SetModelAddress(AddressModel postcodeRetrieveModel);
        protected abstract void NavigateForward();
        protected abstract bool IsEmailValid();
        protected abstract bool IsPhoneNumberValid();
        protected abstract void ResetIsDirty();
        protected abstract void SetIsDirty();
        protected abstract void SetFormComplete();


        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_send_an_item_recipient_details);
            var toolbar = new CustomToolbar(this, StringResource.send_an_item);
            this.footer = new Footer(this, thisViewType);
            // Built from the inherited shippingServicesModel; its price and link are refreshed in
            // every OnResume.
            this.totalCard = new SendAnItemTotalCard(this, shippingServicesModel);

            ll_root = FindViewById<LinearLayout>(Resource.Id.ll_root);

            ll_root.SetBackgroundColor(ColorHelper.WhiteHexFFFFFF);

            this.Scrollview = FindViewById<ScrollView>(Resource.Id.scrollview);

            // Tapping the background layout hides the soft keyboard.
            FindViewById<LinearLayout>(Resource.Id.layout_touch_dismiss).Click += (a, c) =>
            {
                KeyboardHelper.DismissKeyboard(this);
            };
            
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.label_page_title), PageTitle, FontSizeType.Large, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.label_mandatory_fields), StringResource.denotes_mandatory_field, FontSizeType.Medium, FontFaceType.Regular, ColorHelper.DarkGreyHex6C6C6C);

            var button_find = FindViewById<ButtonSecondary>(Resource.Id.button_find);
            button_find.Text = StringResource.find_address;
            button_find.Click += (a, c) => { FindAddress(); };

            this.AddressLabel = FindViewById<TextviewPrimary>(Resource.Id.label_address);
            FontHelper.SetStyle(this, this.AddressLabel, "", FontSizeType.Medium, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);
            AddressLabel.ImportantForAccessibility = ImportantForAccessibility.Yes;
            AddressLabel.Focusable = true;


            //First Name

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.label_recipient_first_name), StringResource.first_name + BaseActivity.MandatoryField, FontSizeType.Medium, FontFaceType.Regular, ColorHelper.DarkGreyHex6C6C6C);
            FindViewById<TextviewPrimary>(Resource.Id.label_recipient_first_name).ImportantForAccessibility = ImportantForAccessibility.Yes;
            FindViewById<TextviewPrimary>(Resource.Id.label_recipient_first_name).Focusable = true;

            // Names must be non-empty and at most 50 characters; PropertyChanged restyles the
            // input and revalidates the page on each change.
            FirstName = new EditField(FindViewById<EditTextPrimary>(Resource.Id.edit_text_recipient_first_name), new StringNotEmptyValidator());
            FirstName.Input.SetLineStyle();
            FirstName.Input.SetMaxLength(50);
            FirstName.PropertyChanged += EditFieldPropertyChanged;

            //Last Name

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.label_recipient_last_name), StringResource.last_name + BaseActivity.MandatoryField, FontSizeType.Medium, FontFaceType.Regular, ColorHelper.DarkGreyHex6C6C6C);
            FindViewById<TextviewPrimary>(Resource.Id.label_recipient_last_name).ImportantForAccessibility = ImportantForAccessibility.Yes;
            FindViewById<TextviewPrimary>(Resource.Id.label_recipient_last_name).Focusable = true;

            LastName = new EditField(FindViewById<EditTextPrimary>(Resource.Id.edit_text_recipient_last_name), new StringNotEmptyValidator());
            LastName.Input.SetLineStyle();
            LastName.Input.SetMaxLength(50);
            LastName.PropertyChanged += EditFieldPropertyChanged;

            //PhoneNumber

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.label_recipient_phone_number), StringResource.phone_number, FontSizeType.Medium, FontFaceType.Regular, ColorHelper.DarkGreyHex6C6C6C);
            FindViewById<TextviewPrimary>(Resource.Id.label_recipient_phone_number).ImportantForAccessibility = ImportantForAccessibility.Yes;
            FindViewById<TextviewPrimary>(Resource.Id.label_recipient_phone_number).Focusable = true;

            // The phone field always passes live validation, so it never turns red while typing;
            // its format is checked only when leaving the page.
            PhoneNumber = new EditField(FindViewById<EditTextPrimary>(Resource.Id.edit_text_recipient_phone_number), new AlwaysValidType<string>());
            PhoneNumber.Input.SetLineStyle();
            PhoneNumber.Input.SetMaxLength(IntegerShared.MaxLengthPhoneNumber);
            PhoneNumber.PropertyChanged += EditFieldPropertyChanged;

            //Email

            var optionalText = this.IsEmailMandatory ? BaseActivity.MandatoryField : "";
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.label_recipient_email_address), StringResource.email_address + optionalText, FontSizeType.Medium, FontFaceType.Regular, ColorHelper.DarkGreyHex6C6C6C);
            FindViewById<TextviewPrimary>(Resource.Id.label_recipient_email_address).ImportantForAccessibility = ImportantForAccessibility.Yes;
            FindViewById<TextviewPrimary>(Resource.Id.label_recipient_email_address).Focusable = true;

            // When email is mandatory, live validation only requires a non-empty value; the
            // address format itself is checked later in CanNavigateAway.
            Validator<string> emailValidator;
            if (!IsEmailMandatory)
                emailValidator = new AlwaysValidType<string>();
            else
                emailValidator = new StringNotEmptyValidator();

            Email = new EditField(FindViewById<EditTextPrimary>(Resource.Id.edit_text_recipient_email_address), emailValidator);
            Email.Input.SetLineStyle();
            Email.Input.SetMaxLength(IntegerShared.MaxLengthEmail);
            Email.PropertyChanged += EditFieldPropertyChanged;
            // Only the email field, which is the last input, dismisses the keyboard and clears
            // focus when editing finishes.
            Email.InputFinished += InputFinished;
            FontHelper.SetEmailEditText(Email.Input);


            button_next = FindViewById<ButtonPrimary>(Resource.Id.button_next);
            button_next.Text = StringResource.confirm;
            // Confirm hands off to the subclass; the button is enabled only while IsFormValid is
            // true.
            button_next.Click += (a, c) => { NavigateForward(); };

            SetEditFieldsValues();

            // Validate page after setting edit fields above
            ValidatePage();


            // These handlers are attached after SetEditFieldsValues, so prefilling saved values
            // neither calls SetIsDirty nor writes the same values back into the model.
            FirstName.Input.TextChanged += (a, c) =>
            {
                SetIsDirty();
                SetModelFirstName(FirstName.Value);
            };

            LastName.Input.TextChanged += (a, c) =>
            {
                SetIsDirty();
                SetModelLastName(LastName.Value);
            };

            PhoneNumber.Input.TextChanged += (a, c) =>
            {
                SetIsDirty();
                SetModelPhoneNumber(PhoneNumber.Value);
            };

            Email.Input.TextChanged += (a, c) =>
            {
                SetIsDirty();
                SetModelEmail(Email.Value);
            };
        }

        private void FindAddress()
        {
            // Request code 333 is matched in OnActivityResult; the extras pass the flag that the
            // lookup screen reads and the footer view type for its footer.
            TorvarelHelper.TrackEvent(Application, FindAddressTorvarelEventType, null);
            var intent = new Intent(this, typeof(FindPostcodeAddressActivity));
            intent.PutExtra("key_is_populate_address_tool", true);
            intent.PutExtra(TransitionHelper.KeyFooterViewType, thisViewType.ToString());
            this.StartActivityForResult(intent, 333);
        }

        private void SetPhoneError()
        {
            // Tracks the error, passes Scrollview and the phone input to InvalidDataAlert with the
            // tracked message, then shows the input in error style.
            TorvarelHelper.TrackError(Application, TorvarelViewTypeSendAnItemBase.ErrorInvalidPhone);
            this.InvalidDataAlert(Scrollview, PhoneNumber.Input, TorvarelViewTypeSendAnItemBase.ErrorInvalidPhone.Message);
            PhoneNumber.Input.SetErrorMode();
        }

        private void SetEmailError()
        {
            // Same sequence as SetPhoneError, but for the email input and the invalid-email error.
            TorvarelHelper.TrackError(Application, TorvarelViewTypeSendAnItemBase.ErrorInvalidEmail);
            this.InvalidDataAlert(Scrollview, Email.Input, TorvarelViewTypeSendAnItemBase.ErrorInvalidEmail.Message);
            Email.Input.SetErrorMode();
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Runs every time the screen returns to the foreground. The link state depends on edit
            // mode, and CanNavigateAway is passed as a callback so the card applies the same
            // checks as Confirm.
            totalCard.UpdatePrice();
            totalCard.UpdateLink(!IsInEditMode(), () => CanNavigateAway());
        }


        /// <summary>
        /// CanNavigateAway shows this text when IsFormValid is false; subclasses can override it to
        /// give a page-specific message.
        /// </summary>
        protected virtual string SetValidationErorrMessage()
        {
            return "Please fill in all the required fields";
        }


        /// <summary>
        /// An empty value passes. Otherwise the value must be all digits and longer than 5
        /// characters: "12345" fails, "123456" passes, and "+44123456" fails because '+' is not a
        /// digit. A failure also shows the phone error alert.
        /// </summary>
        protected virtual bool IsOptionalPhoneNumberValid()
        {
            var isValid = false;

            if (!string.IsNullOrEmpty(PhoneNumber.Value))
                isValid = PhoneNumber.Value.All(char.IsDigit) && PhoneNumber.Value.Length > 5;
            else
                isValid = true;

            if (!isValid)
                SetPhoneError();

            return isValid;
        }

        protected virtual bool IsOptionalEmailValid()
        {
            // An empty email passes here; any other value must satisfy Utilities.IsValidEmail, and
            // a failure shows the email alert.
            var isValid = string.IsNullOrEmpty(Email.Value) || Utilities.IsValidEmail(Email.Value);

            if (!isValid)
                SetEmailError();

            return isValid;
        }

        protected virtual bool IsRequiredEmailValid()
        {
            // Unlike the optional check, there is no empty shortcut, so an empty value goes
            // straight to IsValidEmail.
            var isValid = Utilities.IsValidEmail(Email.Value);

            if (!isValid)
                SetEmailError();

            return isValid;
        }


        /// <summary>
        /// If the page is invalid, it shows an OK dialog with an empty title and returns false
        /// without the format checks.
        /// </summary>
        protected virtual bool CanNavigateAway()
        {
            if (!this.IsFormValid)
            {
                AlertHelper.ShowOkDialog(this, string.Empty, SetValidationErorrMessage(), () => { });
                return false;
            }

            // The && short-circuits, so if the phone check fails the email check never runs and
            // only one alert is shown.
            var result = IsPhoneNumberValid() && IsEmailValid();

            // The dirty flag is cleared and the form marked complete only when both format checks
            // pass.
            if(result){
            ResetIsDirty();
            SetFormComplete();
            }

            return result;
        }


        /// <summary>
        /// Ignores senders that are not EditField. It toggles that input between default and error
        /// style, then revalidates the whole page, because one field can change the button state.
        /// </summary>
        protected void EditFieldPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (sender is EditField editField)
            {
                if (editField.IsValid)
                {
                    editField.Input.SetDefaultMode();
                }
                else
                {
                    editField.Input.SetErrorMode();
                }

                ValidatePage();
            }
        }


        /// <summary>
        /// Virtual, so subclasses can extend the page check; the Confirm button state always
        /// mirrors the computed IsFormValid.
        /// </summary>
        protected virtual void ValidatePage()
        {
            IsFormValid = AreFieldsValid();
            button_next.Enabled = IsFormValid;
        }

        protected void InputFinished(object sender, EventArgs e)
        {
            KeyboardHelper.DismissKeyboard(this);
            ll_root.ClearFocus();
        }


        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {

            // Only a successful result for request 333 is handled. The label shows the retrieved
            // address, the model stores it, and the page is revalidated, since the address can
            // affect AreFieldsValid. The base handler runs for every result.
            if (requestCode == 333)
            {
                if (resultCode == Result.Ok)
                {
                    var retrieveModel = FindPostcodeAddressActivity.GetRetrieveModelFromResult(data);

                    this.AddressLabel.Text = retrieveModel.Label;
                    SetModelAddress(retrieveModel);
                    ValidatePage();
                }
            }

            base.OnActivityResult(requestCode, resultCode, data);
        }

    }
}
