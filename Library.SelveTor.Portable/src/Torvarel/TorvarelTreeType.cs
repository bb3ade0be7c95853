/*
 * Builds tree paths joined with "|" and prefixed with "RM_App". The parts come from a view's name
 * and step or its custom steps, or from a caller's list.
 */
using System.Collections.Generic;
using System.Linq;

namespace Library.SelveTor.Portable.Torvarel
{
    public class TorvarelTreeType
    {
        private const string Prefix = "RM_App";
        private const string delimiter = "|";

        private IEnumerable<string> Parts { get; }

        /// <summary>
        /// Unlike TorvarelPageType, a path with no parts is the empty string rather than the bare
        /// prefix. So None.Path is "", and the parts "Track" and "Search" give
        /// "RM_App|Track|Search".
        /// </summary>
        public string Path => !Parts.Any() ? string.Empty : string.Join(delimiter, new[] {Prefix}.Concat(Parts));

        private TorvarelTreeType(IEnumerable<string> parts)
        {
            // Parts with only whitespace and repeated parts are removed, and a null array from
            // Custom becomes empty.
            Parts = parts?.Where(x => !string.IsNullOrWhiteSpace(x))?.Distinct() ?? Enumerable.Empty<string>();
        }
        
        public static TorvarelTreeType NameAndStep(TorvarelViewType viewType) => viewType.PageNameCustomSteps is null 
            ? new TorvarelTreeType(new[] {viewType.PageApplicationName, viewType.PageApplicationStep ?? viewType.PageTemplate?.Name}) 
            : new TorvarelTreeType(new[] {viewType.PageApplicationName}.Concat(viewType.PageNameCustomSteps));

        public static TorvarelTreeType None = new TorvarelTreeType(Enumerable.Empty<string>());

        public static TorvarelTreeType Custom(string[] parts) => new TorvarelTreeType(parts);
    }
}
