using System.Text.RegularExpressions;

namespace SelveTor.Droid.General.Validators
{
    /// <summary>
    /// Passes when the text matches the pattern. Surrounding spaces are ignored; anchors in the
    /// pattern decide whether the whole text must match. Null never matches.
    /// </summary>
    public class RegexMatchValidator : Validator<string>
    {
        private readonly Regex regex;

        public RegexMatchValidator(string pattern, string validationMessage = null) : base(validationMessage)
        {
            regex = new Regex(pattern);
        }

        public override bool IsValid(string value)
        {
            return value != null && regex.IsMatch(value.Trim());
        }
    }
}
