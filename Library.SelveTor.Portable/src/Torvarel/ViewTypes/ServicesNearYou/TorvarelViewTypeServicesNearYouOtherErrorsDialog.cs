/*
 * Describes the services-near-you other-errors dialog. It overrides the page name with
 * "ServicesNearYouError" and appends "OtherErrors" to the base tags.
 */
using System.Linq;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes.ServicesNearYou
{
    public class TorvarelViewTypeServicesNearYouOtherErrorsDialog :
        TorvarelViewTypeServicesNearYouBase
    {
        public override string PageApplicationName => "ServicesNearYouError";

        /// <summary>
        /// The base tags come first, then the extra one. A new array is built on each read, with
        /// System.Linq supplying Concat and ToArray.
        /// </summary>
        public override string[] Tags =>
            BaseTags
                .Concat(
                    new[]
                    {
                        "OtherErrors"
                    })
                .ToArray();

        public override string PageApplicationStep => "OtherErrors";

        public override TorvarelTemplateType PageTemplate =>
            TorvarelTemplateType.OtherErrorsPage;
    }
}
