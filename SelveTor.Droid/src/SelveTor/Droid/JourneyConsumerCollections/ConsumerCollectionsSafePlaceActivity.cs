/*
 * Lets the user choose a safe place for a collection booking from a fixed code-to-label list, with
 * a free-text description when the "other" code is picked, and stores the choice in the shared
 * progress model before moving to the animal hazard step. OnCreate wires the picker, the free-text
 * field and the Continue button, then restores any earlier choice from ProgressModelInstance.
 * Picker choices go through SetSafePlaceValue, which keeps safePlaceCode and safePlaceValue in
 * step and shows or hides the "other" panel, while text edits update safePlaceValue through
 * EditFieldPropertyChanged. Continue is enabled only while the "other" panel is hidden or its text
 * is valid, and NavigateForward then clears or fills SafePlaceDetails from the two fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models;
using Library.SelveTor.Portable.Models.ConsumerCollection;
using Library.SelveTor.Portable.Models.WebService.AppConfig;
using Library.SelveTor.Portable.Models.WebService.ConsumerCollection;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Helper;
using Google.Android.Material.TextField;
using Torvarel.Droid;

namespace SelveTor.Droid.JourneyConsumerCollections
{
    [Activity(WindowSoftInputMode = SoftInput.AdjustPan | SoftInput.StateHidden, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class ConsumerCollectionsSafePlaceActivity : ConsumerCollectionsBaseActivity
    {
        private EditTextPrimary pickerSafePlace;
        private LinearLayout llOtherSafePlace;
        private EditField otherSafePlace;
        private ButtonPrimary buttonContinue;

        private string safePlaceValue;
        private LinearLayout llRoot;
        /// <summary>
        /// "0" means no safe place chosen; NavigateForward clears SafePlaceDetails while the code
        /// is still "0".
        /// </summary>
        private string safePlaceCode = 0.ToString();
        /// <summary>
        /// NavigateForward reads key 0 with the indexer, so the range must contain key 0 or
        /// Continue will throw.
        /// </summary>
        private Dictionary<int, string> safePlaceRange = ConsumerCollectionsHelper.SafePlaceDetailsRange();
        protected override int ContentViewId { get { return Resource.Layout.consumer_collections_safe_place; } }

        public override TorvarelViewType ViewToTrackOnRender
        {
            get
            {
                // The same screen is tracked under a different view type when reached from the
                // send-an-item journey.
                return ProgressModelInstance.IsComingFromSendAnItemJourney ? TorvarelViewType.SendAnItemCollectionChooseSafePlace : TorvarelViewType.ConsumerCollectionsBookCollectionChooseSafePlace;
            }
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            var toolbar = new CustomToolbar(this, StringResource.book_a_collection);

            llRoot = FindViewById<LinearLayout>(Resource.Id.consumer_collections_layout);
            llRoot.SetBackgroundColor(ColorHelper.WhiteHexFFFFFF);
            llRoot.Touch += llRoot_Touch;

            var topText = FindViewById<TextviewPrimary>(Resource.Id.txt_safe_place);

            FontHelper.SetStyle(this, topText, StringResource.choose_a_preferred_safe_place_, FontSizeType.Medium, FontFaceType.Regular, ColorHelper.DarkGreyHex6C6C6C);

            // AccessibilityHeading only exists from Android P (API 28), so older versions skip it.
            if (VersionHelper.CheckSystemVersion(BuildVersionCodes.P) && topText != null)
            {
                topText.AccessibilityHeading = true;
            }

            var helpIcon = FindViewById<ImageView>(Resource.Id.icv_tooltip);

            ImageviewHelper.SetImageResource(helpIcon, Resource.Drawable.icf_tooltip, null, ShowTooltip);
            helpIcon.ContentDescription = AccessibilityResource.help;

            pickerSafePlace = FindViewById<EditTextPrimary>(Resource.Id.pickerSafePlace);
            // The picker shows only labels, so the callback maps the chosen label back to its key.
            // If two keys share a label, the first one wins; if nothing matches, FirstOrDefault
            // gives a default pair whose key is 0, which SetSafePlaceValue then treats as the
            // "none" entry.
            pickerSafePlace.SetPicker(string.Empty, safePlaceRange.Values.ToArray(), selectedValue =>
            {
                SetSafePlaceValue(safePlaceRange.FirstOrDefault(x => x.Value == selectedValue).Key);
            });

            llOtherSafePlace = FindViewById<LinearLayout>(Resource.Id.llOtherSafePlace);
            // Invisible rather than Gone, so the panel keeps its space and the layout does not
            // jump when it is shown.
            llOtherSafePlace.Visibility = ViewStates.Invisible;

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.txt_mandatory), StringResource.denotes_mandatory_field, FontSizeType.Regular, FontFaceType.Regular, ColorHelper.DarkGreyHex6C6C6C);

            FindViewById<TextInputLayout>(Resource.Id.txtOtherBuildingLayout).Hint = StringResource.please_specify_your_safe_place + " " + MandatoryField;

            // The validator makes IsValid false for empty text, which is what makes the field
            // mandatory once the panel is visible.
            otherSafePlace = new EditField(FindViewById<EditTextPrimary>(Resource.Id.etOtherSafePlace), new General.Validators.StringNotEmptyValidator());
            otherSafePlace.Input.SetLineStyle(null, false);
            otherSafePlace.Input.SetMaxLength(IntegerShared.MaxLengthConsumerCollectionSafePlaceOther);
            otherSafePlace.Input.Text = string.Empty;
            // PropertyChanged drives both the field's error styling and the Continue button's
            // enabled state.
            otherSafePlace.PropertyChanged += EditFieldPropertyChanged;
            otherSafePlace.InputFinished += InputFinished;
            otherSafePlace.SetAccRequired();

            buttonContinue = FindViewById<ButtonPrimary>(Resource.Id.but_continue);
            buttonContinue.Text = StringResource.continue_;
            // The "other" panel is still invisible here, so the button starts enabled; this must
            // run after llOtherSafePlace is assigned.
            buttonContinue.Enabled = AreFieldsValid();
            buttonContinue.Click += (a, c) => NavigateForward();

            // Runs last because it writes into the picker, the panel and the text field, all of
            // which must already exist.
            GetModelSelectedValues();
        }

        protected override void OnResume()
        {
            base.OnResume();

            // The reservation timer fragment and countdown are started on each resume, not only on
            // first creation.
            ShowReservationTimeFragment(Resource.Id.frag_reservationTime);
            StartReservationTimer();
        }

        protected void EditFieldPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var editField = sender as EditField;
            if (editField != null)
            {
                if (!editField.IsValid)
                {
                    editField.Input.SetErrorMode();
                }
                else
                {
                    // Valid text replaces safePlaceValue, so for the "other" option the typed
                    // description, not the picker label, is what NavigateForward saves as
                    // LocationText.
                    safePlaceValue = editField.Value;
                    editField.Input.SetDefaultMode();
                }
                ValidatePage();
            }
        }

        /// <summary>
        /// Tapping the page background hides the keyboard and drops focus from the text field.
        /// </summary>
        void llRoot_Touch(object sender, View.TouchEventArgs e)
        {
            ClearFocus();
        }

        private void InputFinished(object sender, System.EventArgs e)
        {
            ClearFocus();
        }

        void ClearFocus()
        {
            KeyboardHelper.DismissKeyboard(this);
            llRoot.ClearFocus();
        }

        void GetModelSelectedValues()
        {
            // Only a stored value that passes HasCorrectValue is restored; otherwise the page
            // keeps its defaults.
            if (ProgressModelInstance.ConsumerCollectionsRequestModel.SafePlaceDetails != null && SafeplaceDetailsHelper.HasCorrectValue(ProgressModelInstance.ConsumerCollectionsRequestModel.SafePlaceDetails))
            {
                // Keys are compared as strings, e.g. key 3 matches LocationCode "3". With no match
                // the default pair gives a null label and key 0, so safePlaceCode goes back to
                // "0".
                var safePlace = safePlaceRange.Where(x => x.Key.ToString().Equals(ProgressModelInstance.ConsumerCollectionsRequestModel.SafePlaceDetails.LocationCode)).FirstOrDefault();

                pickerSafePlace.Text = safePlace.Value;
                safePlaceValue = safePlace.Value;
                safePlaceCode = safePlace.Key.ToString();

                // For the "other" code, the saved free text is put back and its panel shown.
                if(ProgressModelInstance.ConsumerCollectionsRequestModel.SafePlaceDetails.LocationCode.Equals(ConsumerCollectionsHelper.OtherSafePlaceKeyCode.ToString()))
                {
                    llOtherSafePlace.Visibility = ViewStates.Visible;
                    otherSafePlace.Input.Text = ProgressModelInstance.ConsumerCollectionsRequestModel.SafePlaceDetails.LocationText;
                }
            }
        }

        private void ValidatePage()
        {
            buttonContinue.Enabled = AreFieldsValid();
        }

        void SetSafePlaceValue(int selectedSafepPlaceCode)
        {
            safePlaceCode = selectedSafepPlaceCode.ToString();
            safePlaceValue = safePlaceRange[selectedSafepPlaceCode];
            // Picking "other" keeps already valid typed text as the value; otherwise the label
            // stays until the text becomes valid.
            if (selectedSafepPlaceCode == ConsumerCollectionsHelper.OtherSafePlaceKeyCode)
            {
                llOtherSafePlace.Visibility = ViewStates.Visible;
                if (otherSafePlace.IsValid)
                {
                    safePlaceValue = otherSafePlace.Value;
                }
            }
            else
            {
                llOtherSafePlace.Visibility = ViewStates.Invisible;
            }
            ValidatePage();
        }

        bool AreFieldsValid()
        {
            // The free-text field is only required while its panel is visible; any other choice,
            // including none, is always valid.
            if (llOtherSafePlace.Visibility == ViewStates.Visible)
            {
                return otherSafePlace.IsValid;
            }
            
            return true;
        }

        void NavigateForward()
        {
            // Either no code was set, or the picker still shows the label of key 0; both mean no
            // safe place, so any earlier details are removed.
            if (safePlaceCode == 0.ToString() || pickerSafePlace.Text == safePlaceRange[0])
            {
                ProgressModelInstance.ConsumerCollectionsRequestModel.SafePlaceDetails = null;
            }
            else
            {
                // An existing SafePlaceDetails instance is reused and only its two fields are
                // overwritten.
                if (ProgressModelInstance.ConsumerCollectionsRequestModel.SafePlaceDetails == null)
                    ProgressModelInstance.ConsumerCollectionsRequestModel.SafePlaceDetails = new SafePlaceDetails();

                ProgressModelInstance.ConsumerCollectionsRequestModel.SafePlaceDetails.LocationCode = safePlaceCode;
                ProgressModelInstance.ConsumerCollectionsRequestModel.SafePlaceDetails.LocationText = safePlaceValue;
            }
            
            // The next step in the journey always opens, whether or not a safe place was chosen.
            TransitionHelper.StartActivity<ConsumerCollectionsAnimalHazardActivity>(this, thisViewType);
        }

        void ShowTooltip()
        {
            // The help icon's tap handler, registered in OnCreate, shows this explanatory dialog.
            TooltipDialog.Show(this, StringResource.book_a_collection, StringResource.you_can_choose_to_leave_your_items_in_a_safeplace_);
        }
    }
}
