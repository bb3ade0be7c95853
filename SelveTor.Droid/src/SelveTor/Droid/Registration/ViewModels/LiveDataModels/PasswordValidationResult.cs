/*
 * Carries a PasswordCriteria result as an immutable Java object, so the result of a password check
 * can be delivered through LiveData.
 */
using Java.Lang;
using Object = Java.Lang.Object;
using Library.SelveTor.Shared.Registration;

namespace SelveTor.Droid.Registration.ViewModels.LiveDataModels
{
    public class PasswordValidationResult : Object
    {
        public PasswordValidationResult(PasswordCriteria result)
        {
            Result = result;
        }
        public PasswordCriteria Result { get; }
    }
}
