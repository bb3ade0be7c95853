/*
 * Describes the redelivery multi-item option step as an options page; it adds only its step,
 * template and two tags.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.Redelivery
{
    public class TorvarelViewTypeRedeliveryMultiItemOption : TorvarelViewTypeRedeliveryBase
    {
        public override string PageApplicationStep => "MultiItemOption";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;

        public override string[] Tags => new[]
        {
            "Redelivery",
            "MultiItemOption"
        };
    }
}
