using System;
using System.Collections.Generic;
using System.Linq;

namespace SelveTor.Droid.General.Validators
{
    /// <summary>
    /// Checks a group of inputs of which at least one must pass its validator (for example flat
    /// name, building name or building number). When none passes, each input shows its own message
    /// and OnErrorMessageChanged reports the message of the last input; when one passes, the
    /// errors are cleared and an empty message is reported.
    /// </summary>
    public class ChainedInputValidator
    {
        private readonly List<(MaterialTextInput Input, Validator<string> Validator, string ErrorMessage)> inputs =
            new List<(MaterialTextInput Input, Validator<string> Validator, string ErrorMessage)>();

        private string errorMessage = string.Empty;

        public event EventHandler<string> OnErrorMessageChanged;

        /// <summary>
        /// True when at least one input passed at the last Validate; false before the first one.
        /// </summary>
        public bool IsValid { get; private set; }

        public void AddInput(MaterialTextInput input, Validator<string> validator, string errorMessage)
        {
            inputs.Add((input, validator, errorMessage));
        }

        public void Validate()
        {
            IsValid = inputs.Any(item => item.Validator.IsValid(item.Input.Input.Text));

            foreach (var item in inputs)
            {
                item.Input.IsValid = IsValid;
                if (IsValid)
                {
                    item.Input.SetValid();
                }
                else
                {
                    item.Input.SetInvalid(item.ErrorMessage);
                }
            }

            var message = IsValid ? string.Empty : inputs.LastOrDefault().ErrorMessage ?? string.Empty;
            if (message != errorMessage)
            {
                errorMessage = message;
                OnErrorMessageChanged?.Invoke(this, errorMessage);
            }
        }
    }
}
