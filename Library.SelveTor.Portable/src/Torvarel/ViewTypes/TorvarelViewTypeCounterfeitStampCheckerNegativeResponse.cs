/*
 * Describes the checker page for a negative stamp result. It adds a step and tags to the scanner
 * base and builds five events in the constructor.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

public class TorvarelViewTypeCounterfeitStampCheckerNegativeResponse : TorvarelViewTypeCounterfeitStampScannerBase
{
    public override string PageApplicationStep => "CounterfeitStampChecker-NegativeResponse";
    public override string[] Tags => new string[] { "OtherServices", "CounterfeitStampScanner", "StampChecker", "NegativeResponse" };

    public TorvarelEventType TooltipEvent { get; }
    public TorvarelEventType CheckAnotherStampEvent { get; }
    public TorvarelEventType ReportCounterfeitStampDetailsEvent { get; }
    public TorvarelEventType FindOutMoreAboutCounterfeitStampsEvent { get; }
    /// <summary>
    /// This event is the one this page adds to the four events of the digital stamp barcode page.
    /// </summary>
    public TorvarelEventType StampsIBuyAreGenuineEvent { get; }

    public TorvarelViewTypeCounterfeitStampCheckerNegativeResponse() : base()
    {
        TooltipEvent = TorvarelEventType.BuildEvent(this, "StampScanner");
        CheckAnotherStampEvent = TorvarelEventType.BuildEvent(this, "CheckAnotherStamp");
        ReportCounterfeitStampDetailsEvent = TorvarelEventType.BuildEvent(this, "ReportCounterfeitStampDetails");
        FindOutMoreAboutCounterfeitStampsEvent = TorvarelEventType.BuildEvent(this, "FindOutMoreAboutCounterfeitStamps");
        StampsIBuyAreGenuineEvent = TorvarelEventType.BuildEvent(this, "StampsIBuyAreGenuine");
    }
}
