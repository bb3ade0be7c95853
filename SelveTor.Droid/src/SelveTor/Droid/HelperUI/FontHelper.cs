/*
 * Styling helpers for Android text widgets. Each SetStyle overload turns a FontSizeType into a
 * pixel size through GetFontSize, then passes the widget, text, face and colours to
 * FontSharedHelper. Buttons get the context itself; all other widgets get the context's assets.
 * Other members append input filters to an edit field's existing filters or put a bundled bold
 * font asset on a single widget.
 */
namespace SelveTor.Droid.HelperUI
{
    using System.Collections.Generic;
    using System.Linq;
    using Android.App;
    using Android.Content;
    using Android.Graphics;
    using Android.Text;
    using Android.Util;
    using Android.Widget;
    using Library.SelveTor.Portable.Enums;
    using SelveTor.Droid.CustomWidgets;
    using SelveTor.Droid.General.Filters;
    using SelveTor.Droid.HelperGeneral;
    using Library.SelveTor.Shared.Helper;

    internal class FontHelper
    {
        /// <summary>
        /// Asset path, relative to the app's assets folder, of the font that SetFontChevinBold
        /// loads.
        /// </summary>
        private const string ChevinBold = "fonts/chevin_std_bold.otf";

        public static Typeface GetFontTypeFace(Context context, FontFaceType typeface)
        {
            return FontSharedHelper.GetFontTypeFace(context.Assets, typeface);
        }

        /// <summary>
        /// The full text-view form, with explicit colour, optional background and underline;
        /// underlinedText goes to FontSharedHelper unchanged.
        /// </summary>
        public static void SetStyle(Context context, TextView textview, string text, FontSizeType fontSize, FontFaceType fontFaceType, Color textColor, Color? backgroundColor = null, bool isUnderline = false, string underlinedText = "")
        {
            FontSharedHelper.SetWidgetStyle(context.Assets, textview, text, GetFontSize(context, fontSize), fontFaceType, textColor, backgroundColor, isUnderline, underlinedText);
        }

        /// <summary>
        /// Sets the text in the given size and face (18 and regular when left out), keeping the
        /// view's text colour.
        /// </summary>
        public static void SetStyle(Context context, TextView textview, string text, FontSizeType fontSize = FontSizeType.Font18, FontFaceType fontFaceType = FontFaceType.Regular)
        {
            // A call with only a context, a view and a string lands here, because the string
            // cannot bind to the FontSizeType of the text-keeping overload below. The colour is
            // read once at call time.
            FontSharedHelper.SetWidgetStyle(context.Assets, textview, text, GetFontSize(context, fontSize), fontFaceType, new Color(textview.CurrentTextColor));
        }

        /// <summary>
        /// Restyles a text view and keeps its text. Without a colour the current text colour stays.
        /// </summary>
        public static void SetStyle(Context context, TextView textview, FontSizeType size = FontSizeType.MediumHigh, FontFaceType typeface = FontFaceType.Regular, Color? normal = null)
        {
            // The view's own text is passed back in, so only size, face and colour change.
            FontSharedHelper.SetWidgetStyle(context.Assets, textview, textview.Text, GetFontSize(context, size), typeface, normal ?? new Color(textview.CurrentTextColor));
        }

        /// <summary>
        /// The default style of an edit field: regular face, keeping its text. Without a colour the
        /// current text colour stays.
        /// </summary>
        public static void SetStyle(Context context, EditText edittext, FontSizeType fontSize = FontSizeType.Normal, Color? color = null)
        {
            FontSharedHelper.SetWidgetStyle(context.Assets, edittext, edittext.Text, GetFontSize(context, fontSize), FontFaceType.Regular, color ?? new Color(edittext.CurrentTextColor));
        }

        public static void SetStyle(Context context, EditText edittext, string text, FontSizeType fontSize, FontFaceType typeface, Color textColor, Color? backgroundColor = null, bool isUnderlined = false)
        {
            // An empty underlined text is passed, so edit fields and check boxes cannot name which
            // part to underline.
            FontSharedHelper.SetWidgetStyle(context.Assets, edittext, text, GetFontSize(context, fontSize), typeface, textColor, backgroundColor, isUnderlined, "");
        }

        public static void SetStyle(Context context, CheckBox checkbox, string text, FontSizeType fontSize, FontFaceType typeface, Color textColor, Color? backgroundColor = null, bool isUnderlined = false)
        {
            FontSharedHelper.SetWidgetStyle(context.Assets, checkbox, text, GetFontSize(context, fontSize), typeface, textColor, backgroundColor, isUnderlined, "");
        }

        public static void SetStyle(Context context, TextviewPrimary textview, string text, FontSizeType fontSize, FontFaceType typeface, Color textColor, string txtBold1, string txtBold2)
        {
            // txtBold1 and txtBold2 go to FontSharedHelper as they stand, which decides how they
            // are marked within the text.
            FontSharedHelper.SetWidgetStyle(context.Assets, textview, text, GetFontSize(context, fontSize), typeface, textColor, txtBold1, txtBold2);
        }

        public static void SetStyleBoldArray(Context context, TextviewPrimary textview, string text, FontSizeType fontSize, FontFaceType typeface, Color textColor, string[] boldArray)
        {
            // Same as the two-part bold overload, but with any number of strings in boldArray.
            FontSharedHelper.SetWidgetStyleBoldArray(context.Assets, textview, text, GetFontSize(context, fontSize), typeface, textColor, boldArray);
        }

        public static void SetStyle(Context context, Button button, string text)
        {
            // Button overloads pass the context rather than its assets, and use size 18 unless a
            // size is given.
            FontSharedHelper.SetWidgetStyle(context, button, text, GetFontSize(context, FontSizeType.Font18));
        }

        public static void SetStyle(Context context, Button button, string text, Color textColor)
        {
            FontSharedHelper.SetWidgetStyle(context, button, text, GetFontSize(context, FontSizeType.Font18), textColor);
        }

        public static void SetStyle(Context context, Button button, string text, int textSelectorId, bool isTextBold)
        {
            // No text colour is passed here; the selector resource and the bold flag are passed
            // instead.
            FontSharedHelper.SetWidgetStyle(context, button, text, GetFontSize(context, FontSizeType.Font18), null, textSelectorId, isTextBold);
        }

        public static void SetStyle(Context context, Button button, string text, FontSizeType fontSize)
        {
            FontSharedHelper.SetWidgetStyle(context, button, text, GetFontSize(context, fontSize));
        }

        public static void SetEditTextCapitalLetter(EditText editText)
        {
            // Appends to the filters already set, so length limits and other filters stay. Calling
            // this twice adds the filter twice.
            List<IInputFilter> list = editText.GetFilters().ToList();
            list.Add(new InputFilterAllCaps());
            editText.SetFilters(list.ToArray());

            // This only changes the keyboard request to capitals and leaves the view's
            // transformation method alone. The filter added above is what acts on the entered
            // text.
            editText.SetRawInputType(InputTypes.ClassText | InputTypes.TextFlagCapCharacters);
        }

        public static void SetEditTextAlphanumeric(EditText editText)
        {
            // Also appended to the existing filters; each repeat call adds one more copy.
            List<IInputFilter> list = editText.GetFilters().ToList();
            list.Add(new InputFilterAlphanumeric());
            editText.SetFilters(list.ToArray());
        }

        public static void SetEmailEditText(EditText editText)
        {
            // Only the space filter is added. No email input type or format check is set here.
            AddRemoveWhiteSpacesFilter(editText);
        }

        public static void AddRemoveWhiteSpacesFilter(EditText editText)
        {
            // Appended like the filters above; the filter receives a single space character.
            List<IInputFilter> list = editText.GetFilters().ToList();
            list.Add(new InputFilterChars(" "));
            editText.SetFilters(list.ToArray());
        }

        public static float GetFontSize(Context context, int resourceDimension)
        {
            // GetDimension returns pixels, so dividing by density gives a density-independent
            // number. ApplyDimension then treats that number as sp and converts it back with the
            // scaled density. For density 2 and a 36 px dimension, 36/2 = 18, taken as 18 sp.
            return (TypedValue.ApplyDimension(ComplexUnitType.Sp, context.Resources.GetDimension(resourceDimension) / context.Resources.DisplayMetrics.Density, context.Resources.DisplayMetrics));
        }

        public static float GetFontSize(Context context, FontSizeType fontSize)
        {
            // Starts on the size-10 resource. Every case that only breaks, which is Font15 and
            // each percent-named size except Font12_75percent and Font20_125percent, stays at
            // fontsize_10_, as does any value without a case.
            int resource = Resource.Dimension.fontsize_10_;

            switch (fontSize)
            {
                case FontSizeType.Font10:
                    resource = Resource.Dimension.fontsize_10_;
                    break;

                case FontSizeType.Font11_37_5percent:
                    break;
                case FontSizeType.Font12_75percent:
                    resource = Resource.Dimension.fontsize_12_;
                    break;
                case FontSizeType.Font13_87_5percent:
                    break;
                case FontSizeType.Font14:
                    resource = Resource.Dimension.fontsize_14_;
                    break;
                case FontSizeType.Font15:
                    break;
                case FontSizeType.Font16:
                    resource = Resource.Dimension.fontsize_16_;
                    break;
                case FontSizeType.Font17:
                    resource = Resource.Dimension.fontsize_17_;
                    break;
                case FontSizeType.Font18:
                    resource = Resource.Dimension.fontsize_18_;
                    break;
                case FontSizeType.Font19_112_5percent:
                    break;
                case FontSizeType.Font20_125percent:
                    resource = Resource.Dimension.fontsize_20_;
                    break;
                case FontSizeType.Font21_131_25percent:
                    break;
                case FontSizeType.Font22:
                    resource = Resource.Dimension.fontsize_22_;
                    break;
                case FontSizeType.Font23_143_75percent:
                    break;
                case FontSizeType.Font24:
                    resource = Resource.Dimension.fontsize_24_;
                    break;
                case FontSizeType.Font25_156_25percent:
                    break;
                case FontSizeType.Font26:
                    resource = Resource.Dimension.fontsize_26_;
                    break;
                case FontSizeType.Font27_168_75percent:
                    break;
                case FontSizeType.Font28:
                    resource = Resource.Dimension.fontsize_28_;
                    break;
                case FontSizeType.Font29_181_25percent:
                    break;
                case FontSizeType.Font30:
                    resource = Resource.Dimension.fontsize_30_;
                    break;
                case FontSizeType.Font31_193_75percent:
                    break;
                case FontSizeType.Font32:
                    resource = Resource.Dimension.fontsize_32_;
                    break;
                case FontSizeType.Font33_206_25percent:
                    break;
                case FontSizeType.Font34:
                    resource = Resource.Dimension.fontsize_34_;
                    break;
                case FontSizeType.Font35_218_75percent:
                    break;
                case FontSizeType.Font36:
                    resource = Resource.Dimension.fontsize_36_;
                    break;
                case FontSizeType.Font37_231_25percent:
                    break;
                case FontSizeType.Font38:
                    resource = Resource.Dimension.fontsize_38_;
                    break;
                case FontSizeType.Font54:
                    resource = Resource.Dimension.fontsize_54_;
                    break;
            }

            // Converts through ResourcesHelper.GetDimension, not through the int overload above,
            // so this path does no sp conversion of its own.
            return (ResourcesHelper.GetDimension(context, resource));
        }

        public static void SetFontChevinBold(TextView textView = null, Button button = null, EditText editText = null,
            CheckBox checkBox = null, RadioButton radioButton = null)
        {
            // Only the first non-null argument is styled, in the order text view, button, edit
            // field, check box, radio button. All five derive from TextView, so any of them can go
            // in textView. The font is loaded from the application context's assets, not a
            // caller's context.
            if (textView != null)
                textView.Typeface = Typeface.CreateFromAsset(Application.Context.Assets, ChevinBold);
            else if (button != null)
                button.Typeface = Typeface.CreateFromAsset(Application.Context.Assets, ChevinBold);
            else if (editText != null)
                editText.Typeface = Typeface.CreateFromAsset(Application.Context.Assets, ChevinBold);
            else if (checkBox != null)
                checkBox.Typeface = Typeface.CreateFromAsset(Application.Context.Assets, ChevinBold);
            else if (radioButton != null)
                radioButton.Typeface = Typeface.CreateFromAsset(Application.Context.Assets, ChevinBold);
        }
    }
}
