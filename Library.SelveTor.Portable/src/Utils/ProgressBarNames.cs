/*
 * Holds the five sign-up step names as one shared string array, in their listed order.
 */
namespace Library.SelveTor.Portable.Utils
{
    public static class ProgressBarNames
    {
        public static string[] SignUp = { "Name", "Email", "Password", "Address", "T&C" };
    }
}
