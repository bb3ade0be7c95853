/*
 * Describes the book-collection item weight step, using the Options template, with no extra view
 * data.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

#nullable enable

public class TorvarelViewTypeConsumerCollectionsBookCollectionItemWeight : TorvarelViewTypeConsumerCollectionsBase
{
    public override string PageApplicationStep => "ItemWeight";
    public override string[] Tags => new[] { "Collection", "BookCollection", "ItemWeight" };
    public override TorvarelTemplateType? PageTemplate => TorvarelTemplateType.Options;
}
