/*
 * Shows a dialog pinned to the bottom of the screen with a wheel of fixed strings, and reports the
 * chosen string to a listener. Both constructors store their inputs and then build and show the
 * dialog straight away, so the values must be ready before construction. PopulatePicker turns the
 * strings into picker positions, and the OK handler turns the picker's position back into a
 * string. The handler passes that string with the resource id, so one listener can tell several
 * pickers apart.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using SelveTor.Droid.Interface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelveTor.Droid.Dialogs
{
    public class PickerStringDialog
    {
        readonly IPickerSelect iPickerSelect;
        readonly int pickerResourceId;
        readonly string[] valuesArray;
        readonly bool SetFirstItemListAsDefault;
        /// <summary>
        /// Assigned in ConstructDialog; the OK handler dismisses it.
        /// </summary>
        Dialog dialog = null;

        NumberPicker numberPicker;
        readonly string pickerText;
        public PickerStringDialog(Activity activity, IPickerSelect iPickerSelect, int pickerResourceId, string[] valuesArray, string pickerText, bool SetFirstItemListAsDefault = false)
        {
            this.pickerResourceId = pickerResourceId;
            this.iPickerSelect = iPickerSelect;
            this.valuesArray = valuesArray;
            this.pickerText = pickerText;
            this.SetFirstItemListAsDefault = SetFirstItemListAsDefault;
            ConstructDialog(activity);
        }

        public PickerStringDialog(Activity activity, IPickerSelect iPickerSelect, int pickerResourceId, List<string> valuesList, string pickerText, bool SetFirstItemListAsDefault = false)
        {
            this.pickerResourceId = pickerResourceId;
            this.iPickerSelect = iPickerSelect;
            // The list is copied to an array, so both constructors feed the same index-based
            // lookup.
            this.valuesArray = valuesList.ToArray();
            this.pickerText = pickerText;
            this.SetFirstItemListAsDefault = SetFirstItemListAsDefault;
            ConstructDialog(activity);
        }

        private void ConstructDialog(Activity activity)
        {
            dialog = new Dialog(activity);

            View dialogView = activity.LayoutInflater.Inflate(Resource.Layout.picker_popup, null);
            dialog.SetContentView(dialogView);

            PopulatePicker(dialogView);
            SetButtons(activity, dialogView);

            dialog.Window.SetGravity(GravityFlags.Bottom);
            // Full width with content height, so together with bottom gravity the dialog sits as a
            // strip along the screen's bottom edge.
            dialog.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            dialog.Show();
        }

        private void PopulatePicker(View dialogView)
        {
            numberPicker = dialogView.FindViewById<NumberPicker>(Resource.Id.pickerYear);
            numberPicker.MinValue = 0;
            // Positions run from 0 to Length-1, so three values give positions 0, 1 and 2, each
            // labelled with its string.
            numberPicker.MaxValue = valuesArray.Length - 1;
            numberPicker.WrapSelectorWheel = false;
            numberPicker.SetDisplayedValues(valuesArray);
            // A blank pickerText leaves the picker at its starting position. Otherwise the wheel
            // starts on the matching string: "B" in {"A","B","C"} selects position 1.
            if (!string.IsNullOrWhiteSpace(pickerText))
            {
                numberPicker.Value = Array.IndexOf(valuesArray, pickerText);
            }
        }

        private void SetButtons(Activity activity, View dialogView)
        {
            ButtonSingleClick okButton = dialogView.FindViewById<ButtonSingleClick>(Resource.Id.buttonOk);
            okButton.Text = StringResource.ok;
            okButton.Typeface = FontHelper.GetFontTypeFace(activity, FontFaceType.Regular);
            okButton.Click += (sender, e) =>
            {
                // The listener is optional, and the dialog is dismissed whether or not one is set.
                iPickerSelect?.ValueSelected(pickerResourceId, valuesArray[numberPicker.Value]);
                dialog.Dismiss();
            };
        }
    }   
}
