/*
 * Describes the address-editing page. Besides the step, tags and template, it overrides the
 * breadcrumb and menu tree with custom paths, and it builds five events once in the constructor,
 * including one named "Go".
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.MyAccount
{
    /// <summary>
    /// Edit address view; it also implements ITorvarelViewTypeEditAddress, so other code can use it
    /// through that interface.
    /// </summary>
    public class TorvarelViewTypeEditAddress : TorvarelViewTypeMyAccountBase,
                                              ITorvarelViewTypeEditAddress
    {
        public override string PageApplicationStep => "EditAddress";

        /// <summary>
        /// The last tag is "EditAddress", the same text as the step, written out as a literal.
        /// </summary>
        public override string[] Tags => new[]
        {
            "Account",
            "ManageAccount",
            "Address",
            "EditAddress"
        };

        /// <summary>
        /// The breadcrumb and the menu tree get the same three-part path, which ends in
        /// "AddressEdit", with the words in the reverse order of the step. A new path is built on
        /// every read.
        /// </summary>
        public override TorvarelBreadCrumbType PageBreadCrumb =>
            TorvarelBreadCrumbType.Custom(
                new[]
                {
                    "Account",
                    "ManageAccount",
                    "AddressEdit"
                });

        public override TorvarelTreeType PageMenuTree =>
            TorvarelTreeType.Custom(
                new[]
                {
                    "Account",
                    "ManageAccount",
                    "AddressEdit"
                });

        public override TorvarelTemplateType PageTemplate =>
            TorvarelTemplateType.AddressPage;

        public TorvarelEventType EditEvent { get; }

        public TorvarelEventType SaveEvent { get; }

        public TorvarelEventType AddressSearchEvent { get; }

        public TorvarelEventType GoEventIosOnly { get; }
                                             
        public TorvarelEventType CloseEvent { get; }

        public TorvarelViewTypeEditAddress()
        {
            EditEvent = TorvarelEventType.BuildEvent(this, "Edit");

            SaveEvent = TorvarelEventType.BuildEvent(this, "Save");

            AddressSearchEvent = TorvarelEventType.BuildEvent(this, "AddressSearch");

            // This event is built unconditionally; the constructor has no platform check.
            GoEventIosOnly = TorvarelEventType.BuildEvent(this, "Go");

            CloseEvent = TorvarelEventType.BuildEvent(this, "Close");
        }
    }
}
