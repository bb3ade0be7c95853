/*
 * Base for page tags. Subclasses override the virtual page properties, and BuildDefaultView packs
 * them with the fixed language into a new dictionary keyed by analytics field names. BuildPageName
 * builds names under the fixed prefix.
 */
using System.Collections.Generic;
using System.Linq;

namespace Library.SelveTor.Shared.Torvarel.Tags.BaseTags
{
    public abstract class BaseTag
    {
        public Dictionary<string, object> BasePageAnalytics = new Dictionary<string, object>();

        public const string PagePrefix = "RM_App";
        public virtual string CurrentPageName { get; set; } = string.Empty;
        public const string PageLanguage = "en-gb";

        public virtual string PageTemplate { get; set; } = string.Empty;
        public virtual string PageApplicationName { get; set; } = string.Empty;
        public virtual string PageBreadCrumb { get; set; } = string.Empty;
        public virtual string PageMenuTree { get; set; } = string.Empty;
        public virtual string PageApplicationStep { get; set; } = string.Empty;

        /// <summary>
        /// Reads the properties at call time, so overrides set after construction are included.
        /// Each call returns a fresh dictionary.
        /// </summary>
        public Dictionary<string, object> BuildDefaultView()
        {
            return new Dictionary<string, object>() {
                { "pageBreadCrumb", PageBreadCrumb },
                { "pageMenuTree", PageMenuTree },
                { "pageTemplate", PageTemplate },
                { "pageLanguage", PageLanguage },
                { "pageName", CurrentPageName },
                { "pageApplicationName", PageApplicationName },
                { "pageApplicationStep", PageApplicationStep }
            };
        }

        /// <summary>
        /// The prefix comes first, then the parts in order, joined by "&gt;". BuildPageName("Home",
        /// "Track") gives "RM_App&gt;Home&gt;Track", and no parts gives just "RM_App".
        /// </summary>
        public string BuildPageName(params string[] parts)
        {
            return string.Join(">", new[] { PagePrefix }.Concat(parts));
        }
    }
}
