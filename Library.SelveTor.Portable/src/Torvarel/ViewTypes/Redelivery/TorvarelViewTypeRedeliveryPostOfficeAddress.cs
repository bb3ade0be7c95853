/*
 * Describes the redelivery local post office page, an information page whose step is
 * "LocalPostOffice", with one ViewMore event built once in the constructor.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.Redelivery
{
    public class TorvarelViewTypeRedeliveryPostOfficeAddress : TorvarelViewTypeRedeliveryBase
    {
        public override string PageApplicationStep => "LocalPostOffice";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;

        public override string[] Tags => new[]
        {
            "Redelivery",
            "LocalPostOffice"
        };

        /// <summary>
        /// The event is made once per view, so every read returns the same event.
        /// </summary>
        public TorvarelEventType ViewMoreEvent { get; }

        public TorvarelViewTypeRedeliveryPostOfficeAddress()
        {
            ViewMoreEvent = TorvarelEventType.BuildEvent(this, "ViewMore");
        }
    }
}
