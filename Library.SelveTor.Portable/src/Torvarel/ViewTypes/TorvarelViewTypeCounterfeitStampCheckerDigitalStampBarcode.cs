/*
 * Describes the checker result page for a digital stamp barcode. It adds a step and tags to the
 * scanner base and builds four events in the constructor, each from this view and a fixed name.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

public class TorvarelViewTypeCounterfeitStampCheckerDigitalStampBarcode : TorvarelViewTypeCounterfeitStampScannerBase
{
    public override string PageApplicationStep => "CounterfeitStampChecker-DigitalStampBarcode";
    public override string[] Tags => new string[] { "OtherServices", "CounterfeitStampScanner", "StampChecker", "DigitalStampBarcode" };

    public TorvarelEventType TooltipEvent { get; }
    public TorvarelEventType CheckAnotherStampEvent { get; }
    public TorvarelEventType ReportCounterfeitStampDetailsEvent { get; }
    public TorvarelEventType FindOutMoreAboutCounterfeitStampsEvent { get; }

    public TorvarelViewTypeCounterfeitStampCheckerDigitalStampBarcode() : base()
    {
        // Built without a trigger type, so BuildEvent's default applies, while the checker page
        // passes the Tooltip trigger for the same StampScanner name.
        TooltipEvent = TorvarelEventType.BuildEvent(this, "StampScanner");
        CheckAnotherStampEvent = TorvarelEventType.BuildEvent(this, "CheckAnotherStamp");
        ReportCounterfeitStampDetailsEvent = TorvarelEventType.BuildEvent(this, "ReportCounterfeitStampDetails");
        FindOutMoreAboutCounterfeitStampsEvent = TorvarelEventType.BuildEvent(this, "FindOutMoreAboutCounterfeitStamps");
    }
}
