/*
 * Describes the post office popup in services near you. It keeps the page name of its base and
 * adds one tag and one click event, built once.
 */
using System.Linq;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes.ServicesNearYou
{
    public class TorvarelViewTypeServicesNearYouPostOfficePopup :
        TorvarelViewTypeServicesNearYouBase
    {
        public override string[] Tags =>
            BaseTags
                .Concat(
                    new[]
                    {
                        "PostOfficePopup"
                    })
                .ToArray();

        public override string PageApplicationStep => "PostOfficePopup";

        public override TorvarelTemplateType PageTemplate =>
            TorvarelTemplateType.PostOfficePopupPage;

        public TorvarelEventType ClickEvent { get; }

        public TorvarelViewTypeServicesNearYouPostOfficePopup()
        {
            // The event name is "PopupClick", the same string the postbox location view uses.
            ClickEvent = TorvarelEventType.BuildEvent(this, "PopupClick");
        }
    }
}
