using System.Linq;
using Android.Text;

namespace SelveTor.Droid.General.Filters
{
    /// <summary>
    /// Keeps only letters and digits of what is typed or pasted; everything else is dropped.
    /// </summary>
    public class InputFilterAlphanumeric : Java.Lang.Object, IInputFilter
    {
        public Java.Lang.ICharSequence FilterFormatted(Java.Lang.ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            var text = source.ToString().Substring(start, end - start);
            var kept = new string(text.Where(char.IsLetterOrDigit).ToArray());
            // Null tells the field to accept the input unchanged.
            return kept.Length == text.Length ? null : new Java.Lang.String(kept);
        }
    }
}
