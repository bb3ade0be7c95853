/*
 * Runs the third screen of a redelivery flow. It shows the item and delivery details held in the
 * shared redeliveryModel, collects an optional contact email and phone number, and checks them
 * before sending them with RedeliveryStep3. The activity passes itself to that request as the
 * IRedeliveryStepThree callback, so SuccessReturnedReference receives the result. On success it
 * records the reference in local SQLite history and opens RedeliveryConfirmationActivity. Typed
 * contact details move between the edit fields, the model and the inherited userEmailAddress and
 * userPhoneNumber fields across pause, back navigation and submit.
 */
using Android.App;
using Android.Content;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces.Redelivery;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.SqlLite;
using Library.SelveTor.Shared.Torvarel;
using Library.SelveTor.Shared.Torvarel.Global;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Enums;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using ColorHelper = Library.SelveTor.Shared.Helper.ColorHelper;

namespace SelveTor.Droid.JourneyRedelivery
{
    /// <summary>
    /// AdjustPan pans the window instead of resizing it, so a focused field stays in view while the
    /// keyboard is open. StateHidden keeps the soft keyboard closed when the screen first appears.
    /// </summary>
    [Activity(WindowSoftInputMode = SoftInput.AdjustPan | SoftInput.StateHidden)]
    public class RedeliveryCheckDetailsActivity : RedeliveryBaseActivity, IRedeliveryStepThree
    {
        private LinearLayout ll_root;
        private ButtonPrimary button_confirm_redelivery;
        private EditTextPrimary clear_edit_text_email_address;
        private EditTextPrimary clear_edit_text_phone_number;
        private TextviewPrimary text_view_please_check_that_weve;
        private TextviewPrimary text_view_your_item_title;
        private TextviewPrimary text_view_date_on_card;
        private TextviewPrimary text_view_date_on_card_value;
        private TextviewPrimary text_view_name_on_card;
        private TextviewPrimary text_view_name_on_card_value;
        private TextviewPrimary text_view_original_delivery_address;
        private TextviewPrimary text_view_original_delivery_address_value;
        private TextviewPrimary text_view_your_item;
        private TextviewPrimary text_view_your_item_value;
        private TextviewPrimary text_view_number_of_items;
        private TextviewPrimary text_view_number_of_items_value;
        private TextviewPrimary text_view_item_number;
        private TextviewPrimary text_view_item_number_value;
        private TextviewPrimary text_view_delivery_details;
        private TextviewPrimary text_view_redelivery_date;
        private TextviewPrimary text_view_redelivery_date_value;
        private TextviewPrimary text_view_redelivery_address;
        private TextviewPrimary text_view_redelivery_address_value;
        private TextviewPrimary text_view_in_case_of_a_problem;

        /// <summary>
        /// Tracks which redelivery step this screen is on: step 3 after LoadDataPageFirstLoad, and
        /// step 4 just before the step-3 request is sent.
        /// </summary>
        private RedeliveryStepType currentRedeliveryStepType;

        /// <summary>
        /// This is the view type this screen reports for tracking; ButtonConfirmClick also uses it
        /// for the confirm event.
        /// </summary>
        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.Redelivery_CheckDetails;

        #region Set Up

        /// <summary>
        /// Builds the sections in a fixed order. RestoreValues must come after
        /// SetUpInCaseOfAProblemSection, because it writes into the two edit fields that method
        /// looks up. It also runs last, so its values replace any prefilled from the model.
        /// </summary>
        protected override void SetContentView()
        {
            SetContentView(Resource.Layout.jsr_redelivery_check_details);

            // Main layout
            ll_root = FindViewById<LinearLayout>(Resource.Id.root);
            ll_root.SetBackgroundColor(ColorHelper.White);
            // Touching any bare part of the background closes the soft keyboard.
            ll_root.Touch += (a, c) => KeyboardHelper.DismissKeyboard(this);

            SetUpCheckDetailsSectionPartOne();
            SetUpCheckDetailsSectionPartTwo();
            SetUpInCaseOfAProblemSection();
            SetUpButtonConfirm();
            RestoreValues();
        }

        /// <summary>
        /// Copies the typed contact details into the temp fields while pausing, so RestoreValues
        /// can put them back when the layout is built again.
        /// </summary>
        protected override void OnPause()
        {
            base.OnPause();
            SaveTempVariables();
        }

        protected override void LoadDataPageFirstLoad()
        {
            currentRedeliveryStepType = RedeliveryStepType.RedeliveryStep3;
            // Sends the step-2 request with the current model and marks this screen as step 3 just
            // before; what happens with the response is handled outside this class.
            httpClientRequestRedelivery.RedeliveryStep2(redeliveryModel);
        }

        protected override void SetTopImage()
        {
            image_view_redelivery_section.SetImageResource(Resource.Drawable.bg_oval_redeliveries_step_3);
            // Screen readers announce this image as the progress indicator for step three.
            image_view_redelivery_section.ContentDescription = $"{AccessibilityString.progress_step} three";
        }

        /// <summary>
        /// Writes the typed email and phone into the model before going back. If this screen is
        /// shown again, SetUpInCaseOfAProblemSection can then prefill them from the model.
        /// </summary>
        public override void OnBackPressed()
        {
            TorvarelGlobalVariables.Instance.CurrentView = TorvarelViewType.Redelivery_CheckDetails;
            redeliveryModel.EmailAddress = clear_edit_text_email_address.Text;
            redeliveryModel.PhoneNumber = clear_edit_text_phone_number.Text;
            base.OnBackPressed();
        }

        private void SaveTempVariables()
        {
            userEmailAddress = clear_edit_text_email_address.Text;
            userPhoneNumber = clear_edit_text_phone_number.Text;
        }

        private void RestoreValues()
        {
            clear_edit_text_email_address.Text = userEmailAddress;
            clear_edit_text_phone_number.Text = userPhoneNumber;
        }

        /// <summary>
        /// Each row pairs a bold label from StringResource with a regular, list-sized value read
        /// from redeliveryModel.
        /// </summary>
        private void SetUpCheckDetailsSectionPartOne()
        {
            text_view_please_check_that_weve = FindViewById<TextviewPrimary>(Resource.Id.text_view_please_check_that_weve);
            FontHelper.SetStyle(this, text_view_please_check_that_weve, StringResource.please_check_that_weve_got_all_the_correct_details, FontSizeType.StandardText, FontFaceType.Bold, ColorHelper.DarkGrey);

            text_view_your_item_title = FindViewById<TextviewPrimary>(Resource.Id.text_view_your_item_title);
            // The section title uses white text, unlike the dark grey labels below it.
            FontHelper.SetStyle(this, text_view_your_item_title, StringResource.your_item, FontSizeType.StandardText, FontFaceType.Bold, ColorHelper.White);

            text_view_date_on_card = FindViewById<TextviewPrimary>(Resource.Id.text_view_date_on_card);
            FontHelper.SetStyle(this, text_view_date_on_card, StringResource.date_on_card, FontSizeType.StandardText, FontFaceType.Bold, ColorHelper.DarkGrey);

            text_view_date_on_card_value = FindViewById<TextviewPrimary>(Resource.Id.text_view_date_on_card_value);
            FontHelper.SetStyle(this, text_view_date_on_card_value, redeliveryModel.DateOnCardKeyValue, FontSizeType.List, FontFaceType.Regular, ColorHelper.DarkGrey);

            text_view_name_on_card = FindViewById<TextviewPrimary>(Resource.Id.text_view_name_on_card);
            FontHelper.SetStyle(this, text_view_name_on_card, StringResource.name_on_card, FontSizeType.StandardText, FontFaceType.Bold, ColorHelper.DarkGrey);

            text_view_name_on_card_value = FindViewById<TextviewPrimary>(Resource.Id.text_view_name_on_card_value);
            FontHelper.SetStyle(this, text_view_name_on_card_value, redeliveryModel.Name, FontSizeType.List, FontFaceType.Regular, ColorHelper.DarkGrey);

            text_view_original_delivery_address = FindViewById<TextviewPrimary>(Resource.Id.text_view_original_delivery_address);
            FontHelper.SetStyle(this, text_view_original_delivery_address, StringResource.original_delivery_address, FontSizeType.StandardText, FontFaceType.Bold, ColorHelper.DarkGrey);

            text_view_original_delivery_address_value = FindViewById<TextviewPrimary>(Resource.Id.text_view_original_delivery_address_value);
            FontHelper.SetStyle(this, text_view_original_delivery_address_value, redeliveryModel.GetOriginalAddressDisplay(), FontSizeType.List, FontFaceType.Regular, ColorHelper.DarkGrey);

            text_view_your_item = FindViewById<TextviewPrimary>(Resource.Id.text_view_your_item);
            FontHelper.SetStyle(this, text_view_your_item, StringResource.your_item, FontSizeType.StandardText, FontFaceType.Bold, ColorHelper.DarkGrey);

            text_view_your_item_value = FindViewById<TextviewPrimary>(Resource.Id.text_view_your_item_value);
            // Utilities formats the item types from ItemTypeNameListDisplay into one display
            // string.
            FontHelper.SetStyle(this, text_view_your_item_value, Utilities.GetListOfItemTypesForRedelivery(redeliveryModel.ItemTypeNameListDisplay), FontSizeType.List, FontFaceType.Regular, ColorHelper.DarkGrey);

            text_view_number_of_items = FindViewById<TextviewPrimary>(Resource.Id.text_view_number_of_items);
            FontHelper.SetStyle(this, text_view_number_of_items, StringResource.number_of_items, FontSizeType.StandardText, FontFaceType.Bold, ColorHelper.DarkGrey);

            text_view_number_of_items_value = FindViewById<TextviewPrimary>(Resource.Id.text_view_number_of_items_value);
            FontHelper.SetStyle(this, text_view_number_of_items_value, redeliveryModel.NumberOfItems, FontSizeType.List, FontFaceType.Regular, ColorHelper.DarkGrey);

            text_view_item_number = FindViewById<TextviewPrimary>(Resource.Id.text_view_item_number);
            FontHelper.SetStyle(this, text_view_item_number, StringResource.item_number, FontSizeType.StandardText, FontFaceType.Bold, ColorHelper.DarkGrey);

            text_view_item_number_value = FindViewById<TextviewPrimary>(Resource.Id.text_view_item_number_value);
            // A missing item number still shows a value: null, "" or "   " all display as "-".
            FontHelper.SetStyle(this, text_view_item_number_value, string.IsNullOrWhiteSpace(redeliveryModel.ItemNumber) ? "-" : redeliveryModel.ItemNumber, FontSizeType.List, FontFaceType.Regular, ColorHelper.DarkGrey);
        }

        /// <summary>
        /// Shows the redelivery date and address chosen in earlier steps, taken as-is from the
        /// model.
        /// </summary>
        private void SetUpCheckDetailsSectionPartTwo()
        {
            text_view_delivery_details = FindViewById<TextviewPrimary>(Resource.Id.text_view_delivery_details);
            FontHelper.SetStyle(this, text_view_delivery_details, StringResource.delivery_details, FontSizeType.StandardText, FontFaceType.Bold, ColorHelper.White);

            text_view_redelivery_date = FindViewById<TextviewPrimary>(Resource.Id.text_view_redelivery_date);
            FontHelper.SetStyle(this, text_view_redelivery_date, StringResource.redelivery_date, FontSizeType.StandardText, FontFaceType.Bold, ColorHelper.DarkGrey);

            text_view_redelivery_date_value = FindViewById<TextviewPrimary>(Resource.Id.text_view_redelivery_date_value);
            FontHelper.SetStyle(this, text_view_redelivery_date_value, redeliveryModel.DisplayWhenToDeliverDate, FontSizeType.List, FontFaceType.Regular, ColorHelper.DarkGrey);

            text_view_redelivery_address = FindViewById<TextviewPrimary>(Resource.Id.text_view_redelivery_address);
            FontHelper.SetStyle(this, text_view_redelivery_address, StringResource.redelivery_address, FontSizeType.StandardText, FontFaceType.Bold, ColorHelper.DarkGrey);

            text_view_redelivery_address_value = FindViewById<TextviewPrimary>(Resource.Id.text_view_redelivery_address_value);
            FontHelper.SetStyle(this, text_view_redelivery_address_value, redeliveryModel.RedeliveryAddress, FontSizeType.List, FontFaceType.Regular, ColorHelper.DarkGrey);
        }

        /// <summary>
        /// Sets up the contact section: labels, the two edit fields, their focus and editor
        /// handlers, and prefill from the model.
        /// </summary>
        private void SetUpInCaseOfAProblemSection()
        {
            text_view_in_case_of_a_problem = FindViewById<TextviewPrimary>(Resource.Id.text_view_in_case_of_a_problem);
            FontHelper.SetStyle(this, text_view_in_case_of_a_problem, StringResource.in_case_of_a_problem_please_complete_the_fields_below, FontSizeType.StandardText, FontFaceType.Bold, ColorHelper.White);

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_email_address), StringResource.email_address, FontSizeType.StandardText, FontFaceType.Bold, ColorHelper.DarkGrey);

            clear_edit_text_email_address = FindViewById<EditTextPrimary>(Resource.Id.clear_edit_text_email_address);
            clear_edit_text_email_address.SetLineStyle();
            clear_edit_text_email_address.FocusChange += FocusChange;
            FontHelper.SetEmailEditText(clear_edit_text_email_address);

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_phone_number), StringResource.phone_number, FontSizeType.StandardText, FontFaceType.Bold, ColorHelper.DarkGrey);

            clear_edit_text_phone_number = FindViewById<EditTextPrimary>(Resource.Id.clear_edit_text_phone_number);
            clear_edit_text_phone_number.SetLineStyle();
            // ClassNumber brings up a numeric keypad, so the phone field accepts digits only.
            clear_edit_text_phone_number.InputType = InputTypes.ClassNumber;
            clear_edit_text_phone_number.FocusChange += FocusChange;
            clear_edit_text_phone_number.EditorAction += Input_EditorAction;

            // Only non-blank model values are copied in, so a blank email or phone leaves the
            // field as the layout defined it.
            if (!string.IsNullOrWhiteSpace(redeliveryModel.EmailAddress))
            {
                clear_edit_text_email_address.Text = redeliveryModel.EmailAddress;
            }

            if (!string.IsNullOrWhiteSpace(redeliveryModel.PhoneNumber))
            {
                clear_edit_text_phone_number.Text = redeliveryModel.PhoneNumber;
            }

            // This second handler closes the keyboard on every editor action from the phone field,
            // not only on Done.
            clear_edit_text_phone_number.EditorAction += (a, c) => KeyboardHelper.DismissKeyboard(this);
        }

        private void SetUpButtonConfirm()
        {
            button_confirm_redelivery = FindViewById<ButtonPrimary>(Resource.Id.button_confirm_redelivery);
            button_confirm_redelivery.Text = StringResource.confirm_redelivery;
            button_confirm_redelivery.Click += (a, c) => ButtonConfirmClick();
        }

        #endregion

        /// <summary>
        /// As soon as either contact field gains focus, both fields leave the error mode that
        /// ButtonConfirmClick may have set, even if only one of them was at fault.
        /// </summary>
        private void FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (sender is EditTextPrimary editText && editText.HasFocus)
            {
                clear_edit_text_email_address.SetDefaultMode();
                clear_edit_text_phone_number.SetDefaultMode();
            }
        }

        private void Input_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            // Handled is left false so the platform's default handling of the editor action still
            // runs.
            e.Handled = false;
            if (e.ActionId == ImeAction.Done)
            {
                KeyboardHelper.DismissKeyboard(this);
                // Clearing focus on the root takes the cursor out of the phone field after Done.
                ll_root.ClearFocus();
            }
        }

        /**********************************************************
         * Button up Area
         **********************************************************/
        private void ButtonConfirmClick()
        {
            // The confirm event is tracked on every tap, including taps that then fail validation.
            TorvarelHelper.TrackEvent(Application, TorvarelViewType.Redelivery_CheckDetails.ConfirmRedeliveryEvent);

            KeyboardHelper.DismissKeyboard(this);

            // The model is updated first so that each check below sees exactly what is typed in
            // the fields.
            UpdateModel();

            // At least one contact method is required. For example, an email of "" with a phone of
            // "  " fails here, and both fields are marked.
            if (string.IsNullOrWhiteSpace(redeliveryModel.EmailAddress)
                && string.IsNullOrWhiteSpace(redeliveryModel.PhoneNumber))
            {
                TorvarelHelper.TrackError(Application, TorvarelViewType.Redelivery.ErrorRequiredEmailOrPhone);
                InvalidDataAlert(scroll_view_main, new EditText[] { clear_edit_text_email_address, clear_edit_text_phone_number }, TorvarelViewType.Redelivery.ErrorRequiredEmailOrPhone.Message);
                clear_edit_text_email_address.SetErrorMode();
                clear_edit_text_phone_number.SetErrorMode();
                return;
            }

            // The email is only checked when one was entered, so a phone-only submission skips
            // this check.
            if (!string.IsNullOrWhiteSpace(redeliveryModel.EmailAddress) && !Utilities.IsValidEmail(redeliveryModel.EmailAddress))
            {
                TorvarelHelper.TrackError(Application, TorvarelViewType.Redelivery.ErrorInvalidEmail);
                InvalidDataAlert(scroll_view_main, clear_edit_text_email_address, TorvarelViewType.Redelivery.ErrorInvalidEmail.Message);
                clear_edit_text_email_address.SetErrorMode();
                return;
            }

            // A phone number shorter than five characters is rejected. For example, "1234" fails
            // and "12345" passes; there is no upper limit.
            if (!string.IsNullOrWhiteSpace(redeliveryModel.PhoneNumber) && redeliveryModel.PhoneNumber.Length < 5)
            {
                TorvarelHelper.TrackError(Application, TorvarelViewType.Redelivery.ErrorInvalidPhone);
                InvalidDataAlert(scroll_view_main, clear_edit_text_phone_number, TorvarelViewType.Redelivery.ErrorInvalidPhone.Message);
                clear_edit_text_phone_number.SetErrorMode();
                return;
            }

            currentRedeliveryStepType = RedeliveryStepType.RedeliveryStep4;

            // This activity is passed as the callback, so a successful step-3 request comes back
            // through SuccessReturnedReference.
            httpClientRequestRedelivery.RedeliveryStep3(redeliveryModel, this);
        }

        private void UpdateModel()
        {
            redeliveryModel.EmailAddress = clear_edit_text_email_address.Text;
            redeliveryModel.PhoneNumber = clear_edit_text_phone_number.Text;
        }

        /// <summary>
        /// Handles the reference returned by the step-3 request. A blank reference is treated as a
        /// failure and opens the retry dialog instead of the confirmation screen.
        /// </summary>
        public void SuccessReturnedReference(string referenceNumber)
        {
            if (string.IsNullOrWhiteSpace(referenceNumber))
            {
                SomethingWentWrongDialog();
                return;
            }

            // From here on, the filtered reference is used for both the history entry and the
            // confirmation screen.
            referenceNumber = TrackingHelper.FilterCustomerConfirmationReferenceNumberFromBrackets(referenceNumber);

            // The entry is saved before navigating, so the history already holds it while the
            // confirmation screen is open.
            SaveEntryToRedeliveryHistorySql(referenceNumber);

            var intent = new Intent(this, typeof(RedeliveryConfirmationActivity));
            // The confirmation screen reads the reference from the intent under
            // KeyReferenceNumber.
            intent.PutExtra(RedeliveryConfirmationActivity.KeyReferenceNumber, referenceNumber);
            TransitionHelper.StartActivity(this, intent, animType: TransitionAnimationType.SlideLeftRight);
        }

        /**********************************************************
         * Other Methods
         **********************************************************/

        private void SaveEntryToRedeliveryHistorySql(string referenceNumber)
        {
            SqlRedeliveryHistory redeliveryHistory = new SqlRedeliveryHistory();
            // Each history row stores the reference with the chosen date text, redelivery address
            // and item number from the model.
            redeliveryHistory.InsertEntry(this, referenceNumber, redeliveryModel.DisplayWhenToDeliverDate, redeliveryModel.RedeliveryAddress, redeliveryModel.ItemNumber);
        }

        private void SomethingWentWrongDialog()
        {
            // Shows the general error message from StringResource.
            var alertDialog = AlertHelper.GetDialog(this, message: StringResource.error_general);

            // Try again reruns ButtonConfirmClick, which reads the fields again and repeats every
            // check before resubmitting.
            AlertHelper.SetPositiveButton(alertDialog, StringResource.try_again, ButtonConfirmClick);

            // Cancel is given a null action, so it only closes the dialog and leaves the user on
            // this screen.
            AlertHelper.SetNegativeButton(alertDialog, StringResource.cancel, null);

            AlertHelper.Show(this, alertDialog);
        }
    }
}
