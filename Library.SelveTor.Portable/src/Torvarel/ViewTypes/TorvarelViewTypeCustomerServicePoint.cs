/*
 * Describes the customer service point location page. Its step equals its application name and it
 * uses the Homepage template. GetDirections and Close events are built once in the constructor.
 */
using Library.SelveTor.Portable.Enums;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

#nullable enable

public class TorvarelViewTypeCustomerServicePoint : TorvarelViewType
{
    public override string PageApplicationName => "CustomerServicePoint";
    public override string PageApplicationStep => PageApplicationName;

    public override TorvarelTemplateType? PageTemplate => TorvarelTemplateType.Homepage;
    public override string[]? Tags => new[] { "CustomerServicePoint", "LocationDetails" };

    public TorvarelEventType CustomerServicePointGetDirectionsEvent { get; }
    public TorvarelEventType CustomerServicePointCloseEvent { get; }

    public TorvarelViewTypeCustomerServicePoint()
    {
        CustomerServicePointGetDirectionsEvent = TorvarelEventType.BuildEvent(this, "GetDirections");
        CustomerServicePointCloseEvent = TorvarelEventType.BuildEvent(this, "Close");
    }
}
