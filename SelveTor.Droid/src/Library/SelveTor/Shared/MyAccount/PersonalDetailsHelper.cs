/*
 * Supplies the fixed list of personal titles and a phone-number regex for account detail forms.
 */
using System.Collections.Generic;

namespace Library.SelveTor.Shared.MyAccount
{
    public static class PersonalDetailsHelper
    {
        public static System.Collections.Generic.List<string> Titles()
        {
            return new List<string>()
            {
                "Mr",
                "Mrs",
                "Miss",
                "Ms",
                "Mx",
                "Dr",
                "Sir"
            };
        }

        /// <summary>
        /// Requires a leading + or 0, followed by 4 to 19 digits or whitespace characters; for
        /// example "0 1234" matches.
        /// </summary>
        public static string PhoneNumberPattern = @"^[\+0][0-9\s]{4,19}$";
    }
}
