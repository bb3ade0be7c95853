/*
 * Describes the redelivery address-finder search page: its application step, the custom step
 * names, the search template, and a find-address event.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.Redelivery
{
    public class TorvarelViewTypeRedeliveryDetailsFromCardAddressFinder : TorvarelViewTypeRedeliveryBase
    {
        #region Properties

        public override string PageApplicationStep => "Search";

        /// <summary>
        /// Returns a new array on each read, so callers changing it do not affect later reads.
        /// </summary>
        public override string[] PageNameCustomSteps => new[] { "DetailsFromCard", "AddressFinder", "Search" };

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Search;

        public TorvarelEventType FindAddressEvent { get; }

        #endregion

        #region Constructors

        public TorvarelViewTypeRedeliveryDetailsFromCardAddressFinder()
        {
            // Built once per instance and held by a get-only property, so each read returns the
            // same event.
            FindAddressEvent = TorvarelEventType.BuildEvent(this, "FindAddress");
        }

        #endregion
    }
}
