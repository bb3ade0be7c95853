/*
 * Single-method contract that reports whether a value of type T passes a check.
 */
namespace SelveTor.Droid.General.Validators
{
    public interface IValidator<T>
    {
        bool IsValid(T value);
    }
}
