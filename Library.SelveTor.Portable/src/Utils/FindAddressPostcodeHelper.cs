/*
 * Tidies free-text address input before a search and tells whether an address-lookup id refers to
 * a container rather than a single address.
 */
using System;
using System.Text.RegularExpressions;

namespace Library.SelveTor.Portable.Utils
{
    public class FindAddressPostcodeHelper
    {
        public static string FilterAddressOfInvalidCharacters(string address)
        {
            if (string.IsNullOrWhiteSpace(address))
            {
                return address;
            }

            // Runs of two or more spaces become one before the other characters are stripped.
            address = new Regex(" {2,}", RegexOptions.Compiled).Replace(address, " ");
            address = Utilities.RemoveNonAlphaNumericCharactersExceptSpaces(address);

            return address;
        }

        /// <summary>
        /// Splits the id on '|' and returns false as soon as any segment parses as a long, e.g.
        /// "A|123" is not a container. An id with no numeric segment is one. A blank id throws.
        /// </summary>
        public static bool IsCaptureIdAContainer(string itemId)
        {
            if (string.IsNullOrWhiteSpace(itemId))
            {
                throw new Exception();
            }

            var splitItemId = itemId.Split('|');

            if (splitItemId == null || splitItemId.Length == 0)
            {
                throw new Exception();
            }

            foreach (var splitItem in splitItemId)
            {
                if (long.TryParse(splitItem, out var _))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
