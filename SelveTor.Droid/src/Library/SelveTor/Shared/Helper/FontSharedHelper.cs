/*
 * Styles Android text widgets with helper methods that are all static. Each public method first
 * runs the text through Utilities.ReplaceUnicodeTrademarks. It then sets the text, a font size in
 * pixels, a sans-serif typeface from GetFontTypeFace and a text colour. The methods that take a
 * plain View throw MissingFieldException for any view that is not a TextView, EditText or
 * CheckBox. The formatted variants build a SpannableString that bolds or underlines either the
 * whole text or the first occurrence of given substrings, and assign it through TextFormatted.
 * Those substrings are searched in the text after the replacement, so callers must pass them as
 * they appear in that output.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Java.Lang;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Utils;
using SelveTor.Droid.HelperGeneral;

namespace Library.SelveTor.Shared.Helper
{
	/// <summary>
	/// Font helper.
	/// </summary>
	public static class FontSharedHelper
	{
		/// <summary>
		/// Every result is from the system sans-serif family, and the asset manager is never read.
		/// Regular and Bold map to their matching styles and Italic maps to italic. Any other enum
		/// value falls back to normal.
		/// </summary>
		public static Typeface GetFontTypeFace(AssetManager assetsManager, FontFaceType typeface)
		{
			if(typeface == FontFaceType.Regular)
				return Typeface.Create("sans-serif", TypefaceStyle.Normal);
			
			if (typeface == FontFaceType.Bold)
				return Typeface.Create("sans-serif", TypefaceStyle.Bold);
			
			if (typeface == FontFaceType.Italic)
				return Typeface.Create("sans-serif", TypefaceStyle.Italic);
				
			return Typeface.Create("sans-serif", TypefaceStyle.Normal);
		}

		/// <summary>
		/// Sets the widget style.
		/// </summary>
		/// <param name="context">Context.</param>
		/// <param name="button">Button.</param>
		/// <param name="text">Text.</param>
		/// <param name="fontSize">Font size.</param>
		/// <param name="textColor">Text color.</param>
		/// <param name="textSelectorId">Text color selector identifier.</param>
		/// <param name="isTextBold">If set to <c>true</c> is text bold.</param>
		public static void SetWidgetStyle(Android.Content.Context context, Android.Widget.Button button, string text, float fontSize,
			Android.Graphics.Color? textColor = null,
			int? textSelectorId = null,
			bool isTextBold = false)
		{
			button.Text = Utilities.ReplaceUnicodeTrademarks(text);

			if (!isTextBold){
				button.Typeface = GetFontTypeFace(context.Assets, FontFaceType.Regular);
			}else {
				button.Typeface = GetFontTypeFace(context.Assets, FontFaceType.Bold);
			}

			// The size is in raw pixels rather than scaled sp, so the value is applied exactly as
			// given, without density or the user's font scale.
			button.SetTextSize(Android.Util.ComplexUnitType.Px, fontSize);

			// An explicit colour wins over the selector. If both are null, the button keeps
			// whatever text colour it already had.
			if (textColor.HasValue)
			{
				button.SetTextColor(textColor.Value);
			}
			else if (textSelectorId.HasValue)
			{
				// A colour state list lets the text colour follow the button's pressed, focused or
				// enabled state.
				button.SetTextColor(ResourcesHelper.GetColorStateList(context, textSelectorId.Value));
		    }
		}

		/// <summary>
		/// Sets the widget style bold array.
		/// </summary>
		/// <param name="assetsManager">Assets manager.</param>
		/// <param name="view">View.</param>
		/// <param name="text">Text.</param>
		/// <param name="fontSize">Font size.</param>
		/// <param name="typeface">Typeface.</param>
		/// <param name="textColor">Text color.</param>
		/// <param name="boldArray">Bold array.</param>
		public static void SetWidgetStyleBoldArray(AssetManager assetsManager, Android.Views.View view,
			string text, float fontSize, FontFaceType typeface, Android.Graphics.Color textColor, string[] boldArray)
		{
			text = Utilities.ReplaceUnicodeTrademarks(text);

			if (view is Android.Widget.TextView textView)
			{
				// The plain text set here is replaced by the formatted text assigned below, so the
				// bold spans are what finally shows.
				textView.Text = text;
				textView.SetTextSize(Android.Util.ComplexUnitType.Px, fontSize);
				textView.Typeface = GetFontTypeFace(assetsManager, typeface);
				textView.SetTextColor(textColor);
                textView.TextFormatted = GetBoldTextArray(text, boldArray);
			}
			else
			{
				// The message names the runtime type of the view that was rejected.
				throw new System.MissingFieldException("View type " + view.GetType().ToString() + " not supported, class: FontSharedHelper.cs Android");
			}
		}

		public static void SetWidgetStyle(AssetManager assetsManager, Android.Views.View view,
			string text, float fontSize, FontFaceType typeface, Android.Graphics.Color textColor, string txtBold1, string txtBold2)
		{
			text = Utilities.ReplaceUnicodeTrademarks(text);

			if (view is Android.Widget.TextView textView)
			{
				textView.Text = text;
				textView.SetTextSize(Android.Util.ComplexUnitType.Px, fontSize);
				textView.Typeface = GetFontTypeFace(assetsManager, typeface);
				textView.SetTextColor(textColor);
				// Exactly two substrings are bolded. GetBoldText1 explains why both must occur in
				// the text.
				textView.TextFormatted = GetBoldText1(text, txtBold1, txtBold2);
			}
			else
			{
				throw new System.MissingFieldException("View type " + view.GetType().ToString() + " not supported, class: FontSharedHelper.cs Android");
			}
		}

		/// <summary>
		/// Sets the widget style.
		/// </summary>
		/// <param name="assetsManager">Assets manager.</param>
		/// <param name="view">View.</param>
		/// <param name="text">Text.</param>
		/// <param name="fontSize">Font size.</param>
		/// <param name="typeface">Typeface.</param>
		/// <param name="textColor">Text color.</param>
		/// <param name="backgroundColor">Background color.</param>
		/// <param name="isUnderlined">If set to <c>true</c> is underlined.</param>
		/// <param name="underlinedText">Underlined text.</param>
		public static void SetWidgetStyle(AssetManager assetsManager, Android.Views.View view,
			string text, float fontSize, FontFaceType typeface, Android.Graphics.Color textColor, Android.Graphics.Color? backgroundColor = null,
			bool isUnderlined = false, string underlinedText = "")
		{
			text = Utilities.ReplaceUnicodeTrademarks(text);

			// The background is set before the type check, so it is applied even to a view that
			// then throws.
			if (backgroundColor.HasValue) {
				view.SetBackgroundColor(backgroundColor.Value);
			}

			if (view is Android.Widget.TextView textView)
			{
				// If isUnderlined is set and underlinedText is empty, the whole text is
				// underlined. If underlinedText is given, only its first occurrence is underlined.
				// Otherwise plain text is set and no spans are kept.
				if (isUnderlined) {
					if (string.IsNullOrEmpty(underlinedText))
						textView.TextFormatted = GetUnderlineText(text);
					else
						textView.TextFormatted = GetPartUnderlinedText(text, underlinedText);
				}else
					textView.Text = text;
				
				textView.SetTextSize(Android.Util.ComplexUnitType.Px, fontSize);
				textView.Typeface = GetFontTypeFace(assetsManager, typeface);
				textView.SetTextColor(textColor);
			}
			else if (view is Android.Widget.EditText editText)
			{
				if (isUnderlined)
					editText.TextFormatted = GetUnderlineText(text);
				else
					editText.Text = text;
				
				editText.SetTextSize(Android.Util.ComplexUnitType.Px, fontSize);
				editText.Typeface = GetFontTypeFace(assetsManager, typeface);
				editText.SetTextColor(textColor);
			}
			else if (view is Android.Widget.CheckBox checkBox)
			{
				if (isUnderlined)
					checkBox.TextFormatted = GetUnderlineText(text);
				else
					checkBox.Text = text;
				
				checkBox.SetTextSize(Android.Util.ComplexUnitType.Px, fontSize);
				checkBox.Typeface = GetFontTypeFace(assetsManager, typeface);
				checkBox.SetTextColor(textColor);
			}
			else
			{
				throw new System.MissingFieldException("View type " + view.GetType().ToString() + " not supported, class: FontSharedHelper.cs Android");
			}
		}

		/// <summary>
		/// Gets the under line text.
		/// </summary>
		/// <returns>The under line text.</returns>
		/// <param name="text">Text.</param>
		private static SpannableString GetUnderlineText(string text)
		{
			SpannableString txt = new SpannableString(text);

			// The span covers the whole string: "Help" is underlined over indices 0 to 4. Empty
			// text gets a zero-length span.
			txt.SetSpan(new UnderlineSpan(), 0, txt.Length(), 0);

			return txt;
		}

		/// <summary>
		/// Gets the bold text_1.
		/// </summary>
		/// <returns>The bold text_1.</returns>
		/// <param name="text">Text.</param>
		private static SpannableString GetBoldText1(string text, string customBoldText1, string customBoldText2)
		{
			SpannableString txt = new SpannableString(text);

			// IndexOf finds only the first occurrence. For "Pay now" and "now" it returns 4, so
			// the span covers 4 to 7. A substring that is missing gives -1, which is an invalid
			// span start, so both substrings must be present in the replaced text.
			int index1 = text.IndexOf(customBoldText1);
			txt.SetSpan(new StyleSpan(TypefaceStyle.Bold), index1, index1 + customBoldText1.Length, 0);

			int index2 = text.IndexOf(customBoldText2);
			txt.SetSpan(new StyleSpan(TypefaceStyle.Bold), index2, index2 + customBoldText2.Length, 0);

			return txt;
		}

		private static SpannableString GetBoldTextArray(string text, string[] boldArray)
		{
			SpannableString txt = new SpannableString(text);

			// Each entry bolds only its first occurrence. Duplicate entries stack spans on the
			// same range, and an empty array leaves the text without styling.
			foreach (string textForBold in boldArray) {
				int index = text.IndexOf(textForBold);
				txt.SetSpan(new StyleSpan(TypefaceStyle.Bold), index, index + textForBold.Length, 0);
			}

			return txt;
		}

		private static SpannableString GetPartUnderlinedText(string text, string customUnderlinedText)
		{
			SpannableString txt = new SpannableString(text);

			// ExclusiveExclusive keeps the span from spreading onto text inserted at its edges.
			// The same first-occurrence and must-be-present rules apply as in the bold helpers.
			int index = text.IndexOf(customUnderlinedText);
			txt.SetSpan(new UnderlineSpan(), index, index + customUnderlinedText.Length, 
				SpanTypes.ExclusiveExclusive);

			return txt;
		}
	}
}
