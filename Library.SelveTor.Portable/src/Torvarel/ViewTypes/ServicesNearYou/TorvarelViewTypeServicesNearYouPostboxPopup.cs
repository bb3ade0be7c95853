/*
 * Describes the postbox popup in services near you, with the base page name, one extra tag after
 * the base tags, and a directions event.
 */
using System.Linq;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes.ServicesNearYou
{
    public class TorvarelViewTypeServicesNearYouPostboxPopup :
        TorvarelViewTypeServicesNearYouBase
    {
        public override string[] Tags =>
            BaseTags
                .Concat(
                    new[]
                    {
                        "PostboxPopup"
                    })
                .ToArray();

        public override string PageApplicationStep => "PostboxPopup";

        public override TorvarelTemplateType PageTemplate =>
            TorvarelTemplateType.PostboxPopupPage;

        /// <summary>
        /// The property lacks the Event suffix; it is built once in the constructor with the event
        /// name "GetDirection".
        /// </summary>
        public TorvarelEventType GetDirection { get; }

        public TorvarelViewTypeServicesNearYouPostboxPopup()
        {
            GetDirection = TorvarelEventType.BuildEvent(this, "GetDirection");
        }
    }
}
