/*
 * Describes the postbox location view in services near you. It keeps the base page name, appends
 * "PostboxLocation" to the base tags and holds one click event.
 */
using System.Linq;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes.ServicesNearYou
{
    public class TorvarelViewTypeServicesNearYouPostboxLocation :
        TorvarelViewTypeServicesNearYouBase
    {
        public override string[] Tags =>
            BaseTags
                .Concat(
                    new[]
                    {
                        "PostboxLocation"
                    })
                .ToArray();

        public override string PageApplicationStep => "PostboxLocation";

        public override TorvarelTemplateType PageTemplate =>
            TorvarelTemplateType.PostboxLocationPage;

        public TorvarelEventType ClickEvent { get; }

        public TorvarelViewTypeServicesNearYouPostboxLocation()
        {
            // This is the location view but uses the name "PopupClick", matching the post office
            // popup's event.
            ClickEvent = TorvarelEventType.BuildEvent(this, "PopupClick");
        }
    }
}
