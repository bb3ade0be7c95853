/*
 * Describes the services-near-you server error dialog. It shares the "ServicesNearYouError" page
 * name with the other-errors dialog and offers TryAgain and Cancel events.
 */
using System.Linq;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes.ServicesNearYou
{
    public class TorvarelViewTypeServicesNearYouServerErrorDialog :
        TorvarelViewTypeServicesNearYouBase
    {
        public override string PageApplicationName => "ServicesNearYouError";

        /// <summary>
        /// The base tags come first and "ServerError" last, in a fresh array on each read.
        /// </summary>
        public override string[] Tags =>
            BaseTags
                .Concat(
                    new[]
                    {
                        "ServerError"
                    })
                .ToArray();

        public override string PageApplicationStep => "ServerError";

        public override TorvarelTemplateType PageTemplate =>
            TorvarelTemplateType.ServerErrorPage;

        public TorvarelEventType TryAgainEvent { get; }

        public TorvarelEventType CancelEvent { get; }

        /// <summary>
        /// Both events are created once per view, so reads of the properties return those same
        /// objects.
        /// </summary>
        public TorvarelViewTypeServicesNearYouServerErrorDialog()
        {
            TryAgainEvent = TorvarelEventType.BuildEvent(this, "TryAgain");

            CancelEvent = TorvarelEventType.BuildEvent(this, "Cancel");
        }
    }
}
