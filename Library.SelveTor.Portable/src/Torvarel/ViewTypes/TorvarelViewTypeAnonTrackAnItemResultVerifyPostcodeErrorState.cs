/*
 * Describes the guest page shown when postcode verification fails. It sets its own name, step,
 * template and tags, and builds five events in the constructor.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

public class TorvarelViewTypeAnonTrackAnItemResultVerifyPostcodeErrorState : TorvarelViewTypeAnonTrackAnItemBase
{
    public override string[] Tags => new string[] { journeyName, "Result", "ProofOfDelivery", "VerifyPostcode", "Error" };
    public override string PageApplicationStep => "Guest|VerifyPostcodeError";
    public override string PageApplicationName => "Guest|TrackAnItem";
    /// <summary>
    /// Uses the same error-page template as the server error dialog, so only the step and the last
    /// tag tell the two pages apart.
    /// </summary>
    public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.VerifyPostcodeErrorPage;

    /// <summary>
    /// Each event is a get-only property assigned in the constructor from this view and a fixed
    /// name, so it is set once per instance and never changes afterwards.
    /// </summary>
    public TorvarelEventType VerifyEmptyPostcodeEvent { get; }
    public TorvarelEventType OkFirstAttemptEvent { get; }
    public TorvarelEventType OkLastAttemptEvent { get; }
    public TorvarelEventType VerifyFirstAttemptEvent { get; }
    public TorvarelEventType VerifyLastAttemptEvent { get; }

    public TorvarelViewTypeAnonTrackAnItemResultVerifyPostcodeErrorState() : base()
    {
        VerifyEmptyPostcodeEvent = TorvarelEventType.BuildEvent(this, "VerifyEmptyPostcode");
        OkFirstAttemptEvent = TorvarelEventType.BuildEvent(this, "OkFirstAttempt");
        OkLastAttemptEvent = TorvarelEventType.BuildEvent(this, "OkLastAttempt");
        VerifyFirstAttemptEvent = TorvarelEventType.BuildEvent(this, "VerifyFirstAttempt");
        VerifyLastAttemptEvent = TorvarelEventType.BuildEvent(this, "VerifyLastAttempt");
    }
}
