/*
 * Describes the choose-safe-place step of booking a collection, using the Options template and no
 * extra view data.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

#nullable enable

public class TorvarelViewTypeConsumerCollectionsBookCollectionChooseSafePlace : TorvarelViewTypeConsumerCollectionsBase
{
    public override string PageApplicationStep => "ChooseSafePlace";
    public override string[] Tags => new[] { "Collection", "BookCollection", "ChooseSafePlace" };
    public override TorvarelTemplateType? PageTemplate => TorvarelTemplateType.Options;
}
