using Library.SelveTor.Shared.Registration;

namespace SelveTor.Droid.Registration.ViewModels
{
    /// <summary>
    /// The password rules shown beside the password field, checked with PasswordHelper.
    /// </summary>
    public class PasswordValidationContent
    {
        private readonly PasswordHelper passwordHelper = new PasswordHelper();

        public bool HasMetValidationRule(PasswordCriteria validationResult, PasswordCriteria criteria)
        {
            return passwordHelper.HasMetValidationRule(validationResult, criteria);
        }
    }
}
