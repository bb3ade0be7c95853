/*
 * Collects the name printed on the card as the first redelivery step. It stores that name, along
 * with any reference number passed in the intent, on the shared RedeliveryModel.Instance and then
 * opens Redelivery2DateActivity. SetContentView builds the screen and wires the field's
 * PropertyChanged and the Next button's Click, and OnDestroy unhooks both. Validation results flow
 * through EditFieldPropertyChanged, which shows errors on the enclosing TextInputLayout and
 * enables Next only while the name is valid. When the model already holds a name, both the opening
 * prompt and the back button treat the journey as in progress.
 */
using Android.App;
using Android.Views;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.RedeliveryInflight;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.General.Validators;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.JourneyAnonymous;
using System;
using System.ComponentModel;
using System.Collections.Generic;

namespace SelveTor.Droid.JourneyRedelivery.Redelivery
{
    [Activity(WindowSoftInputMode = SoftInput.StateHidden | SoftInput.AdjustResize)]
    internal class Redelivery1NameActivity : RedeliveryDetailBaseActivity
    {
        /// <summary>
        /// Intent extra key under which a caller can pass the item reference number; it is read
        /// once in SetContentView and copied into the model when Next is pressed.
        /// </summary>
        public const string KeyReferenceNumber = "key_reference_number";

        public EditField Name { get; private set; }

        private CustomToolbar tb;

        private ButtonPrimary button_next;

        private string referenceNumber;

        protected override bool DisplayWarningOnNavigateAway => true;

        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.Redelivery_NameOnCard;

        protected override void SetContentView()
        {
            SetContentView(Resource.Layout.activity_redelivery_1_name);

            tb = new CustomToolbar(this, StringResource.book_a_redelivery, StringResource.enter_the_details_on_the_card);

            // Get item number from intent
            if (IntentHelper.ContainsKey(Intent, KeyReferenceNumber))
            {
                referenceNumber = Intent.GetStringExtra(KeyReferenceNumber);
                // After reading, the key is cleared through IntentHelper, so the value is kept
                // only in the referenceNumber field.
                IntentHelper.ClearKey(Intent, KeyReferenceNumber);
            }

            var title = FindViewById<TextviewPrimary>(Resource.Id.textview_title);
            FontHelper.SetStyle(this, title, StringResource.what_is_the_name_on_the_card, FontSizeType.Sixth, FontFaceType.DINPro, ColorHelper.DarkGreyHex6C6C6C);
            title.ContentDescription = StringResource.what_is_the_name_on_the_card;

            FindViewById<Google.Android.Material.TextField.TextInputLayout>(Resource.Id.text_input_name). Hint = StringResource.name_on_card + MandatoryField;
            // A name is valid only when it is non-empty and at most 128 characters; a
            // 129-character name, for example, fails the second validator and keeps Next disabled.
            Name = new EditField(FindViewById<EditTextPrimary>(Resource.Id.textinputedittext_name),
                new List<Validator<string>>
                {
                    new StringNotEmptyValidator($"{StringResource.name_on_card} required"),
                    new StringMaxLenghtValidator(128,
                        "Name on card is too long (max 128 characters)")
                });
            Name.Input.SetLineStyle();
            Name.PropertyChanged += EditFieldPropertyChanged;

            button_next = FindViewById<ButtonPrimary>(Resource.Id.button_next);
            button_next.Text = StringResource.next;
            // Next starts disabled and becomes enabled only through EditFieldPropertyChanged once
            // the name passes validation.
            button_next.Enabled = false;
            button_next.Click += ButtonNextClick;

            // A stored name means an earlier redelivery was left unfinished. Continue refills the
            // field from the model, while New booking discards the model and resets the in-flight
            // progress so later steps start empty.
            if (!string.IsNullOrEmpty(RedeliveryModel.Instance.Name))
            {
                var dialog = AlertHelper.GetDialog(this, null, StringResource.do_you_want_to_continue_with_your_redelivery_);
                AlertHelper.SetPositiveButton(dialog, StringResource.continue_, () =>
                {
                    Name.Input.Text = RedeliveryModel.Instance.Name;
                });
                AlertHelper.SetNegativeButton(dialog, StringResource.new_booking, () =>
                {
                    RedeliveryModel.ClearInstance();
                    RedeliveryInflightProgressModel.Instance.Reset();
                });
                AlertHelper.Show(this, dialog);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // Removes the handlers that SetContentView subscribed.
            Name.PropertyChanged -= EditFieldPropertyChanged;
            button_next.Click -= ButtonNextClick;
        }

        protected void EditFieldPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is EditField editField)
            {
                // The EditText sits two levels below its TextInputLayout; if the cast yields null,
                // only the input's own mode changes and no error text is shown.
                var parent = editField.Input.Parent.Parent as Google.Android.Material.TextField.TextInputLayout;

                if (!editField.IsValid)
                {
                    editField.Input.SetErrorMode();
                    // The error is rewritten only when the message differs, so an unchanged error
                    // is not reassigned on every change.
                    if ((parent != null) && parent.Error != editField.ValidationError)
                    {
                        parent.Error = null;
                        parent.Error = editField.ValidationError;
                        parent.ErrorEnabled = true;
                    }
                }
                else
                {
                    editField.Input.SetDefaultMode();
                    if (parent != null)
                    {
                        parent.Error = null;
                        parent.ErrorEnabled = false;
                    }
                }

                // Next follows the name field's validity.
                button_next.Enabled = Name.IsValid;
            }
        }

        public override void OnBackClicked()
        {
            // With a saved name, back asks for confirmation. Leaving returns anonymous users to
            // GuestMainMenuActivity and signed-in users to RedeliveryActivity, Cancel just closes
            // the dialog, and the early return skips the base back handling.
            if (!string.IsNullOrEmpty(RedeliveryModel.Instance.Name))
            {
                var dialog = AlertHelper.GetDialog(this, null, StringResource.are_you_sure_you_want_to_leave_redelivery_journey);
                AlertHelper.SetPositiveButton(dialog, StringResource.leave_this_page, () =>
                {
                    if (LoginTokenHelper.IsAnonymousUser)
                    {
                        TransitionHelper.StartActivityClearSingleTop<GuestMainMenuActivity>(this);
                    }
                    else
                    {
                        TransitionHelper.StartActivityClearSingleTop<RedeliveryActivity>(this);
                    }
                });
                AlertHelper.SetNegativeButton(dialog, StringResource.cancel);
                AlertHelper.Show(this, dialog);
                return;
            }

            base.OnBackClicked();
        }

        void ButtonNextClick(object sender, EventArgs e)
        {
            KeyboardHelper.DismissKeyboard(this);

            // ItemNumber is overwritten only when a reference number came in the intent, so a
            // value already on the model is kept otherwise.
            if (referenceNumber != null)
            {
                RedeliveryModel.Instance.ItemNumber = referenceNumber;
            }

            // The name is saved on the model, which this screen checks on its next start to offer
            // continuing the booking.
            RedeliveryModel.Instance.Name = Name.Value;

            TransitionHelper.StartActivity<Redelivery2DateActivity>(this, thisViewType);
        }
    }
}
