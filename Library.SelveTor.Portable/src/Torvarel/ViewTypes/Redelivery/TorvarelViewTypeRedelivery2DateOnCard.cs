/*
 * Describes the redelivery date-on-card step as an options page, with the page name inherited from
 * the redelivery base and no events.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.Redelivery
{
    public class TorvarelViewTypeRedelivery2DateOnCard : TorvarelViewTypeRedeliveryBase
    {
        public override string PageApplicationStep => "DateOnCard";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;

        public override string[] Tags => new[]
        {
            "Redelivery",
            "DateOnCard"
        };
    }
}
