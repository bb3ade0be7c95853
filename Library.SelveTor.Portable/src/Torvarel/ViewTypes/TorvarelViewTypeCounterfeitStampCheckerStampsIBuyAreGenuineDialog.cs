/*
 * Describes the stamps-I-buy-are-genuine dialog in the stamp checker, with a buy stamps event and
 * a close event built in the constructor.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

public class TorvarelViewTypeCounterfeitStampCheckerStampsIBuyAreGenuineDialog : TorvarelViewTypeCounterfeitStampScannerBase
{
    public override string PageApplicationStep => "CounterfeitStampChecker-StampsIBuyAreGenuineDialog";
    public override string[] Tags => new string[] { "OtherServices", "CounterfeitStampScanner", "StampChecker", "StampsIBuyAreGenuineDialog" };

    public TorvarelEventType BuyStampsEvent { get; }
    public TorvarelEventType CloseEvent { get; }

    public TorvarelViewTypeCounterfeitStampCheckerStampsIBuyAreGenuineDialog() : base()
    {
        BuyStampsEvent = TorvarelEventType.BuildEvent(this, "BuyStamps");
        CloseEvent = TorvarelEventType.BuildEvent(this, "Close");
    }
}
