/*
 * Holds one address lookup result whose string fields all start empty. The Description setter
 * shortens incoming text, and GetAddress joins Text and Description into newline-separated lines.
 */
namespace Library.SelveTor.Portable.Models.AddressFind
{
    public class CaptureItem
    {
        public string Error { get; set; } = string.Empty;
        public string Id { get; set; } = string.Empty;
        public string Type { get; set; } = string.Empty;
        public string Text { get; set; } = string.Empty;
        public string Highlight { get; set; } = string.Empty;
        private string _description = string.Empty;
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                // Only the text before the first hyphen is kept. For example, "10 High St - 25
                // addresses" is stored as "10 High St - Many addresses", while "Flat 2" is trimmed
                // and stored as "Flat 2".
                string[] split = value.Split('-');
                if(split.Length > 1)
                {
                    _description = split[0].Trim() + " - Many addresses";
                }
                else
                {
                    _description = split[0].Trim();
                }
            }
        }

        /// <summary>
        /// Text comes first and Description second, and either is skipped when blank. For example,
        /// "1 Main St" and "Town" give "1 Main St\nTown".
        /// </summary>
        public string GetAddress()
        {
            string returnValue = string.Empty;

            returnValue = AddAddressLineWithNewLine(returnValue, Text);
            returnValue = AddAddressLineWithNewLine(returnValue, Description);

            return returnValue;
        }

        public string GetAddressDetails()
        {
            return Description;
        }

        public string GetAddressHeader()
        {
            return Text;
        }

        /// <summary>
        /// Blank lines are skipped, and no leading newline is added while the result is still
        /// blank.
        /// </summary>
        private string AddAddressLineWithNewLine(string result, string addressLine)
        {
            if (string.IsNullOrWhiteSpace(addressLine))
            {
                return result;
            }

            return string.IsNullOrWhiteSpace(result)
            ? addressLine
                : result + "\n" + addressLine;
        }
    }
}
