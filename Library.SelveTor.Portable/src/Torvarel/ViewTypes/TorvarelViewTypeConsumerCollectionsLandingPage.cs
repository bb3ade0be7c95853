/*
 * Describes the collection landing page. It reports BookCollection as its step and uses the
 * CollectionPage template. Three events are built in the constructor, and the basket event is
 * given the Icon trigger.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

#nullable enable

public class TorvarelViewTypeConsumerCollectionsLandingPage : TorvarelViewTypeConsumerCollectionsBase
{
    public override string PageApplicationStep => "BookCollection";
    public override TorvarelTemplateType? PageTemplate => TorvarelTemplateType.CollectionPage;
    public override string[] Tags => new[] { "Collection", "BookCollection" };
    public TorvarelEventType ArrangeCollectionEvent { get; }
    public TorvarelEventType BuyPostageLabelEvent { get; }

    public TorvarelEventType BasketEvent { get; }

    public TorvarelViewTypeConsumerCollectionsLandingPage()
    {
        ArrangeCollectionEvent = TorvarelEventType.BuildEvent(this, "ArrangeCollection");
        BuyPostageLabelEvent = TorvarelEventType.BuildEvent(this, "BuyPostageLabel");
        BasketEvent = TorvarelEventType.BuildEvent(this, "Basket", TorvarelActionTriggerType.Icon);
    }
}
