/*
 * Describes the your-collection enter-reference page. Its step name matches the book-collection
 * one, but its "YourCollection" tag keeps them apart.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

#nullable enable

public class TorvarelViewTypeConsumerCollectionsYourCollectionEnterReference : TorvarelViewTypeConsumerCollectionsBase
{
    public override string PageApplicationStep => "EnterReference";
    public override string[] Tags => new[] { "Collection", "YourCollection", "EnterReference" };
    public override TorvarelTemplateType? PageTemplate => TorvarelTemplateType.Options;
}
