using System.Linq;
using Android.Text;

namespace SelveTor.Droid.General.Filters
{
    /// <summary>
    /// Removes the given characters from what is typed or pasted (for example spaces in an email
    /// address).
    /// </summary>
    public class InputFilterChars : Java.Lang.Object, IInputFilter
    {
        private readonly string removedChars;

        public InputFilterChars(string removedChars)
        {
            this.removedChars = removedChars ?? string.Empty;
        }

        public Java.Lang.ICharSequence FilterFormatted(Java.Lang.ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            var text = source.ToString().Substring(start, end - start);
            var kept = new string(text.Where(c => removedChars.IndexOf(c) < 0).ToArray());
            // Null tells the field to accept the input unchanged.
            return kept.Length == text.Length ? null : new Java.Lang.String(kept);
        }
    }
}
