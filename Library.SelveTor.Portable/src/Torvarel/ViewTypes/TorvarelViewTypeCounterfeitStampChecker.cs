/*
 * Describes the signed-in counterfeit stamp checker page, which has one tooltip event; the name
 * and template come from the scanner base.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

public class TorvarelViewTypeCounterfeitStampChecker : TorvarelViewTypeCounterfeitStampScannerBase
{
    public override string PageApplicationStep => "CounterfeitStampChecker";
    public override string[] Tags => new string[] { "OtherServices", "CounterfeitStampScanner", "StampChecker" };

    public TorvarelEventType TooltipEvent { get; }

    public TorvarelViewTypeCounterfeitStampChecker() : base()
    {
        // This event is built with the Tooltip trigger type, while the other pages' events use
        // BuildEvent's default.
        TooltipEvent = TorvarelEventType.BuildEvent(this, "StampScanner", TorvarelActionTriggerType.Tooltip);
    }
}
