/*
 * Provides a text field that runs in either of two modes. In picker mode, set by SetPicker, the
 * field is not focusable, shows a down arrow, and opens a bottom dialog with a NumberPicker whose
 * OK button writes the chosen entry back and calls the picker callback. In line mode, set by
 * SetLineStyle, the field uses an underline tint and optional password masking, and a tap on a
 * right-hand drawable clears its text. SetErrorMode and SetDefaultMode choose picker or line
 * colours through IsPicker, so the mode must be set first. A registered back action runs when the
 * back key is released while the keyboard is up.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Google.Android.Material.TextField;
using Library.SelveTor.Portable;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.Accessibility;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using Application = Android.App.Application;
using Color = Android.Graphics.Color;
using FontStyle = Android.Graphics.FontStyle;

namespace SelveTor.Droid.CustomWidgets
{
    public class OutlineEditTextPrimary : TextInputEditText
    {
        /// <summary>
        /// Index of the right drawable in the left, top, right, bottom array that
        /// GetCompoundDrawables returns.
        /// </summary>
        private const int drawableRight = 2;
        private Application _application;
        private Context context;
        private Dialog dialogPicker;
        /// <summary>
        /// Set by SetLineStyle; password fields skip clear-on-tap and the end-icon hiding on focus
        /// loss.
        /// </summary>
        private bool isPassword;
        private Action backClickAction;
        private ButtonNoBackground button_ok;
        private NumberPicker numberPicker;
        private Action<string> pickerAction;
        private string[] pickerArray;
        private Library.SelveTor.Portable.Torvarel.TorvarelViewType _torvarelViewType;

        /// <summary>
        /// Only SetPicker sets this to true; it switches off clear-on-tap and selects the picker
        /// styling.
        /// </summary>
        public bool IsPicker { get; protected set; }

        protected OutlineEditTextPrimary(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference,
            transfer)
        {
        }

        public OutlineEditTextPrimary(Context context) : base(context)
        {
            this.context = context;
            InitConfig();
        }

        public OutlineEditTextPrimary(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            this.context = context;
            InitConfig();
        }

        public OutlineEditTextPrimary(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
            defStyleAttr)
        {
            this.context = context;
            InitConfig();
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            var currentTouchX = (int) e.RawX;
            var currentTouchY = (int) e.RawY;
            // The test runs on each touch event, and every event inside the band is consumed so
            // the base view never moves the cursor there; the text is cleared only on the Up
            // event.
            if (!isPassword
                && !IsPicker
                && GetCompoundDrawables()[drawableRight] != null
                && IsTouchUpInsideView(this, currentTouchX, currentTouchY)
            )
            {
                if (e.Action == MotionEventActions.Up)
                {
                    Text = string.Empty;
                }

                return true;
            }

            return base.OnTouchEvent(e);
        }

        public override bool OnKeyPreIme([GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            // The back action runs once per press, on key up; both the down and up events are
            // answered here instead of going to the base.
            if (keyCode == Keycode.Back && backClickAction != null)
            {
                if (e.Action == KeyEventActions.Up)
                {
                    backClickAction();
                }

                return false; //stop keyboard dismiss
            }

            return base.OnKeyPreIme(keyCode, e);
        }

        private void InitConfig()
        {
            SetAllCaps(false);
            // Fields start as single line; SetLineStyle can switch this to multi-line later.
            SetSingleLine();
            FontHelper.SetStyle(context, this);
            SetHintTextColor(ColorHelper.MidGreyHex9C9C9C);
            SetCursorVisible(true);
        }

        public void SetMaxLength(int maxLength)
        {
            // Appends to the existing filters rather than replacing them, so calling this twice
            // leaves two length filters and the shorter limit wins.
            var inputFilters = GetFilters().ToList();
            inputFilters.Add(new InputFilterLengthFilter(maxLength));
            SetFilters(inputFilters.ToArray());
        }

        private bool IsTouchUpInsideView(View view, int rx, int ry)
        {
            // The view's on-screen top-left corner is compared with RawX and RawY, which are also
            // screen coordinates.
            var location = new int[2];
            view.GetLocationOnScreen(location);
            var viewY = location[1];
            var viewRight = location[0] + view.Width;

            var height = view.Height;
            var tolerance = 10;

            // The hit band runs from one drawable width left of the on-screen right edge to that
            // edge, widened by 10px each way. For example, with a right edge at 1000 and a 48px
            // drawable, x must be between 942 and 1010.
            if (rx + tolerance < viewRight - GetCompoundDrawables()[drawableRight].Bounds.Width()
                || rx > viewRight + tolerance)
            {
                return false;
            }

            // The vertical band is likewise widened by 10px; with a top at 300 and a height of 56,
            // y must be between 290 and 366.
            if (ry + tolerance < viewY || ry > viewY + height + tolerance)
            {
                return false;
            }

            return true;
        }

        public void SetKeyboardBackClick(Action backClickAction)
        {
            this.backClickAction = backClickAction;
        }

        internal void SetErrorMode()
        {
            if (IsPicker)
            {
                SetPickerErrorMode();
                return;
            }

            SetLineErrorMode();
        }

        internal void SetDefaultMode()
        {
            if (IsPicker)
            {
                SetPickerDefaultMode();
                return;
            }

            SetLineDefaultMode();
        }

        public void FreeMemoryLeaks()
        {
            // Clears the stored references and detaches the PickerClick and Click_LineStyle
            // handlers added by SetPicker and SetLineStyle.
            _application = null;
            context = null;
            backClickAction = null;
            Click -= PickerClick;
            if (button_ok != null)
            {
                button_ok.Click -= ButtonOK_Click(null);
            }

            FocusChange -= FocusChange_Event(isPassword);
            Click -= Click_LineStyle;
        }

        public void SetPicker(string hint, string[] pickerArray, Action<string> pickerAction = null,
            int? defaultValIndex = null, Application application = null,
            Library.SelveTor.Portable.Torvarel.TorvarelViewType torvarelViewType = null)
        {
            _application = application;
            _torvarelViewType = torvarelViewType;
            // IsPicker is set before any styling, so later calls to SetErrorMode and
            // SetDefaultMode use picker colours.
            IsPicker = true;
            this.pickerArray = pickerArray;
            this.pickerAction = pickerAction;
            // With focus off, a tap raises Click and opens no keyboard.
            Focusable = false;
            FocusableInTouchMode = false;
            SetCursorVisible(false);

            if (hint != null)
            {
                Hint = hint;
            }

            // A default index clears the hint and shows that entry; for a three-item array, index
            // 2 shows the third item, and an index outside the array throws
            // IndexOutOfRangeException.
            if (defaultValIndex != null && pickerArray != null && pickerArray.Any())
            {
                Hint = string.Empty;
                Text = this.pickerArray[defaultValIndex.Value];
            }

            // The right padding is the smaller value; the other sides use the large value.
            SetPadding((int) this.context.GetDimension(Resource.Dimension.text_element_padding_large),
                (int) this.context.GetDimension(Resource.Dimension.text_element_padding_large),
                (int) this.context.GetDimension(Resource.Dimension.text_element_padding),
                (int) this.context.GetDimension(Resource.Dimension.text_element_padding_large));
            SetCompoundDrawablesWithIntrinsicBounds(null, null,
                this.context.GetDrawableTint(Resource.Drawable.ic_arrow_down, ColorHelper.RedHexD40918), null);
            SetBackgroundResource(Resource.Drawable.picker);

            // Without an array no click handler is attached, so the arrow shows but no dialog ever
            // opens; UpdatePickerResource does not attach one later.
            if (pickerArray != null)
                Click += PickerClick;
        }

        private void PickerClick(object sender, EventArgs e)
        {
            // Tapping clears any error colouring. It also sends a Torvarel view event when both an
            // application and a view type were passed to SetPicker.
            SetPickerDefaultMode();
            // Passes the current text so the dialog opens on the entry already chosen.
            ShowPickerDialog(Text);
        }

        public void UpdatePickerResource(string[] pickerArray)
        {
            // Changes only the items used by later dialogs; the text and the handlers stay as they
            // are.
            this.pickerArray = pickerArray;
        }

        private void ShowPickerDialog(string text)
        {
            // Inflation needs an Activity's LayoutInflater, so with any other context, or after
            // FreeMemoryLeaks has nulled it, the tap does nothing.
            if (context is Activity activity)
            {
                //create dlg
                dialogPicker = new Dialog(context, Resource.Style.PickerDialogTheme);
                dialogPicker.SetTitle(AccessibilityResource.picker_open);
                var dialogView = activity.LayoutInflater.Inflate(Resource.Layout.picker, null);
                dialogPicker.SetContentView(dialogView);

                //set buttons
                button_ok = dialogView.FindViewById<ButtonNoBackground>(Resource.Id.button_ok);
                button_ok.SetTextColor(ResourcesHelper.GetColorStateList(context, Resource.Color.colorSecondaryLight));
                button_ok.Text = StringResource.ok;
                // numberPicker.Value is read when OK is tapped, not when the handler is attached,
                // so the entry shown at that moment is used. Each tap builds a new dialog and
                // button.
                button_ok.Click += (sender, e) => ButtonOK_Click(pickerArray[numberPicker.Value])(sender, e);

                //set number picker values
                numberPicker = dialogView.FindViewById<NumberPicker>(Resource.Id.number_picker);
                numberPicker.MinValue = 0;
                // The picker values 0 to Length-1 index straight into pickerArray; three items
                // give 0 to 2.
                numberPicker.MaxValue = pickerArray.Length - 1;
                numberPicker.WrapSelectorWheel = false;
                numberPicker.SetDisplayedValues(pickerArray);

                //set text selected
                if (!string.IsNullOrWhiteSpace(text))
                {
                    // Uses an exact string match; with no match the picker stays on value 0, the
                    // first item.
                    var index = Array.IndexOf(pickerArray, text);
                    if (index >= 0)
                    {
                        numberPicker.Value = index;
                    }
                }

                //resize dlg to fit content, and slide up from bottom
                dialogPicker.Window.SetGravity(GravityFlags.Bottom);
                dialogPicker.Window.SetLayout(WindowManagerLayoutParams.MatchParent, WindowManagerLayoutParams.WrapContent);

                //show dlg
                dialogPicker.Show();
                // After 800 ms, when the dialog is showing, TalkBack focus is moved to the OK
                // button.
                DelayHelper.Delay(800, () =>
                {
                    TalkBackHelper.SendFocus(button_ok);
                });
            }
        }

        /// <summary>
        /// The returned handler captures value, then sets the text, calls pickerAction and
        /// dismisses the dialog, in that order.
        /// </summary>
        private EventHandler ButtonOK_Click(string value)
        {
            return (sender, e) =>
            {
                Text = value;
                pickerAction?.Invoke(value);
                dialogPicker?.Dismiss();
            };
        }

        private void SetPickerDefaultMode()
        {
            // Runs on every picker tap through PickerClick and on every SetDefaultMode in picker
            // mode, so each reset sends a TrackView.
            if (_application != null && _torvarelViewType != null)
            {
                TorvarelHelper.TrackView(_application, _torvarelViewType);
            }

            SetHintTextColor(ColorHelper.LightGreyHexDCDCDE);
            SetTextColor(ColorHelper.DarkGreyHex6C6C6C);
            SetBackgroundResource(Resource.Drawable.picker);
        }

        private void SetPickerErrorMode()
        {
            var colorWithAlpha = ColorHelper.DarkRedHexD31820;
            // Android.Graphics.Color is a struct, so only the local copy gets alpha 80 of 255,
            // roughly 31 % opacity, for the hint.
            colorWithAlpha.A = 80;
            SetHintTextColor(colorWithAlpha);
            SetTextColor(ColorHelper.DarkRedHexD31820);
            SetBackgroundResource(Resource.Drawable.picker_error);
        }

        public void SetLineStyle(string hint = null, bool isPassword = false, bool isMultiLine = false,
            float textSize = 0f)
        {
            this.isPassword = isPassword;

            if (isPassword)
            {
                // Together with the PasswordTransformationMethod set below, this masks the typed
                // characters.
                InputType = InputTypes.TextVariationPassword | InputTypes.ClassText;
            }

            if (hint != null)
            {
                Hint = hint;
            }

            SetSingleLine(!isMultiLine);
            if (!isMultiLine)
            {
                SetPadding((int) this.context.GetDimension(Resource.Dimension.text_element_padding_large),
                    (int) this.context.GetDimension(Resource.Dimension.text_element_padding),
                    (int) this.context.GetDimension(Resource.Dimension.text_element_padding),
                    (int) this.context.GetDimension(Resource.Dimension.text_element_padding));
            }

            // A size of 0 keeps the current text size; any other value is applied in sp.
            if (textSize != 0f)
            {
                SetTextSize(ComplexUnitType.Sp, textSize);
            }

            BackgroundTintList = ColorStateList.ValueOf(ColorHelper.DarkGreyHex6C6C6C);

            if (isPassword)
                TransformationMethod = new PasswordTransformationMethod();

            // Both handlers reset error styling, one whenever focus changes and one on each tap.
            FocusChange += FocusChange_Event(isPassword);
            Click += Click_LineStyle;
        }

        private void Click_LineStyle(object sender, EventArgs e)
        {
            SetLineDefaultMode();
        }

        private EventHandler<FocusChangeEventArgs> FocusChange_Event(bool isPassword)
        {
            return (sender, e) =>
            {
                SetLineDefaultMode();
                if (!isPassword)
                {
                    // Looks for the TextInputLayout two levels up. If it is not there, the cast
                    // yields null and nothing is hidden; otherwise, on focus loss with an end icon
                    // mode other than -1, the icon is hidden.
                    var endIconContainer = Parent.Parent as TextInputLayout;
                    if (endIconContainer != null && !HasFocus
                                                 && endIconContainer.EndIconMode != -1)
                    {
                        endIconContainer.EndIconVisible = false;
                    }
                }
            };
        }


        public void SetClearLineStyle(string hint = null)
        {
            if (hint != null)
            {
                Hint = hint;
            }

            SetHintTextColor(ColorHelper.LightGreyHexDCDCDE);
            this.SetTextColor(ColorHelper.DarkGreyHex6C6C6C);

            SetPadding((int) this.context.GetDimension(Resource.Dimension.text_element_padding_large),
                (int) this.context.GetDimension(Resource.Dimension.text_element_padding),
                (int) this.context.GetDimension(Resource.Dimension.text_element_padding),
                (int) this.context.GetDimension(Resource.Dimension.text_element_padding));
            // A transparent tint hides the underline while the padding matches line mode.
            BackgroundTintList = ColorStateList.ValueOf(ColorHelper.ClearHex00FFFFFF);
        }

        private void SetLineDefaultMode()
        {
            SetHintTextColor(ColorHelper.MidGreyHex9C9C9C);
            this.SetTextColor(ColorHelper.BlackHex2A2A2D);
            BackgroundTintList = ColorStateList.ValueOf(ColorHelper.DarkGreyHex6C6C6C);
        }

        private void SetLineErrorMode()
        {
            var colorWithAlpha = ColorHelper.MidGreyHex9C9C9C;
            // In line error mode the hint stays grey at alpha 80, while the text and the underline
            // turn dark red.
            colorWithAlpha.A = 80;
            SetHintTextColor(colorWithAlpha);
            this.SetTextColor(ColorHelper.DarkRedHexD31820);
            BackgroundTintList = ColorStateList.ValueOf(ColorHelper.DarkRedHexD31820);
        }
    }
}
