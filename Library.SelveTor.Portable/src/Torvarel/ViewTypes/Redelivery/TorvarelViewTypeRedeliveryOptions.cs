/*
 * Describes the redelivery options page by its application step and options template only.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.Redelivery
{
    public class TorvarelViewTypeRedeliveryOptions : TorvarelViewTypeRedeliveryBase
    {
        #region Properties

        public override string PageApplicationStep => "RedeliveryOptions";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;

        #endregion
    }
}
