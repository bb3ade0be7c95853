/*
 * Describes the signed-in postcode verification page shown before proof of delivery, with a verify
 * event and a close event.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

/// <summary>
/// Derives from the guest track-an-item base, but sets the name and step without the Guest prefix
/// and uses a literal TrackAnItem tag instead of journeyName.
/// </summary>
public class TorvarelViewTypeTrackAnItemResultProofOfDeliveryVerifyPostcode : TorvarelViewTypeAnonTrackAnItemBase
{
    public override string[] Tags => new string[] { "TrackAnItem", "Result", "ProofOfDelivery", "VerifyPostcode" };
    public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.VerifyPostcodePage;
    public override string PageApplicationName => "TrackAnItem";
    public override string PageApplicationStep => "VerifyPostcode";

    public TorvarelEventType VerifyEvent { get; }
    public TorvarelEventType CloseEvent { get; }

    public TorvarelViewTypeTrackAnItemResultProofOfDeliveryVerifyPostcode() : base()
    {
        VerifyEvent = TorvarelEventType.BuildEvent(this, "EditYourItem");
        CloseEvent = TorvarelEventType.BuildEvent(this, "Close");
    }
}
