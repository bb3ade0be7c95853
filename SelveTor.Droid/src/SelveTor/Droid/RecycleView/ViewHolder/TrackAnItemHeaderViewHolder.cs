/*
 * Builds and drives the header of the track-an-item list: a title, instructions, a tracking-code
 * field with a scan icon, a track button and the recently-tracked heading. The same input view is
 * wrapped twice, as an OutlineEditField whose property changes clear the error, and as a
 * MaterialTextInput registered with the public InputValidator that requires a non-empty code.
 * SetTextInputErrorMode shows the error look; focusing the field or a wrapper property change then
 * clears it. Touching the header or pressing Done or Next dismisses the keyboard, and
 * FreeMemoryLeaks detaches most of the handlers set here.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using Google.Android.Material.TextField;
using SelveTor.Droid.General.Validators;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.General;
using SelveTor.Droid.RecycleView.ViewHolder.Base;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.CustomWidgets;
using Library.SelveTor.Portable.SharedResources;
using Android.App;
using SelveTor.Droid.HelperGeneral;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class TrackAnItemHeaderViewHolder : RecyclerViewHolderBase, View.IOnClickListener
    {
        private LinearLayout ll_header;
        /// <summary>
        /// Kept to dismiss the keyboard from ClearFocus and used as styling context for the
        /// recently-tracked texts.
        /// </summary>
        private readonly Activity activity;
        /// <summary>
        /// Run by OnClick when the field's end icon is tapped; FreeMemoryLeaks nulls it so later
        /// taps do nothing.
        /// </summary>
        private Action endIconAction = null;

        public OutlineEditField TrackingNumberInput;
        public ButtonSingleClick button_your_track_delivery;
        public MaterialTextInput materialTextInput { get; set; }
        public LinearLayout ll_swipe_info_wrapper;
        public TextviewPrimary text_view_barcode;
        public TextInputLayout text_input_layout_email;
        public InputValidator inputValidator;

        /// <summary>
        /// The base gets a null handler; interaction on this header goes through the listeners set
        /// below instead.
        /// </summary>
        public TrackAnItemHeaderViewHolder(View itemView, Activity activity, Action endIconAction) : base(itemView, null)
        {
            this.activity = activity;
            this.endIconAction = endIconAction;

            // The outer layer is kept out of the accessibility tree; the texts, input and button
            // below opt in one by one.
            itemView.FindViewById<LinearLayout>(Resource.Id.LinearLayoutLayerHeaderView).ImportantForAccessibility = ImportantForAccessibility.No;

            ll_header = itemView.FindViewById<LinearLayout>(Resource.Id.LinearLayoutHeaderView);
            ll_header.SetBackgroundColor(ColorHelper.WhiteHexFFFFFF);
            // Touching the header clears focus and hides the keyboard, so the field loses focus
            // when the user taps away.
            ll_header.Touch += LinearRoot_Touch;
            ll_header.ImportantForAccessibility = ImportantForAccessibility.No;

            ll_swipe_info_wrapper = itemView.FindViewById<LinearLayout>(Resource.Id.ll_swipe_info_wrapper);
            TextviewPrimary textviewPrimary = itemView.FindViewById<TextviewPrimary>(Resource.Id.TextHeader);
            FontHelper.SetStyle(itemView.Context, textviewPrimary, StringResource.track_an_item, FontSizeType.header1, FontFaceType.Medium, ColorHelper.BlackHex000000, null, false);
            textviewPrimary.ImportantForAccessibility = ImportantForAccessibility.Yes;
            textviewPrimary.Focusable = true;
            textviewPrimary.ContentDescription = StringResource.track_an_item;

            TextviewPrimary textview_track_an_item = itemView.FindViewById<TextviewPrimary>(Resource.Id.TextView);
            FontHelper.SetStyle(itemView.Context, textview_track_an_item, StringResource.enter_tracking_code, FontSizeType.header5, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D, null, false);
            textview_track_an_item.ImportantForAccessibility = ImportantForAccessibility.Yes;
            textview_track_an_item.Focusable = true;
            textview_track_an_item.ContentDescription = StringResource.enter_tracking_code;

            TextviewPrimary textview_track_an_item_recently = itemView.FindViewById<TextviewPrimary>(Resource.Id.TextViewRecently);
            FontHelper.SetStyle(activity, textview_track_an_item_recently, StringResource.recently_tracked, FontSizeType.header5, FontFaceType.Medium, ColorHelper.BlackHex2A2A2D, null, false);
            textview_track_an_item_recently.ImportantForAccessibility = ImportantForAccessibility.Yes;
            textview_track_an_item_recently.Focusable = true;

            TextviewPrimary textview_track_an_item_swipe_for_more_options_recently = itemView.FindViewById<TextviewPrimary>(Resource.Id.TextViewRecentlyDesc);
            FontHelper.SetStyle(activity, textview_track_an_item_swipe_for_more_options_recently, StringResource.swipe_for_more_options_or_, FontSizeType.LargeBodyText, FontFaceType.Regular, ColorHelper.RMGreyHex404044, null, false);

            text_input_layout_email = itemView.FindViewById<TextInputLayout>(Resource.Id.til_email);
            // The holder itself is the end-icon click listener, which lets FreeMemoryLeaks remove
            // it by setting null.
            text_input_layout_email.SetEndIconOnClickListener(this);
            text_input_layout_email.EndIconContentDescription = AccessibilityResource.select_to_scan_a_barcode;

            // Wraps the input found inside the text-input layout; the validator given here has no
            // message, unlike the one registered below.
            TrackingNumberInput = new OutlineEditField(text_input_layout_email.FindViewById<OutlineEditTextPrimary>(Resource.Id.input), new StringNotEmptyValidator());
            TrackingNumberInput.Input.SetLineStyle(StringResource.eg_eh58563495GB, false, false, 0f);
            TrackingNumberInput.Input.ImportantForAccessibility = ImportantForAccessibility.Yes;
            TrackingNumberInput.Input.ContentDescription = AccessibilityResource.edit_tracking_number_edit_box + StringResource.eg_eh58563495GB;
            TrackingNumberInput.PropertyChanged += TrackItemTextChanged;
            TrackingNumberInput.Input.EditorAction += TrackItem_EditorAction;
            TrackingNumberInput.Input.FocusChange += Input_FocusChange;
            // The keyboard shows a Go key, while TrackItem_EditorAction reacts only to Done and
            // Next, so Go does not clear focus here.
            TrackingNumberInput.Input.ImeOptions = Android.Views.InputMethods.ImeAction.Go;

            FontHelper.SetEditTextCapitalLetter(TrackingNumberInput.Input);

            // Wraps the same til_email layout and input as TrackingNumberInput, so both see one
            // text; this wrapper is what the validator and the error helpers receive.
            materialTextInput = new MaterialTextInput(itemView.FindViewById<TextInputLayout>(Resource.Id.til_email), itemView.FindViewById<OutlineEditTextPrimary>(Resource.Id.input));
            inputValidator = new InputValidator();
            // One rule: an empty code fails with the please-enter-a-tracking-code message.
            inputValidator.AddInput(materialTextInput, new List<Validator<string>>
            {
                new StringNotEmptyValidator(StringResource.please_enter_a_tracking_code)
            });

            button_your_track_delivery = itemView.FindViewById<ButtonSingleClick>(Resource.Id.track_bt);
            button_your_track_delivery.Text = StringResource.track;
            button_your_track_delivery.ImportantForAccessibility = ImportantForAccessibility.Yes;
            button_your_track_delivery.ContentDescription = StringResource.track_an_item;

            // Joins three descriptions with single spaces: the instructions, then the edit-box
            // description with its example code appended, then the button's description.
            ll_header.ContentDescription =
                textview_track_an_item.ContentDescription + " " +
                TrackingNumberInput.Input.ContentDescription + " " +
                button_your_track_delivery.ContentDescription;
        }

        private void Input_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            // Entering the field clears any error shown earlier; leaving it does nothing.
            if (e.HasFocus)
            {
                ViewHelper.SetValidHideError(text_input_layout_email, materialTextInput);
            }
        }

        private void TrackItem_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            if (e.ActionId == Android.Views.InputMethods.ImeAction.Done || e.ActionId == Android.Views.InputMethods.ImeAction.Next)
            {
                ClearFocus();
            }
        }

        private void LinearRoot_Touch(object sender, View.TouchEventArgs e)
        {
            ClearFocus();
        }

        /// <summary>
        /// Any PropertyChanged raised by the wrapper clears the error look, whichever property name
        /// it carries.
        /// </summary>
        private void TrackItemTextChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is OutlineEditField)
            {
                ViewHelper.SetValidHideError(text_input_layout_email, materialTextInput);
            }
        }

        /// <summary>
        /// Shows the error state with a one-space message, so the field turns to its error look
        /// while the message stays blank.
        /// </summary>
        public void SetTextInputErrorMode()
        {
            ViewHelper.SetInvalidShowError(text_input_layout_email, materialTextInput, " ");
        }

        /// <summary>
        /// Calls the base first, then unhooks the touch, end-icon, property and editor-action
        /// handlers; the null check guards the public TrackingNumberInput field.
        /// </summary>
        public override void FreeMemoryLeaks()
        {
            base.FreeMemoryLeaks();

            endIconAction = null;
            ll_header.Touch -= LinearRoot_Touch;
            text_input_layout_email.SetEndIconOnClickListener(null);

            if (TrackingNumberInput != null)
            {
                TrackingNumberInput.PropertyChanged -= TrackItemTextChanged;
                TrackingNumberInput.Input.EditorAction -= TrackItem_EditorAction;
            }
        }

        /// <summary>
        /// Hides the keyboard for the activity, then clears focus from the header so the input no
        /// longer holds it.
        /// </summary>
        private void ClearFocus()
        {
            KeyboardHelper.DismissKeyboard(activity);
            ll_header.ClearFocus();
        }

        /// <summary>
        /// Runs the end-icon action if one is set; after FreeMemoryLeaks it is null and the tap is
        /// ignored.
        /// </summary>
        public void OnClick(View v)
        {
            endIconAction?.Invoke();
        }
    }
}
