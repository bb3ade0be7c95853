/*
 * Describes the book-collection enter-address page. Its FindAddress event shares a name with the
 * address search page's event, but it is built with BuildAddressFinderNavigationEvent and has the
 * TorvarelEventTypeAddressFinderNavigation type.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

#nullable enable

public class TorvarelViewTypeConsumerCollectionsBookCollectionEnterAddress : TorvarelViewTypeConsumerCollectionsBase
{
    public override string PageApplicationStep => "EnterAddress";
    public override string[] Tags => new[] { "Collection", "BookCollection", "EnterAddress" };
    public override TorvarelTemplateType? PageTemplate => TorvarelTemplateType.Options;
    public TorvarelEventTypeAddressFinderNavigation FindAddressEvent { get; }

    public TorvarelViewTypeConsumerCollectionsBookCollectionEnterAddress()
    {
        FindAddressEvent = TorvarelEventType.BuildAddressFinderNavigationEvent(this, "FindAddress");
    }
}
