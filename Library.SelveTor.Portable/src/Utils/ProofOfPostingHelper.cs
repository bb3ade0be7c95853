/*
 * Normalises a postbox number by trimming it, dropping one trailing letter, zero-padding it to ten
 * characters and uppercasing it.
 */
using System;
using System.Xml.XPath;

namespace Library.SelveTor.Portable.Utils
{
	public class ProofOfPostingHelper
	{
		public static string FormatPostboxNumber(string input)
		{
			if(string.IsNullOrWhiteSpace(input))
			{
				// Null, empty or whitespace-only input is returned as it is, untrimmed.
				return input;
			}
			// Remove trailing letter
			input = input.Trim();
			if(char.IsLetter(input[input.Length - 1]))
			{
				input = input.Substring(0, input.Length - 1);
			}
	
			// pad the number
			if (input.Length < 10)
			{
				// For example, "12345A" becomes "0000012345"; input already ten or more characters
				// long is neither padded nor cut.
				input = input.PadLeft(10, '0');
			}
			// return uppercase
			return input.ToUpper();
		}
	}
}
