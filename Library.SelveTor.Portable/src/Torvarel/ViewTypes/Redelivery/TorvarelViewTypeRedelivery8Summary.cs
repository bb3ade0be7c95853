/*
 * Describes the redelivery summary as an information page whose step and last tag are
 * "OrderSummary".
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.Redelivery
{
    public class TorvarelViewTypeRedelivery8Summary : TorvarelViewTypeRedeliveryBase
    {
        public override string PageApplicationStep => "OrderSummary";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;

        public override string[] Tags => new[]
        {
            "Redelivery",
            "OrderSummary"
        };
    }
}
