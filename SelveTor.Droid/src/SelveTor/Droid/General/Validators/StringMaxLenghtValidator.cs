namespace SelveTor.Droid.General.Validators
{
    /// <summary>
    /// Fails for text longer than maxLength characters. Null counts as empty, so it passes; pair it
    /// with StringNotEmptyValidator for a required field.
    /// </summary>
    public class StringMaxLenghtValidator : Validator<string>
    {
        private readonly int maxLength;

        public StringMaxLenghtValidator(int maxLength, string validationMessage = null) : base(validationMessage)
        {
            this.maxLength = maxLength;
        }

        public override bool IsValid(string value)
        {
            return (value?.Length ?? 0) <= maxLength;
        }
    }
}
