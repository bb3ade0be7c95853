/*
 * Describes the book-collection enter-reference page, using the Options template, with no extra
 * view data.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

#nullable enable

public class TorvarelViewTypeConsumerCollectionsBookCollectionEnterReference : TorvarelViewTypeConsumerCollectionsBase
{
    public override string PageApplicationStep => "EnterReference";
    public override string[] Tags => new[] { "Collection", "BookCollection", "EnterReference" };
    public override TorvarelTemplateType? PageTemplate => TorvarelTemplateType.Options;
}
