/*
 * Java object carrying a form-validation request. SearcheableAddress.OnTrySave posts one with true
 * to tell observers the form should be validated.
 */
using AndroidX.Lifecycle;
using Java.Lang;
using Object = Java.Lang.Object;

namespace SelveTor.Droid.Registration.ViewModels.LiveDataModels
{
    public class FormValidationRequestLiveData : Object
    {
        public bool ValidateForm { get; }
        public FormValidationRequestLiveData(bool validate)
        {
            ValidateForm = validate;
        }
    }
}
