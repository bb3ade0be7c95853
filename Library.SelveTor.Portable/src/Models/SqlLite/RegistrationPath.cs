/*
 * Implicit values follow declaration order: RegistrationResult is 0, the unset default, and
 * Restart is 7.
 */
namespace Library.SelveTor.Portable.Models.SqlLite
{
    public enum RegistrationPath
    {
        RegistrationResult,
        Password,
        Unknown,
        Start,
        FirstPage,
        AddressScreen,
        CreateAccount,
        Restart
    }
}
