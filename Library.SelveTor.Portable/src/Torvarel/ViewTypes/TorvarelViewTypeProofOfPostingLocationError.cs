/*
 * Describes the location error page in the proof-of-posting scan step. It builds try-again,
 * continue-without-location and close events in the constructor.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

public class TorvarelViewTypeProofOfPostingLocationError : TorvarelViewTypeProofOfPostingBase
{
    public override string PageApplicationStep => "LocationErrorMessage";
    public override string[] Tags => new string[] { "ePOP", "GetProofOfPosting", "ScanItemBarcode", "LocationErrorMessage" };
    /// <summary>
    /// Shares the scan item barcode template with the scan page and the product-not-available
    /// error.
    /// </summary>
    public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.ScanItemBarcodePage;

    public TorvarelEventType TryAgainEvent { get; }
    public TorvarelEventType ContinueWithoutConfirmingLocationEvent { get; }
    public TorvarelEventType CloseEvent { get; }

    public TorvarelViewTypeProofOfPostingLocationError() : base()
    {
        TryAgainEvent = TorvarelEventType.BuildEvent(this, "TryAgain");
        ContinueWithoutConfirmingLocationEvent = TorvarelEventType.BuildEvent(this, "ContinueWithoutConfirmingLocation");
        CloseEvent = TorvarelEventType.BuildEvent(this, "Close");
    }
}
