/*
 * Wraps an OutlineEditTextPrimary so that its text is mirrored into Value and checked against a
 * list of string validators. Text changes, loss of focus and the Done action each run
 * ValidateInput before updating Value. As a result, IsValid and ValidationError are already
 * current when PropertyChanged for Value fires, and Done also raises InputFinished.
 * FreeMemoryLeaks detaches the handlers and the widget's own resources once the field is no longer
 * used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using SelveTor.Droid.Accessibility;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.General.Validators;

namespace SelveTor.Droid.General
{
    public class OutlineEditField : MaterialTextInputBase
    {
        public OutlineEditTextPrimary Input { get; }

        private readonly List<Validator<string>> _validators = new List<Validator<string>>();

        public OutlineEditField(OutlineEditTextPrimary input, Validator<string> validator)
        {
            Input = input;
            Value = input.Text;
            _validators.Add(validator);

            Input.FocusChange += Input_FocusChange;
            Input.EditorAction += Input_EditorAction;
            Input.TextChanged += Input_TextChanged;
            Input.ImportantForAccessibility = ImportantForAccessibility.Yes;
        }

        public OutlineEditField(OutlineEditTextPrimary input, List<Validator<string>> validators)
        {
            Input = input;
            Value = input.Text;
            // The caller's list is kept as passed, not copied, so later changes to that list
            // change which validators run.
            _validators = validators;

            Input.FocusChange += Input_FocusChange;
            Input.EditorAction += Input_EditorAction;
            Input.TextChanged += Input_TextChanged;
            Input.ImportantForAccessibility = ImportantForAccessibility.Yes;
        }
        public void SetCursorColor(Android.Graphics.Color color)
        {
            Input?.TextCursorDrawable?.SetColorFilter(color, PorterDuff.Mode.Multiply);
        }

        private void Input_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            // Validators are only called on a real edit, not when the text still matches Value.
            if (Value.Equals(Input.Text)) return;

            ValidateInput();
            Value = Input.Text;
        }

        private void Input_EditorAction(object sender, Android.Widget.TextView.EditorActionEventArgs e)
        {
            // Handled stays false so the editor's default handling of the action still runs.
            e.Handled = false;

            if (e.ActionId == ImeAction.Done)
            {
                ValidateInput();
                Value = Input.Text;
                OnInputFinished();
            }
        }

        private void Input_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (!e.HasFocus)
            {
                ValidateInput();
                Value = Input.Text;
            }
        }

        private void ValidateInput()
        {
            // An empty validator list makes All return true, so the field then counts as valid.
            IsValid = _validators.All(x => x.IsValid(Input.Text));

            if (!IsValid)
            {
                // Takes the message of the first failing validator in list order. ValidationError
                // is only written here, so while the input is valid it keeps the last message set.
                ValidationError = _validators.Where(x => !x.IsValid(Input.Text)).FirstOrDefault()?.ValidationMessage;
            }
        }

        internal void SetAccRequired()
        {
            Input.SetAccessibilityDelegate(
                           new RequiredEditTextAccDelegate());
        }

        public void FreeMemoryLeaks()
        {
            if (Input == null) return;

            Input.FocusChange -= Input_FocusChange;
            Input.EditorAction -= Input_EditorAction;
            Input.TextChanged -= Input_TextChanged;
            // After the three handlers are detached, the widget's own cleanup runs as well.
            Input.FreeMemoryLeaks();
        }
    }
}
