/*
 * Binds an EditTextPrimary to a value and a validity flag for form code. The field's text is
 * copied into Value and checked against validators on three triggers: each text change, the IME
 * Done action, and focus loss. IsValid and Value raise PropertyChanged through SetField, and Done
 * also raises InputFinished. ValidationError holds the message of the first validator that fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Android.Text;
using Android.Views.InputMethods;
using Android.Widget;
using SelveTor.Droid.Accessibility;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.General.Validators;


namespace SelveTor.Droid.General
{
    public class EditField : INotifyPropertyChanged
    {
        public event EventHandler InputFinished;
        private bool _isValid;
        private string _value;

        private readonly List<Validator<string>> _validators = new List<Validator<string>>();

        /// <summary>
        /// The single validator is added to the field's own list.
        /// </summary>
        public EditField(EditTextPrimary input, Validator<string> validator)
        {
            Input = input;
            // Value is seeded before the handlers are attached, so the initial text is not
            // validated.
            Value = input.Text;

            _validators.Add(validator);

            Input.FocusChange += Input_FocusChange;
            Input.EditorAction += Input_EditorAction;
            Input.TextChanged += Input_TextChanged;
            Input.ImportantForAccessibility = Android.Views.ImportantForAccessibility.Yes;
        }

        public EditField(EditTextPrimary input, List<Validator<string>> validators)
        {
            Input = input;
            Value = input.Text;

            // The caller's list is stored by reference, so later changes to it change what is
            // validated.
            _validators = validators;

            Input.FocusChange += Input_FocusChange;
            Input.EditorAction += Input_EditorAction;
            Input.TextChanged += Input_TextChanged;
            Input.ImportantForAccessibility = Android.Views.ImportantForAccessibility.Yes;
        }

        public EditTextPrimary Input { get; }

        public string ValidationError { get; private set; }

        public bool IsValid
        {
            get { return _isValid; }
            set { SetField(ref _isValid, value); }
        }

        public string Value
        {
            get { return _value; }
            set { SetField(ref _value, value); }
        }

        /// <summary>
        /// Validation runs before Value is updated. Listeners therefore see the IsValid
        /// notification first, then the Value notification.
        /// </summary>
        private void Input_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (Value.Equals(Input.Text))
            {
                return;
            }

            ValidateInput();
            Value = Input.Text;
        }

        private void Input_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            // Handled stays false so the default IME handling still runs after validation.
            e.Handled = false;
            if (e.ActionId == ImeAction.Done)
            {
                ValidateInput();
                Value = Input.Text;
                OnInputFinished();
            }
        }

        private void Input_FocusChange(object sender, Android.Views.View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                return;
            }

            ValidateInput();
            Value = Input.Text;
        }

        /// <summary>
        /// Example: with validators [required, email] and input "abc", All fails on email, and
        /// ValidationError becomes the email validator's message. ValidationError is written only
        /// on failure.
        /// </summary>
        private void ValidateInput()
        {
            IsValid = _validators.All(x => x.IsValid(Input.Text));
            if (!IsValid)
            {
                ValidationError = _validators.Where(x => !x.IsValid(Input.Text)).FirstOrDefault()?.ValidationMessage;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// The CallerMemberName resolves to the calling handler's name, and that name is sent
        /// inside a PropertyChangedEventArgs.
        /// </summary>
        protected void OnInputFinished([CallerMemberName] string name = null)
        {
            InputFinished?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// The value is stored and PropertyChanged is raised even when the new value equals the old
        /// one.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        internal void SetAccRequired()
        {
           this.Input.SetAccessibilityDelegate(new RequiredEditTextAccDelegate());
        }
    }
}
