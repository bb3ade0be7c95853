/*
 * Describes the book-collection address result list page, using the Results template, under the
 * shared Collection application name.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

#nullable enable

public class TorvarelViewTypeConsumerCollectionsBookCollectionAddressResultList : TorvarelViewTypeConsumerCollectionsBase
{
    public override string PageApplicationStep => "AddressResultList";
    public override string[] Tags => new[] { "Collection", "BookCollection", "AddressResultList" };
    public override TorvarelTemplateType? PageTemplate => TorvarelTemplateType.Results;
}
