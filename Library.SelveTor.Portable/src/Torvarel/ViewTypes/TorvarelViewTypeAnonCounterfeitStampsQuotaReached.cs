/*
 * Describes the guest page shown when the counterfeit stamp checker's daily quota is reached,
 * giving its step, stamps template and tags, and builds two events on it.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

/// <summary>
/// Inherits from the guest scan-a-barcode base, not the counterfeit stamp scanner base that the
/// signed-in checker pages use.
/// </summary>
public class TorvarelViewTypeAnonCounterfeitStampsQuotaReached : TorvarelViewTypeAnonScanABarcodeBase
{
    public override string PageApplicationStep => "Guest|CounterfeitStampChecker|DailyQuotaReached";
    public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.StampsPage;
    public override string[] Tags => new string[] { "Guest", "Stamps", "CounterfeitStampScanner", "StampChecker", "DailyQuotaReached" };

    public TorvarelEventType LoginRegisterEvent { get; }
    public TorvarelEventType CancelEvent { get; }

    public TorvarelViewTypeAnonCounterfeitStampsQuotaReached() : base()
    {
        LoginRegisterEvent = TorvarelEventType.BuildEvent(this, "LoginRegister");
        CancelEvent = TorvarelEventType.BuildEvent(this, "CancelEvent");
    }
}
