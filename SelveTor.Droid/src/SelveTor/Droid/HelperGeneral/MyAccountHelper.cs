/*
 * Builds a label prefixed with an asterisk that gets the given colour at 80% size. When the text
 * equals the required-fields string, ignoring case, the text after the asterisk is also set in
 * italics.
 */
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Library.SelveTor.Portable.Models.WebService.RegisterAndSignIn;
using Library.SelveTor.Portable.SharedResources;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.JourneyMyAccount;
using Map = System.Collections.Generic.Dictionary<string, string>;
using Uri = Android.Net.Uri;

namespace SelveTor.Droid.HelperGeneral;

public class MyAccountHelper
{
    public static SpannableString PrefixAsteriskString(string text, Color color)
    {
        string resultPlainText = "*";

        // For text "Name" the result is "* Name"; the colour and size spans cover index 0 only,
        // the asterisk.
        SpannableString result = new SpannableString(resultPlainText + " " + text);
        result.SetSpan(new ForegroundColorSpan(color), 0, resultPlainText.Length, SpanTypes.ExclusiveExclusive);
        result.SetSpan(new RelativeSizeSpan(0.8f), 0, resultPlainText.Length, SpanTypes.ExclusiveExclusive);
        if (string.Equals(text, StringResource.required_fields, StringComparison.OrdinalIgnoreCase))
        {
            result.SetSpan(new StyleSpan(TypefaceStyle.Italic), resultPlainText.Length, result.Length() - 1, SpanTypes.ExclusiveExclusive);
        }

        return result;
    }

}
