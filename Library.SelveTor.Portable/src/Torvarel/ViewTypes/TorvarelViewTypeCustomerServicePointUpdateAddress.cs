/*
 * Describes the page for updating a customer service point address. Its step equals its
 * application name, while its tags are the Account/ManageAccount/Address ones. One event is built
 * in the constructor.
 */
using Library.SelveTor.Portable.Enums;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

#nullable enable

public class TorvarelViewTypeCustomerServicePointUpdateAddress : TorvarelViewType
{
    public override string PageApplicationName => "CustomerServicePointUpdateAddress";
    public override string PageApplicationStep => PageApplicationName;

    public override TorvarelTemplateType? PageTemplate => TorvarelTemplateType.Homepage;
    public override string[]? Tags => new[] { "Account", "ManageAccount", "Address" };

    public TorvarelEventType CustomerServicePointUpdateAddressEvent { get; }

    public TorvarelViewTypeCustomerServicePointUpdateAddress()
    {
        CustomerServicePointUpdateAddressEvent = TorvarelEventType.BuildEvent(this, "UpdateAddress");
    }
}
