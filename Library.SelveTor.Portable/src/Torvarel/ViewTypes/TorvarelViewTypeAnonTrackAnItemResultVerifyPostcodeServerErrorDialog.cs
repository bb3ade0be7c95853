/*
 * Describes the guest postcode-verification dialog that has a single OK event.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

public class TorvarelViewTypeAnonTrackAnItemResultVerifyPostcodeServerErrorDialog : TorvarelViewTypeAnonTrackAnItemBase
{
    public override string[] Tags => new string[] { journeyName, "Result", "ProofOfDelivery", "VerifyPostcode", "Error2" };
    /// <summary>
    /// Differs from the postcode error state only by this step and the Error2 tag; both pages use
    /// the same template.
    /// </summary>
    public override string PageApplicationStep => "Guest|VerifyPostcodeError2";
    public override string PageApplicationName => "Guest|TrackAnItem";
    public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.VerifyPostcodeErrorPage;

    public TorvarelEventType OkEvent { get; }

    public TorvarelViewTypeAnonTrackAnItemResultVerifyPostcodeServerErrorDialog() : base()
    {
        OkEvent = TorvarelEventType.BuildEvent(this, "Ok");
    }
}
