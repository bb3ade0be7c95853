/*
 * Describes the book-collection address search page, using the Search template. Its one
 * FindAddress event is built in the constructor by passing this view and the name to BuildEvent.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

#nullable enable

public class TorvarelViewTypeConsumerCollectionsBookCollectionAddressSearch : TorvarelViewTypeConsumerCollectionsBase
{
    public override string PageApplicationStep => "AddressSearch";
    public override string[] Tags => new[] { "Collection", "BookCollection", "AddressSearch" };
    public override TorvarelTemplateType? PageTemplate => TorvarelTemplateType.Search;
    public TorvarelEventType FindAddressEvent { get; }

    public TorvarelViewTypeConsumerCollectionsBookCollectionAddressSearch()
    {
        FindAddressEvent = TorvarelEventType.BuildEvent(this, "FindAddress");
    }
}
