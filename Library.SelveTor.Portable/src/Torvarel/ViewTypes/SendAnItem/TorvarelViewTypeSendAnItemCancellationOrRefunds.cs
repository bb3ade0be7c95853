/*
 * Describes the cancellation-or-refund form screen, an Information page. Its step is
 * "CancellationOrRefundForm" while its custom step list holds "CancellationOrRefunds"; the two
 * values are set separately. It adds only the DownloadTheForm event and no product data.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.SendAnItem
{
    #region TorvarelViewTypeSendAnItemCancellationOrRefunds

    public class TorvarelViewTypeSendAnItemCancellationOrRefunds : TorvarelViewTypeSendAnItemBase
    {
        public override string PageApplicationStep => "CancellationOrRefundForm";
        public override string[] PageNameCustomSteps => new[] { "CancellationOrRefunds" };
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;

        public TorvarelEventType DownloadTheFormEvent { get; }

        public TorvarelViewTypeSendAnItemCancellationOrRefunds() : base()
        {
            this.DownloadTheFormEvent = TorvarelEventType.BuildEvent(this, "DownloadTheForm");
        }
    }

    #endregion TorvarelViewTypeSendAnItemCancellationOrRefunds
}
