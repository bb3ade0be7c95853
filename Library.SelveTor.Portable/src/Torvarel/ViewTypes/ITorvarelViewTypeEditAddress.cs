/*
 * Exposes five get-only TorvarelEventType properties, one for each action on an address edit view.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public interface ITorvarelViewTypeEditAddress
    {
        TorvarelEventType EditEvent { get; }
        TorvarelEventType SaveEvent { get; }
        TorvarelEventType AddressSearchEvent { get; }
        TorvarelEventType GoEventIosOnly { get; }
        TorvarelEventType CloseEvent { get; }
    }
}
