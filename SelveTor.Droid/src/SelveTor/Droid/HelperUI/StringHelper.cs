/*
 * Replaces several apostrophe-like characters with a plain apostrophe; null text throws.
 */
namespace SelveTor.Droid.HelperUI;

public static class StringHelper
{
    public static string NormaliseString(this string text)
    {
        return text.Replace('’', '\'').Replace('‘', '\'').Replace('\x92', '\'')
            .Replace('\x91', '\'').Replace('ʼ', '\'');
    }
}
