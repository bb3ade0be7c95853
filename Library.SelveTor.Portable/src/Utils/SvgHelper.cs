using System.Xml.Linq;

namespace Library.SelveTor.Portable.Utils;

public class SvgHelper
{
    /// <summary>
    /// A cheap substring check on "&lt;svg " comes first, so only likely input is parsed. The input
    /// must then be well-formed XML with an svg element at any depth, ignoring namespace. Parse
    /// errors give false.
    /// </summary>
    public static bool IsSvgXml(string input)
    {
        if (!string.IsNullOrWhiteSpace(input) && input.IndexOf("<svg ", StringComparison.OrdinalIgnoreCase) >=0)
        {
            try
            {
                // Attempt to parse the input
                var doc = XDocument.Parse(input);
                var elements = doc?.Descendants();

                return elements != null
                    && elements.Any(x =>
                        !string.IsNullOrWhiteSpace(x?.Name?.LocalName)
                        && x.Name.LocalName.Equals("svg", StringComparison.OrdinalIgnoreCase));
            }
            catch (Exception)
            {
                // Ignore the exception. We transform this to a return value of 'false'.
            }
        }

        return false;
    }
}
