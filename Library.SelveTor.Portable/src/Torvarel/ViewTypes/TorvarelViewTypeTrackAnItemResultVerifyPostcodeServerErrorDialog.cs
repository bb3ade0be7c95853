/*
 * Describes the analytics identity of the postcode verification server error dialog. It shares the
 * verify postcode error page template, uses the "Error2" tag and step names, and has a single OK
 * event built once in the constructor.
 */
using Library.SelveTor.Portable.Models;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public class TorvarelViewTypeTrackAnItemResultVerifyPostcodeServerErrorDialog : TorvarelViewTypeAnonTrackAnItemBase
    {
        public override string[] Tags => new[]
        {
            "TrackAnItem",
            "Result",
            "ProofOfDelivery",
            "VerifyPostcode",
            "Error2"
        };

        public override string PageApplicationStep => "VerifyPostcodeError2";

        public override string PageApplicationName => "TrackAnItem";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.VerifyPostcodeErrorPage;

        public TorvarelEventType OkEvent { get; }

        public TorvarelViewTypeTrackAnItemResultVerifyPostcodeServerErrorDialog()
        {
            // Built from this instance and the name "Ok", and never reassigned because the
            // property is get-only.
            OkEvent = TorvarelEventType.BuildEvent(this, "Ok");
        }
    }
}
