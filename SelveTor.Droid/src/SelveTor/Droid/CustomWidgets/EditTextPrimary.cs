using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.Accessibility;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using Application = Android.App.Application;

namespace SelveTor.Droid.CustomWidgets
{
    /// <summary>
    /// Underlined text field of the app's forms. It has two uses: a line style with default and
    /// error colours, and a picker mode in which a tap opens a bottom dialog of values.
    /// </summary>
    public class EditTextPrimary : AppCompatEditText
    {
        private Application _application;
        private Context context;
        private Dialog dialogPicker;
        private ButtonNoBackground button_ok;
        private NumberPicker numberPicker;
        private Action<string> pickerAction;
        private string[] pickerArray;
        private TorvarelViewType _torvarelViewType;

        public bool IsPicker { get; protected set; }

        protected EditTextPrimary(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference,
            transfer)
        {
        }

        public EditTextPrimary(Context context) : base(context)
        {
            this.context = context;
            InitConfig();
        }

        public EditTextPrimary(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            this.context = context;
            InitConfig();
        }

        public EditTextPrimary(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
            defStyleAttr)
        {
            this.context = context;
            InitConfig();
        }

        private void InitConfig()
        {
            SetAllCaps(false);
            SetSingleLine();
            FontHelper.SetStyle(context, this);
            SetHintTextColor(ColorHelper.MidGreyHex9C9C9C);
            SetCursorVisible(true);
        }

        public void SetMaxLength(int maxLength)
        {
            // Appends to the filters already on the field, so earlier filters stay active.
            var inputFilters = GetFilters().ToList();
            inputFilters.Add(new InputFilterLengthFilter(maxLength));
            SetFilters(inputFilters.ToArray());
        }

        /// <summary>
        /// Dispatches on IsPicker, so SetPicker must run first for a field to get the picker
        /// colours.
        /// </summary>
        public void SetErrorMode()
        {
            if (IsPicker)
            {
                SetPickerErrorMode();
                return;
            }

            SetLineErrorMode();
        }

        public void SetDefaultMode()
        {
            if (IsPicker)
            {
                SetPickerDefaultMode();
                return;
            }

            SetLineDefaultMode();
        }

        /// <summary>
        /// Makes the field a non-editable picker: focus and cursor are off, and a red arrow sits at
        /// the right. The tap handler is added only when pickerArray is not null; a later
        /// UpdatePickerResource replaces the values the dialog shows.
        /// </summary>
        public void SetPicker(string hint, string[] pickerArray = null, Action<string> pickerAction = null,
            Application application = null, TorvarelViewType viewType = null)
        {
            _application = application;
            _torvarelViewType = viewType;
            IsPicker = true;
            this.pickerArray = pickerArray;
            this.pickerAction = pickerAction;
            Focusable = false;
            FocusableInTouchMode = false;
            SetCursorVisible(false);

            if (hint != null)
            {
                Hint = hint;
            }

            SetCompoundDrawablesWithIntrinsicBounds(null, null,
                context.GetDrawableTint(Resource.Drawable.ic_arrow_down, ColorHelper.RedHexD40918), null);
            SetBackgroundResource(Resource.Drawable.picker);

            if (pickerArray != null)
            {
                // SetPicker may run again for the same field; the handler is added once.
                Click -= PickerClick;
                Click += PickerClick;
            }
        }

        public void UpdatePickerResource(string[] pickerArray)
        {
            this.pickerArray = pickerArray;
        }

        private void PickerClick(object sender, EventArgs e)
        {
            SetPickerDefaultMode();
            ShowPickerDialog(Text);
        }

        private void ShowPickerDialog(string text)
        {
            // Inflating the dialog needs an Activity, and an empty list has nothing to pick.
            if (context is not Activity activity || pickerArray == null || pickerArray.Length == 0)
            {
                return;
            }

            dialogPicker = new Dialog(context, Resource.Style.PickerDialogTheme);
            dialogPicker.SetTitle(AccessibilityResource.picker_open);
            var dialogView = activity.LayoutInflater.Inflate(Resource.Layout.picker, null);
            dialogPicker.SetContentView(dialogView);

            numberPicker = dialogView.FindViewById<NumberPicker>(Resource.Id.number_picker);
            numberPicker.MinValue = 0;
            numberPicker.MaxValue = pickerArray.Length - 1;
            numberPicker.WrapSelectorWheel = false;
            numberPicker.SetDisplayedValues(pickerArray);

            // Pre-selects the current text; text that is not in the list leaves the first row.
            if (!string.IsNullOrWhiteSpace(text))
            {
                var index = Array.IndexOf(pickerArray, text);
                if (index >= 0)
                {
                    numberPicker.Value = index;
                }
            }

            button_ok = dialogView.FindViewById<ButtonNoBackground>(Resource.Id.button_ok);
            button_ok.SetTextColor(ResourcesHelper.GetColorStateList(context, Resource.Color.colorSecondaryLight));
            button_ok.Text = StringResource.ok;
            // The row showing when OK is tapped is the one picked.
            button_ok.Click += (sender, e) =>
            {
                var value = pickerArray[numberPicker.Value];
                Text = value;
                pickerAction?.Invoke(value);
                dialogPicker?.Dismiss();
            };

            dialogPicker.Window.SetGravity(GravityFlags.Bottom);
            dialogPicker.Window.SetLayout(WindowManagerLayoutParams.MatchParent, WindowManagerLayoutParams.WrapContent);
            dialogPicker.Show();
            DelayHelper.Delay(800, () => { TalkBackHelper.SendFocus(button_ok); });
        }

        private void SetPickerDefaultMode()
        {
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
            colorWithAlpha.A = 80;
            SetHintTextColor(colorWithAlpha);
            SetTextColor(ColorHelper.DarkRedHexD31820);
            SetBackgroundResource(Resource.Drawable.picker_error);
        }

        public void SetLineStyle(string hint = null, bool isPassword = false, bool isMultiLine = false,
            float textSize = 0f)
        {
            if (isPassword)
            {
                InputType = InputTypes.TextVariationPassword | InputTypes.ClassText;
                TransformationMethod = new PasswordTransformationMethod();
            }

            if (hint != null)
            {
                Hint = hint;
            }

            SetSingleLine(!isMultiLine);
            if (textSize != 0f)
            {
                SetTextSize(ComplexUnitType.Sp, textSize);
            }

            SetLineDefaultMode();
            // A tap or a focus change clears the error colours. SetLineStyle may run again for the
            // same field; the handlers are added once.
            FocusChange -= FocusChange_LineStyle;
            FocusChange += FocusChange_LineStyle;
            Click -= Click_LineStyle;
            Click += Click_LineStyle;
        }

        private void FocusChange_LineStyle(object sender, FocusChangeEventArgs e)
        {
            SetLineDefaultMode();
        }

        private void Click_LineStyle(object sender, EventArgs e)
        {
            SetLineDefaultMode();
        }

        /// <summary>
        /// Borderless variant: the underline is made transparent, so the field reads as plain
        /// text until it is tapped.
        /// </summary>
        public void SetClearLineStyle(string hint = null)
        {
            if (hint != null)
            {
                Hint = hint;
            }

            SetHintTextColor(ColorHelper.LightGreyHexDCDCDE);
            SetTextColor(ColorHelper.DarkGreyHex6C6C6C);
            BackgroundTintList = ColorStateList.ValueOf(ColorHelper.ClearHex00FFFFFF);
        }

        private void SetLineDefaultMode()
        {
            SetHintTextColor(ColorHelper.MidGreyHex9C9C9C);
            SetTextColor(ColorHelper.BlackHex2A2A2D);
            BackgroundTintList = ColorStateList.ValueOf(ColorHelper.DarkGreyHex6C6C6C);
        }

        private void SetLineErrorMode()
        {
            var colorWithAlpha = ColorHelper.MidGreyHex9C9C9C;
            colorWithAlpha.A = 80;
            SetHintTextColor(colorWithAlpha);
            SetTextColor(ColorHelper.DarkRedHexD31820);
            BackgroundTintList = ColorStateList.ValueOf(ColorHelper.DarkRedHexD31820);
        }
    }
}
