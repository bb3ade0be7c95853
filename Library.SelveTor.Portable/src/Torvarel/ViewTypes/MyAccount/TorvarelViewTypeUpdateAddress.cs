/*
 * Describes the account address page. Its step is "Address", it shares the address template with
 * the edit view, and it makes one EditAddress event when constructed.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.MyAccount
{
    public class TorvarelViewTypeUpdateAddress : TorvarelViewTypeMyAccountBase
    {
        /// <summary>
        /// The list ends in "Address", taken from the step.
        /// </summary>
        public override string[] Tags => new[]
        {
            "Account",
            "ManageAccount",
            PageApplicationStep
        };

        public override string PageApplicationStep => "Address";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.AddressPage;

        public TorvarelEventType EditAddressEvent { get; }

        public TorvarelViewTypeUpdateAddress()
        {
            EditAddressEvent = TorvarelEventType.BuildEvent(this, "EditAddress");
        }
    }
}
