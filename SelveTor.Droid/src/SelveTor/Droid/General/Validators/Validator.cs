namespace SelveTor.Droid.General.Validators
{
    /// <summary>
    /// A validator with the message a field shows when its value fails the rule.
    /// </summary>
    public abstract class Validator<T> : IValidator<T>
    {
        protected Validator(string validationMessage = null)
        {
            ValidationMessage = validationMessage;
        }

        /// <summary>
        /// Text shown for a value that fails; null when the validator has none.
        /// </summary>
        public string ValidationMessage { get; }

        public abstract bool IsValid(T value);
    }
}
