/*
 * Describes the collection basket page. IncludeProductData is switched on, so the base GetViewData
 * adds the serialized basket items. AddItem and DeleteAll events are built once in the
 * constructor.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

#nullable enable

public class TorvarelViewTypeConsumerCollectionsBookCollectionBasket : TorvarelViewTypeConsumerCollectionsBase
{
    public override string PageApplicationStep => "CollectionBasket";
    public override string[] Tags => new[] { "Collection", "BookCollection", "CollectionBasket" };
    public override TorvarelTemplateType? PageTemplate => TorvarelTemplateType.Options;
    public override bool IncludeProductData => true;
    
    public TorvarelEventType AddItemEvent { get; }
    public TorvarelEventType DeleteAllEvent { get; }

    public TorvarelViewTypeConsumerCollectionsBookCollectionBasket()
    {
        AddItemEvent = TorvarelEventType.BuildEvent(this, "AddItem");
        DeleteAllEvent = TorvarelEventType.BuildEvent(this, "DeleteAll");
    }
}
