/*
 * Describes the parcel-options screen: its step is "ItemDetailsOptions" but its custom step is
 * "ParcelOptions". It is an Options page with one event, ChooseService, built in the constructor.
 * Product data stays off.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.SendAnItem
{
    #region TorvarelViewTypeSendAnItemParcelOptions

    public class TorvarelViewTypeSendAnItemParcelOptions : TorvarelViewTypeSendAnItemBase
    {
        public override string PageApplicationStep => "ItemDetailsOptions";
        public override string[] PageNameCustomSteps => new[] { "ParcelOptions" };
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;

        public TorvarelEventType ChooseServiceEvent { get; }

        public TorvarelViewTypeSendAnItemParcelOptions() : base()
        {
            this.ChooseServiceEvent = TorvarelEventType.BuildEvent(this, "ChooseService");
        }
    }

    #endregion TorvarelViewTypeSendAnItemParcelOptions
}
