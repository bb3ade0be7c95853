/*
 * Describes the dialog shown when a counterfeit stamp barcode scan fails, with one try-again event
 * built in the constructor.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

public class TorvarelViewTypeCounterfeitStampCheckerBarcodeScanErrorDialog : TorvarelViewTypeCounterfeitStampScannerBase
{
    public override string PageApplicationStep => "CounterfeitStamp-BarcodeScanError";
    public override string[] Tags => new string[] { "OtherServices", "CounterfeitStampScanner", "StampChecker", "BarcodeScanError" };

    public TorvarelEventType TryAgainEvent { get; }

    public TorvarelViewTypeCounterfeitStampCheckerBarcodeScanErrorDialog() : base()
    {
        TryAgainEvent = TorvarelEventType.BuildEvent(this, "TryAgain");
    }
}
