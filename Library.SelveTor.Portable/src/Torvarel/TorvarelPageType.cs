/*
 * Builds page-name paths joined with ">", either with an "RM_App" prefix or without it. The parts
 * come from a view's application name plus its step, template name or custom steps.
 */
using System.Collections.Generic;
using System.Linq;

namespace Library.SelveTor.Portable.Torvarel
{
    public class TorvarelPageType
    {
        private const string Prefix = "RM_App";
        private const string delimiter = ">";

        private IEnumerable<string> Parts { get; }
        /// <summary>
        /// For example, the parts "Track" and "Search" give "RM_App&gt;Track&gt;Search". None gives
        /// just "RM_App", while PathWithoutPrefix gives "".
        /// </summary>
        public string PathWithPrefix => string.Join(delimiter, new[] {Prefix}.Concat(Parts));
        public string PathWithoutPrefix => string.Join(delimiter, Parts) ?? "";

        private TorvarelPageType(IEnumerable<string> parts)
        {
            // Drops blank and repeated parts, keeping the first occurrence, and treats a null list
            // as empty.
            Parts = parts?.Where(x => !string.IsNullOrWhiteSpace(x))?.Distinct() ?? Enumerable.Empty<string>();
        }

        public static TorvarelPageType Name(TorvarelViewType viewType)
        {
            return new TorvarelPageType(new[] {viewType.PageApplicationName});
        }

        public static TorvarelPageType NameAndStep(TorvarelViewType viewType) => viewType.PageNameCustomSteps is null
            ? new TorvarelPageType(new[] {viewType.PageApplicationName, viewType.PageApplicationStep ?? viewType.PageTemplate?.Name})
            : new TorvarelPageType(new[] {viewType.PageApplicationName}.Concat(viewType.PageNameCustomSteps));

        public static TorvarelPageType None = new TorvarelPageType(Enumerable.Empty<string>());
    }
}
