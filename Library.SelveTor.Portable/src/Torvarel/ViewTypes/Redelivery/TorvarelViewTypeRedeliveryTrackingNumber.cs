/*
 * Describes the redelivery tracking-number option step on the options template; its step and last
 * tag are "TrackingNumberOption".
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.Redelivery
{
    public class TorvarelViewTypeRedeliveryTrackingNumber : TorvarelViewTypeRedeliveryBase
    {
        public override string PageApplicationStep => "TrackingNumberOption";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;

        public override string[] Tags => new[]
        {
            "Redelivery",
            "TrackingNumberOption"
        };
    }
}
