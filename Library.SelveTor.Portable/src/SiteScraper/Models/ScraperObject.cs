/*
 * Base for scraped objects: properties can be read and written by name through reflection, and a
 * node's value can be extracted.
 */
using HtmlAgilityPack;

namespace Library.SelveTor.Portable.SiteScraper.Models
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class ScraperObject
    {
        /// <summary>
        /// A name matching no public property reads as null, and a write to it is ignored.
        /// </summary>
        public object this[string propertyName]
        {
            get => this.GetType().GetProperty(propertyName)?.GetValue(this, null);
            set => this.GetType().GetProperty(propertyName)?.SetValue(this, value, null);
        }

        /// <summary>
        /// text returns the node's InnerText. Any other value names an attribute, which reads as an
        /// empty string when absent.
        /// </summary>
        internal string NodeValue(HtmlNode node, string valueFrom)
        {
            return valueFrom == "text" ? node.InnerText : node.GetAttributeValue(valueFrom, string.Empty);
        }
    }
}
