using System;

namespace Library.SelveTor.Shared.Helper
{
    /// <summary>
    /// One link inside a text: the characters from start up to (not including) length carry the
    /// link, which runs action when set and otherwise opens url. A link text that is not found in
    /// the text gives an empty range, which callers skip.
    /// </summary>
    public class HyperlinkHelper
    {
        public int start;
        public int length;
        public Action action;
        public string url;

        public static HyperlinkHelper Create(string text, string linkText, Action action)
        {
            var hyperlink = Create(text, linkText);
            hyperlink.action = action;
            return hyperlink;
        }

        public static HyperlinkHelper Create(string text, string linkText, string url)
        {
            var hyperlink = Create(text, linkText);
            hyperlink.url = url;
            return hyperlink;
        }

        /// <summary>
        /// Two links in the same text, in the order given.
        /// </summary>
        public static HyperlinkHelper[] Create(string text, string firstLinkText, Action firstAction, string secondLinkText, Action secondAction)
        {
            return new[] { Create(text, firstLinkText, firstAction), Create(text, secondLinkText, secondAction) };
        }

        private static HyperlinkHelper Create(string text, string linkText)
        {
            int index = string.IsNullOrEmpty(text) || string.IsNullOrEmpty(linkText) ? -1 : text.IndexOf(linkText, StringComparison.Ordinal);

            return index < 0
                ? new HyperlinkHelper()
                : new HyperlinkHelper { start = index, length = index + linkText.Length };
        }
    }
}
