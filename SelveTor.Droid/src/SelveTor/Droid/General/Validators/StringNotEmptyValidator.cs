namespace SelveTor.Droid.General.Validators
{
    /// <summary>
    /// Fails for null, empty or whitespace-only text.
    /// </summary>
    public class StringNotEmptyValidator : Validator<string>
    {
        public StringNotEmptyValidator(string validationMessage = null) : base(validationMessage)
        {
        }

        public override bool IsValid(string value)
        {
            return !string.IsNullOrWhiteSpace(value);
        }
    }
}
