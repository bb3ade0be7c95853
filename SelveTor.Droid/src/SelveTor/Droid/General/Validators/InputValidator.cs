using System.Collections.Generic;
using System.Linq;

namespace SelveTor.Droid.General.Validators
{
    /// <summary>
    /// Checks a set of text inputs, each against its own validators. Validate shows the first
    /// failing validator's message on each input that fails and clears the error on the others.
    /// </summary>
    public class InputValidator
    {
        private readonly List<KeyValuePair<MaterialTextInput, List<Validator<string>>>> inputs =
            new List<KeyValuePair<MaterialTextInput, List<Validator<string>>>>();

        /// <summary>
        /// True when every input passed all its validators at the last Validate; false before the
        /// first one.
        /// </summary>
        public bool IsValid { get; private set; }

        public void AddInput(MaterialTextInput input, Validator<string> validator)
        {
            AddInput(input, new List<Validator<string>> { validator });
        }

        /// <summary>
        /// The validators run in list order, so the first one that fails supplies the message.
        /// </summary>
        public void AddInput(MaterialTextInput input, List<Validator<string>> validators)
        {
            inputs.Add(new KeyValuePair<MaterialTextInput, List<Validator<string>>>(input, validators));
        }

        public void Validate()
        {
            var allValid = true;
            foreach (var input in inputs)
            {
                var text = input.Key.Input.Text;
                var failed = input.Value.FirstOrDefault(validator => !validator.IsValid(text));
                input.Key.IsValid = failed == null;
                if (failed == null)
                {
                    input.Key.SetValid();
                }
                else
                {
                    allValid = false;
                    input.Key.SetInvalid(failed.ValidationMessage);
                }
            }

            IsValid = allValid;
        }
    }
}
