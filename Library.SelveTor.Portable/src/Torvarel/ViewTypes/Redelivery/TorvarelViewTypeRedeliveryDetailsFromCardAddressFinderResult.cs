/*
 * Describes the redelivery address-finder results page: its "Result" application step, the custom
 * step names and the results template. It adds no events.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.Redelivery
{
    public class TorvarelViewTypeRedeliveryDetailsFromCardAddressFinderResult : TorvarelViewTypeRedeliveryBase
    {
        #region Properties

        public override string PageApplicationStep => "Result";

        public override string[] PageNameCustomSteps => new[] { "DetailsFromCard", "AddressFinder", "Result" };

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Results;

        #endregion
    }
}
