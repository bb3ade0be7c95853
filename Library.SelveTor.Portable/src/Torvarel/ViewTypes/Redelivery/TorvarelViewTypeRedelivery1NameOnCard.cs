/*
 * Describes the redelivery name-on-card step as an options page. The page name comes from the
 * redelivery base, and the view has no events of its own.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.Redelivery
{
    public class TorvarelViewTypeRedelivery1NameOnCard : TorvarelViewTypeRedeliveryBase
    {
        public override string PageApplicationStep => "NameOnCard";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;

        public override string[] Tags => new[]
        {
            "Redelivery",
            "NameOnCard"
        };
    }
}
