/*
 * Second redelivery step. The user picks the date shown on the card from a picker listing recent
 * days, and Next saves the choice on RedeliveryModel.Instance before opening
 * Redelivery3AddressActivity. SetContentView creates the picker with an empty list, fills it
 * through SetUpDates, then restores any previously saved choice. The last picker entry ends in "or
 * earlier"; picking it shows an alert and reopens the picker, and EditFieldPropertyChanged keeps
 * Next disabled while that entry is selected.
 */
using Android.App;
using Android.Views;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.General.Validators;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using System;
using System.ComponentModel;

namespace SelveTor.Droid.JourneyRedelivery.Redelivery
{
    [Activity(WindowSoftInputMode = SoftInput.StateHidden | SoftInput.AdjustResize)]
    internal class Redelivery2DateActivity : RedeliveryDetailBaseActivity
    {
        public EditField Date { get; private set; }

        private ButtonPrimary button_next;

        protected override bool DisplayWarningOnNavigateAway => true;

        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.Redelivery_DateOnCard;

        protected override void SetContentView()
        {
            SetContentView(Resource.Layout.activity_redelivery_2_date);

            var tb = new CustomToolbar(this, StringResource.book_a_redelivery, StringResource.enter_the_details_from_your_card);

            var title = FindViewById<TextviewPrimary>(Resource.Id.textview_title);
            FontHelper.SetStyle(this, title, StringResource.what_is_the_date_on_the_card, FontSizeType.Sixth, FontFaceType.DINPro, ColorHelper.DarkGreyHex6C6C6C);
            title.ImportantForAccessibility = ImportantForAccessibility.Yes;
            title.Focusable = true;

            // Validation only checks that a date was chosen, and it is given a null message.
            Date = new EditField(FindViewById<EditTextPrimary>(Resource.Id.edittext_dateoncard),
                                               new StringNotEmptyValidator(null));
            // The picker starts with no entries and receives them from SetUpDates below;
            // UpdateSelectedDate is called with each value picked.
            Date.Input.SetPicker(StringResource.please_select, new string[0], UpdateSelectedDate);
            Date.PropertyChanged += EditFieldPropertyChanged;
            Date.Input.ImportantForAccessibility = ImportantForAccessibility.Yes;
            Date.Input.ContentDescription = StringResource.please_select + " date";

            button_next = FindViewById<ButtonPrimary>(Resource.Id.button_next);
            button_next.Text = StringResource.next;
            button_next.Enabled = false;
            button_next.Click += ButtonNextClick;
            SetUpDates();

            // Runs after SetUpDates so a selection saved on an earlier visit is shown in an
            // already populated picker.
            if (RedeliveryModel.Instance.DateOnCardKeyValue != null) Date.Input.Text = RedeliveryModel.Instance.DateOnCardKeyValue;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            Date.PropertyChanged -= EditFieldPropertyChanged;
            button_next.Click -= ButtonNextClick;
        }

        private void SetUpDates()
        {
            // Builds 17 entries counting back from today: i runs 0, -1, ... -16 while iteration
            // runs 0 to 16. Index 0 is therefore today, and index 16, sixteen days ago, gets the "
            // or earlier" suffix. The picker is updated only on that final pass, where the return
            // ends the loop.
            var daysToDisplay = 17;
            var iteration = 0;
            var dates = new string[daysToDisplay];
            for (int i = 0; i > -daysToDisplay; i--)
            {
                if (iteration == daysToDisplay - 1)
                {
                    dates[iteration] =
                    DateTime.Today.AddDays(i).ToString("ddd dd MMM yyyy") + " or earlier";
                    Date.Input.UpdatePickerResource(dates);
                    return;
                }

                dates[iteration] =
                DateTime.Today.AddDays(i).ToString("ddd dd MMM yyyy");
                iteration++;
            }
        }

        protected void EditFieldPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is EditField editField)
            {
                // Errors are shown the same way as in the name step: on the TextInputLayout two
                // parents up, skipped if that cast fails.
                var parent = editField.Input.Parent.Parent as Google.Android.Material.TextField.TextInputLayout;

                if (!editField.IsValid)
                {
                    editField.Input.SetErrorMode();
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

                // Next depends only on the "earlier" marker, not on IsValid, so the catch-all last
                // entry blocks progress while any other text allows it.
                if (Date.Input.Text.Contains("earlier"))
                {
                    button_next.Enabled = false;
                }
                else
                {
                    button_next.Enabled = true;
                }
            }
        }

        private void UpdateSelectedDate(string valueSelected)
        {
            // Choosing the catch-all entry shows the holding-limit alert, and OK reopens the
            // picker via PerformClick so another date can be chosen.
            if (valueSelected.Contains("earlier"))
            {
                var dialog = AlertHelper.GetDialog(this, StringResource.redelivery_not_available_for_this_item, StringResource.items_are_held_for_a_maxium_of_18_);
                AlertHelper.SetPositiveButton(dialog, StringResource.ok, () =>
                {
                    Date.Input.PerformClick();
                });
                AlertHelper.Show(this, dialog);
            }
        }

        void ButtonNextClick(object sender, EventArgs e)
        {
            KeyboardHelper.DismissKeyboard(this);

            // The chosen text is saved so that SetContentView can restore it if this screen is
            // opened again.
            RedeliveryModel.Instance.DateOnCardKeyValue = Date.Value;

            TransitionHelper.StartActivity<Redelivery3AddressActivity>(this, thisViewType);
        }
    }
}
