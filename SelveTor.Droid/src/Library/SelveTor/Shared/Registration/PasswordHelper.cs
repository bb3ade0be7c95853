/*
 * Scores a password against five independent rules and returns the met ones as PasswordCriteria
 * flags. Callers then test single rules with HasMetValidationRule or all of them with
 * HasMetAllRules. An empty password meets none of the rules.
 */
using System.Text.RegularExpressions;

namespace Library.SelveTor.Shared.Registration 
{
    public class PasswordHelper
    {
        public PasswordCriteria ValidatePassword(string password)
        {
            // The '.' does not match a newline, so this needs at least 8 characters on one line.
            string lengthRegex = @"^.{8,}$";
            string oneLetterRegex = @"[a-zA-Z]";
            string oneNumberRegex = @"[0-9]";
            // Inside the class, ",-." is a range that covers the comma, hyphen and period.
            string oneSpecialCharRegex = @"[!""#£$%&'()*+,-.\/:;<=>?@[\]^_`{|}~\\]";
            // Only spaces and newlines are excluded, and the whole string must be non-empty.
            string noSpacesRegex = @"^[^\n ]{1,}$";

            var validationResult = PasswordCriteria.None;

            if (Regex.Match(password, lengthRegex).Success) 
            {
                validationResult |= PasswordCriteria.MinChars;
            }

            if (Regex.Match(password, oneLetterRegex).Success)
            {
                validationResult |= PasswordCriteria.MinOneLetter;
            }

            if (Regex.Match(password, oneNumberRegex).Success)
            {
                validationResult |= PasswordCriteria.MinOneNumber;
            }

            if (Regex.Match(password, oneSpecialCharRegex).Success)
            {
                validationResult |= PasswordCriteria.MinOneSpecialChar;
            }

            if (Regex.Match(password, noSpacesRegex).Success)
            {
                validationResult |= PasswordCriteria.NoSpaces;
            }

            return validationResult;                   
        }

        /// <summary>
        /// With combined criteria, this is true if any one of them is met: MinChars|NoSpaces
        /// checked against MinChars|MinOneNumber gives true.
        /// </summary>
        public bool HasMetValidationRule(PasswordCriteria validationResult, PasswordCriteria criteria)
        {
            return (validationResult & criteria) > 0;
        }

        /// <summary>
        /// Requires an exact match with all five flags.
        /// </summary>
        public bool HasMetAllRules(PasswordCriteria validationResult)
        {
            return validationResult == (PasswordCriteria.MinChars | PasswordCriteria.MinOneLetter | PasswordCriteria.MinOneNumber | PasswordCriteria.MinOneSpecialChar | PasswordCriteria.NoSpaces);
        }
    }
}
