/*
 * Wraps a Material TextInputLayout and its TextInputEditText so that screens can read the typed
 * text through Value and react to PropertyChanged and InputFinished from MaterialTextInputBase.
 * The constructor subscribes to the focus, editor-action and text-change events. Each of these
 * handlers copies the edit text into Value, and the Done action also raises InputFinished. Error
 * text, the end icon, visibility, input filters and keyboard type are set through methods that act
 * on either the layout or the edit text. Dispose detaches the three handlers that the constructor
 * attached.
 */
using Android.Graphics;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Application = Android.App.Application;
using EventHandler = System.EventHandler;
using Google.Android.Material.TextField;
using SelveTor.Droid.HelperUI;
using System;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared.Helper;
using System.Collections.Generic;
using EditorActionEventArgs = Android.Widget.TextView.EditorActionEventArgs;
using Android.Text.Method;

namespace SelveTor.Droid.General
{
    public class MaterialTextInput : MaterialTextInputBase
    {
        private TextInputLayout ParentInputLayout { get; }

        public TextInputEditText Input { get; }

        /// <summary>
        /// Holds the filters added so far. Each filter method appends to this list and reapplies
        /// the whole array, so filters added earlier stay in effect.
        /// </summary>
        private List<IInputFilter> inputFilters= new List<IInputFilter>();

        /// <summary>
        /// Kept so that Dispose can remove the same delegate instance. A second call to
        /// Input_FocusChange(action) builds a new lambda that would not match, and the handler
        /// would stay attached.
        /// </summary>
        private EventHandler<Android.Views.View.FocusChangeEventArgs> focusChangeHandler;

        public MaterialTextInput(TextInputLayout parentLayout, TextInputEditText input, Action onHasFocusAction = null)
        {
            ParentInputLayout = parentLayout;
            Input = input;
            // Seeds Value from the existing text so that the first TextChanged comparison starts
            // from what is already shown.
            Value = Input.Text;
            focusChangeHandler = Input_FocusChange(onHasFocusAction);
            Input.FocusChange += focusChangeHandler;
            Input.EditorAction += Input_EditorAction;
            Input.TextChanged += Input_TextChanged;
            Input.ImportantForAccessibility = ImportantForAccessibility.Yes;
            FontHelper.SetStyle(Application.Context, Input, fontSize: FontSizeType.Normal, color: ColorHelper.BlackHex2A2A2D);
            // Turns on the layout's error display before SetInvalid is ever called.
            ParentInputLayout.ErrorEnabled = true;
        }

        public void SetCursorColor(Color color)
        {
            Input?.TextCursorDrawable?.SetColorFilter(color, PorterDuff.Mode.Multiply);
        }

        /// <summary>
        /// Builds a handler that closes over the optional focus action, because the event's handler
        /// signature has no parameter for it.
        /// </summary>
        private EventHandler<Android.Views.View.FocusChangeEventArgs> Input_FocusChange(System.Action onHasFocusAction)
        {
            return (s, e) => Input_FocusChange(s, e, onHasFocusAction);
        }

        public void Dispose()
        {
            Input.FocusChange -= focusChangeHandler;
            Input.EditorAction -= Input_EditorAction;
            Input.TextChanged -= Input_TextChanged;
        }

        private void Input_EditorAction(object sender, EditorActionEventArgs e)
        {
            // Leaving Handled false does not consume the action, so the edit text still runs its
            // default handling for the key, including Done.
            e.Handled = false;
            if (e.ActionId == ImeAction.Done)
            {
                Value = Input.Text;
                OnInputFinished();
            }
        }

        private void Input_FocusChange(object sender, View.FocusChangeEventArgs e, Action onHasFocusAction = null)
        {
            if (e.HasFocus)
            {
                // Gaining focus sets the box outline to the dark grey colour and then runs the
                // caller's optional focus action.
                ParentInputLayout.BoxStrokeColor = (int)ColorHelper.DarkGreyHex6C6C6C;
                onHasFocusAction?.Invoke();
            }
            else
            {
                Value = Input.Text;
            }
        }

        private void Input_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            // An unchanged text is skipped, so Value and its PropertyChanged only fire from here
            // on a real edit.
            if (Value.Equals(Input.Text)) return;

            Value = Input.Text;
        }

        public void SetInvalid(string error)
        {
            this.SetError(error);
        }

        public void SetValid()
        {
            this.ResetError();
        }

        private void SetError(string error)
        {
            if (ParentInputLayout != null)
            {
                // A null error becomes a single space, because TextInputLayout clears its error on
                // null. The field therefore still shows its error state, with no visible message.
                ParentInputLayout.Error = error ?? " ";
            }
        }

        private void ResetError()
        {
            if (ParentInputLayout != null)
            {
                ParentInputLayout.Error = null;
            }
        }

        public void HideErrorDrawable()
        {
            if (ParentInputLayout == null) return;

            ParentInputLayout.ErrorIconDrawable = null;
        }

        public void HideEndIconDrawable()
        {
            if (ParentInputLayout == null) return;

            // Setting the mode to none removes the end icon entirely.
            ParentInputLayout.EndIconMode = TextInputLayout.EndIconNone;
        }

        public void SetEndIconDrawable(int id)
        {
            // Returns early once the mode is already the password toggle. Only the first call sets
            // a drawable, and later ids are ignored.
            if (ParentInputLayout == null || ParentInputLayout.EndIconMode == TextInputLayout.EndIconPasswordToggle)
                return;

            ParentInputLayout.SetEndIconDrawable(id);
            ParentInputLayout.EndIconMode = TextInputLayout.EndIconPasswordToggle;
        }

        public void SetVisibility(ViewVisibility visibility)
        {
            if (ParentInputLayout == null) return;

            switch (visibility)
            {
                case ViewVisibility.Visible:
                    ParentInputLayout.Visibility = ViewStates.Visible;
                    break;
                case ViewVisibility.Invisible:
                    ParentInputLayout.Visibility = ViewStates.Invisible;
                    break;
                case ViewVisibility.Gone:
                    ParentInputLayout.Visibility = ViewStates.Gone;
                    break;
                // Any value outside the three known cases falls back to Visible.
                default:
                    ParentInputLayout.Visibility = ViewStates.Visible;
                    break;
            }
        }

        public void SetMaxLength(int maxLength)
        {
            // For example, SetMaxLength(10) followed by SetMaxLength(5) leaves both length filters
            // in the array passed to SetFilters.
            inputFilters.Add(new InputFilterLengthFilter(maxLength));

            Input.SetFilters(inputFilters.ToArray());
        }

        public void SetInputAllCaps()
        {
            inputFilters.Add(new InputFilterAllCaps());
            Input.SetFilters(inputFilters.ToArray());            
        }

        public void SetKeyboardFirstCap()
        {
            // Each SetKeyboard method replaces InputType as a whole, so the last one called wins
            // and their flags never combine.
            Input.InputType = Android.Text.InputTypes.TextFlagCapSentences | Android.Text.InputTypes.ClassText;
        }

        public void SetKeyboardAllCaps()
        {
            Input.InputType = Android.Text.InputTypes.TextFlagCapCharacters | Android.Text.InputTypes.ClassText;
        }

        public void SetKeyboardAphaNumeric()
        {
            Input.InputType = Android.Text.InputTypes.TextVariationVisiblePassword | Android.Text.InputTypes.ClassText;
        }
    }
}
