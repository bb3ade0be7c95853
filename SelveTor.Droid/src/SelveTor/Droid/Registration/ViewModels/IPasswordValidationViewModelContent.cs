/*
 * Exposes read-only password validation content for a view model.
 */
namespace SelveTor.Droid.Registration.ViewModels
{
    public interface IPasswordValidationViewModelContent
    {
        PasswordValidationContent Content { get; }
    }
}
