/*
 * Describes the product-not-available error in the proof-of-posting scan step, with a single OK
 * event.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

public class TorvarelViewTypeProofOfPostingProductNotAvailableError : TorvarelViewTypeProofOfPostingBase
{
    public override string PageApplicationStep => "ProductNotAvailable";
    public override string[] Tags => new string[] { "ePOP", "GetProofOfPosting", "ScanItemBarcode", "ProductNotAvailable" };
    /// <summary>
    /// Uses the scan item barcode template, like the scan page and the location error.
    /// </summary>
    public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.ScanItemBarcodePage;

    public TorvarelEventType OkEvent { get; }

    public TorvarelViewTypeProofOfPostingProductNotAvailableError() : base()
    {
        OkEvent = TorvarelEventType.BuildEvent(this, "Ok");
    }
}
