/*
 * Builds breadcrumb paths joined with "|". They start with "Home" and take their steps from a
 * view's name and step or its custom steps.
 */
using System.Collections.Generic;
using System.Linq;

namespace Library.SelveTor.Portable.Torvarel
{
    public class TorvarelBreadCrumbType
    {
        private const string home = "Home";
        private const string delimiter = "|";

        private IEnumerable<string> Parts { get; }

        public string Path => string.Join(delimiter, Parts);

        private TorvarelBreadCrumbType(IEnumerable<string> parts)
        {
            // Blank and duplicate parts are dropped, and a null list becomes empty. For example,
            // {"Home", "Track", null, "Track"} gives the path "Home|Track".
            Parts = parts?.Where(x => !string.IsNullOrWhiteSpace(x))?.Distinct() ?? Enumerable.Empty<string>();
        }

        public static TorvarelBreadCrumbType None = new TorvarelBreadCrumbType(Enumerable.Empty<string>());

        public static TorvarelBreadCrumbType Custom(string[] parts) => new TorvarelBreadCrumbType(parts);

        /// <summary>
        /// Without custom steps, the step falls back to the page template's name. If both are null,
        /// that part is filtered out rather than joined as empty.
        /// </summary>
        public static TorvarelBreadCrumbType HomeWithNameAndStep(TorvarelViewType viewType) => viewType.PageNameCustomSteps is null 
            ? new TorvarelBreadCrumbType(new[] {home, viewType.PageApplicationName, viewType.PageApplicationStep ?? viewType.PageTemplate?.Name}) 
            : new TorvarelBreadCrumbType(new[] {home, viewType.PageApplicationName}.Concat(viewType.PageNameCustomSteps));
    }
}
