/*
 * Describes the analytics identity of the guest track-an-item postcode verification error page:
 * tags, step and application names, page template, and five events. The events separate an empty
 * postcode from first and last attempts of the OK and verify actions. Tags builds a new array on
 * each read, and the events are created once per instance in the constructor.
 */
using Library.SelveTor.Portable.Models;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public class TorvarelViewTypeTrackAnItemResultVerifyPostcodeErrorState : TorvarelViewTypeAnonTrackAnItemBase
    {
        public override string[] Tags => new[]
        {
            "TrackAnItem",
            "Result",
            "ProofOfDelivery",
            "VerifyPostcode",
            "Error"
        };

        public override string PageApplicationStep => "Guest|VerifyPostcodeError";

        public override string PageApplicationName => "Guest|TrackAnItem";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.VerifyPostcodeErrorPage;

        public TorvarelEventType VerifyEmptyPostcodeEvent { get; }

        public TorvarelEventType OkFirstAttemptEvent { get; }

        public TorvarelEventType OkLastAttemptEvent { get; }

        public TorvarelEventType VerifyFirstAttemptEvent { get; }

        public TorvarelEventType VerifyLastAttemptEvent { get; }

        /// <summary>
        /// Each event is built from this instance and a fixed name, so the events carry this page's
        /// identity; the properties are get-only and keep these values for the instance's lifetime.
        /// </summary>
        public TorvarelViewTypeTrackAnItemResultVerifyPostcodeErrorState()
        {
            VerifyEmptyPostcodeEvent = TorvarelEventType.BuildEvent(this, "VerifyEmptyPostcode");
            OkFirstAttemptEvent = TorvarelEventType.BuildEvent(this, "OkFirstAttempt");
            OkLastAttemptEvent = TorvarelEventType.BuildEvent(this, "OkLastAttempt");
            VerifyFirstAttemptEvent = TorvarelEventType.BuildEvent(this, "VerifyFirstAttempt");
            VerifyLastAttemptEvent = TorvarelEventType.BuildEvent(this, "VerifyLastAttempt");
        }
    }
}
