/*
 * Describes the where-to-deliver redelivery step on the options template; its page name comes from
 * the redelivery base.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.Redelivery
{
    public class TorvarelViewTypeRedelivery6WhereToDeliver : TorvarelViewTypeRedeliveryBase
    {
        public override string PageApplicationStep => "WhereToDeliver";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;

        public override string[] Tags => new[]
        {
            "Redelivery",
            "WhereToDeliver"
        };
    }
}
