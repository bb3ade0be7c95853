/*
 * Describes the book-collection address summary page, using the Options template, under the shared
 * Collection application name.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

#nullable enable

public class TorvarelViewTypeConsumerCollectionsBookCollectionAddressSummary : TorvarelViewTypeConsumerCollectionsBase
{
    public override string PageApplicationStep => "AddressSummary";
    public override string[] Tags => new[] { "Collection", "BookCollection", "AddressSummary" };
    public override TorvarelTemplateType? PageTemplate => TorvarelTemplateType.Options;
}
