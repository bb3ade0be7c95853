/*
 * Describes the guest page that asks for a postcode before proof of delivery is shown, and builds
 * a verify event and a close event for it in the constructor.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

public class TorvarelViewTypeAnonTrackAnItemResultProofOfDeliveryVerifyPostcode : TorvarelViewTypeAnonTrackAnItemBase
{
    /// <summary>
    /// The first tag is the inherited journeyName value, so this page's tag list follows whatever
    /// journey the base reports.
    /// </summary>
    public override string[] Tags => new string[] { journeyName, "Result", "ProofOfDelivery", "VerifyPostcode" };
    public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.VerifyPostcodePage;
    public override string PageApplicationName => "Guest|TrackAnItem";
    public override string PageApplicationStep => "Guest|VerifyPostcode";

    public TorvarelEventType VerifyEvent { get; }
    public TorvarelEventType CloseEvent { get; }

    public TorvarelViewTypeAnonTrackAnItemResultProofOfDeliveryVerifyPostcode() : base()
    {
        VerifyEvent = TorvarelEventType.BuildEvent(this, "EditYourItem");
        CloseEvent = TorvarelEventType.BuildEvent(this, "Close");
    }
}
