/*
 * Describes the choose-date step of booking a collection, using the Options template and no extra
 * view data.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

#nullable enable

public class TorvarelViewTypeConsumerCollectionsBookCollectionChooseDate : TorvarelViewTypeConsumerCollectionsBase
{
    public override string PageApplicationStep => "ChooseDate";
    public override string[] Tags => new[] { "Collection", "BookCollection", "ChooseDate" };
    public override TorvarelTemplateType? PageTemplate => TorvarelTemplateType.Options;
}
