using AndroidX.Lifecycle;
using Library.SelveTor.Shared.Registration;
using SelveTor.Droid.Registration.ViewModels.LiveDataModels;

namespace SelveTor.Droid.Registration.ViewModels
{
    /// <summary>
    /// The password rules shown beside the password field, checked with PasswordHelper; each check
    /// publishes the rules met to the rules' list.
    /// </summary>
    public class PasswordValidationContent
    {
        private readonly PasswordHelper passwordHelper = new PasswordHelper();
        private readonly MutableLiveData ValidationResultLiveData = new MutableLiveData();

        public LiveData GetValidationResult() => ValidationResultLiveData;

        /// <summary>
        /// Checks the password and publishes the rules it meets; true when it meets them all.
        /// </summary>
        public bool ValidatePassword(string password)
        {
            var result = passwordHelper.ValidatePassword(password ?? string.Empty);
            ValidationResultLiveData.SetValue(new PasswordValidationResult(result));
            return passwordHelper.HasMetAllRules(result);
        }

        public bool HasMetValidationRule(PasswordCriteria validationResult, PasswordCriteria criteria)
        {
            return passwordHelper.HasMetValidationRule(validationResult, criteria);
        }
    }
}
