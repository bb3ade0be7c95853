/*
 * Describes the book-collection GotADog step, using the Options template, with no extra view data.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

#nullable enable

public class TorvarelViewTypeConsumerCollectionsBookCollectionGotADog : TorvarelViewTypeConsumerCollectionsBase
{
    public override string PageApplicationStep => "GotADog";
    public override string[] Tags => new[] { "Collection", "BookCollection", "GotADog" };
    public override TorvarelTemplateType? PageTemplate => TorvarelTemplateType.Options;
}
