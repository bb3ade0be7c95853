/*
 * Describes the why-certain-dates overlay of redelivery on the information template; it has no
 * events.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.Redelivery
{
    public class TorvarelViewTypeRedeliveryWhyCertainDates : TorvarelViewTypeRedeliveryBase
    {
        public override string PageApplicationStep => "WhyCertainDatesOverlay";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;

        public override string[] Tags => new[]
        {
            "Redelivery",
            "WhyCertainDatesOverlay"
        };
    }
}
