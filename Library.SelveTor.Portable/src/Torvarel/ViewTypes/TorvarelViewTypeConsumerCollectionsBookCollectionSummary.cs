/*
 * Describes the collection summary page, which includes product data. Its four events are built
 * once in the constructor, one for checking sending restrictions and three link-triggered ones for
 * its detail topics.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

#nullable enable

public class TorvarelViewTypeConsumerCollectionsBookCollectionSummary : TorvarelViewTypeConsumerCollectionsBase
{
    public override string PageApplicationStep => "CollectionSummary";
    public override string[] Tags => new[] { "Collection", "BookCollection", "CollectionSummary" };
    public override TorvarelTemplateType? PageTemplate => TorvarelTemplateType.Options;
    public override bool IncludeProductData => true;

    public TorvarelEventType CheckSendingRestrictionsEvent { get; }
    public TorvarelEventType ItemSizesEvent { get; }
    public TorvarelEventType RestrictedGoodsEvent { get; }
    public TorvarelEventType ProhibitedGoodsEvent { get; }

    public TorvarelViewTypeConsumerCollectionsBookCollectionSummary()
    {
        CheckSendingRestrictionsEvent = TorvarelEventType.BuildEvent(this, "CheckSendingRestrictions");
        // These three events are link-triggered and their names share the CheckSendingRestrictions
        // prefix. The main CheckSendingRestrictions event above uses BuildEvent's default trigger.
        ItemSizesEvent = TorvarelEventType.BuildEvent(this, "CheckSendingRestrictionsItemSizes", TorvarelActionTriggerType.Link);
        RestrictedGoodsEvent =
            TorvarelEventType.BuildEvent(this, "CheckSendingRestrictionsRestrictedGoods", TorvarelActionTriggerType.Link);
        ProhibitedGoodsEvent =
            TorvarelEventType.BuildEvent(this, "CheckSendingRestrictionsProhibitedGoods", TorvarelActionTriggerType.Link);
    }
}
