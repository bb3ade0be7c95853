/*
 * Describes the redelivery step where a reference is entered, on the options template, with step
 * and last tag "EnterReference".
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.Redelivery
{
    public class TorvarelViewTypeRedeliveryTrackingReference : TorvarelViewTypeRedeliveryBase
    {
        public override string PageApplicationStep => "EnterReference";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;

        public override string[] Tags => new[]
        {
            "Redelivery",
            "EnterReference"
        };
    }
}
