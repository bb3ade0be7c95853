/*
 * Describes the redelivery when-to-deliver step as an options page with two tags and no events of
 * its own.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.Redelivery
{
    public class TorvarelViewTypeRedelivery5WhenToDeliver : TorvarelViewTypeRedeliveryBase
    {
        public override string PageApplicationStep => "WhenToDeliver";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;

        public override string[] Tags => new[]
        {
            "Redelivery",
            "WhenToDeliver"
        };
    }
}
