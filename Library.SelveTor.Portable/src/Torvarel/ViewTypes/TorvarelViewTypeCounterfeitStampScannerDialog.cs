/*
 * Describes the counterfeit stamp scanner intro dialog. It builds three events in the constructor,
 * one for the app-or-website link and two for continuing.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

public class TorvarelViewTypeCounterfeitStampScannerDialog : TorvarelViewTypeCounterfeitStampScannerBase
{
    public override string PageApplicationStep => "CounterfeitStampScanner";
    /// <summary>
    /// Restates the base template here, so a later change to the base template would not reach this
    /// dialog.
    /// </summary>
    public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.StampsPage;
    public override string[] Tags => new string[] { "OtherServices", "CounterfeitStampScanner" };

    public TorvarelEventType SelveTorAppOrWebsiteEvent { get; }
    public TorvarelEventType ContinueEvent { get; }
    public TorvarelEventType ContinueAndDontShowAgainEvent { get; }

    public TorvarelViewTypeCounterfeitStampScannerDialog() : base()
    {
        SelveTorAppOrWebsiteEvent = TorvarelEventType.BuildEvent(this, "SelveTorAppOrWebsite");
        ContinueEvent = TorvarelEventType.BuildEvent(this, "Continue");
        ContinueAndDontShowAgainEvent = TorvarelEventType.BuildEvent(this, "ContinueAndDontShowAgain");
    }
}
