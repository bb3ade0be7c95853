namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

/// <summary>
/// Describes the checker page for a positive stamp result. It adds a step and tags to the scanner
/// base and builds four events in the constructor.
/// </summary>
public class TorvarelViewTypeCounterfeitStampCheckerPositiveResponse : TorvarelViewTypeCounterfeitStampScannerBase
{
    public override string PageApplicationStep => "CounterfeitStampChecker-PositiveResponse";
    public override string[] Tags => new string[] { "OtherServices", "CounterfeitStampScanner", "StampChecker", "PositiveResponse" };

    public TorvarelEventType TooltipEvent { get; }
    public TorvarelEventType CheckAnotherStampEvent { get; }
    /// <summary>
    /// Unlike the negative response page, this page builds no report-details event.
    /// </summary>
    public TorvarelEventType FindOutMoreAboutCounterfeitStampsEvent { get; }
    public TorvarelEventType StampsIBuyAreGenuineEvent { get; }

    public TorvarelViewTypeCounterfeitStampCheckerPositiveResponse() : base()
    {
        TooltipEvent = TorvarelEventType.BuildEvent(this, "StampScanner");
        CheckAnotherStampEvent = TorvarelEventType.BuildEvent(this, "CheckAnotherStamp");
        FindOutMoreAboutCounterfeitStampsEvent = TorvarelEventType.BuildEvent(this, "FindOutMoreAboutCounterfeitStamps");
        StampsIBuyAreGenuineEvent = TorvarelEventType.BuildEvent(this, "StampsIBuyAreGenuine");
    }
}
