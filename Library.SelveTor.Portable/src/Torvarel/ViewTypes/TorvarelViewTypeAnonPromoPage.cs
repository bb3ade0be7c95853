/*
 * Describes the guest promotional landing screen for reporting. It is tagged and named as the
 * login and registration step and uses the options template. Its constructor creates four events
 * bound to this view, one per action the screen offers.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public class TorvarelViewTypeAnonPromoPage : TorvarelViewTypeAnonBase
    {
        public override string[] Tags => new string[] { "Login_Registration" };

        public override bool IsGuestPage => true;

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;

        public override string PageApplicationName => "Guest|Login_Registration";

        public override string PageApplicationStep => "Guest|Login_Registration";

        public TorvarelEventType GuestRegisterEvent { get; }

        public TorvarelEventType GuestTrackAnItemEvent { get; }

        public TorvarelEventType GuestLoginEvent { get; }

        public TorvarelEventType GuestScanBarcodedStampEvent { get; }

        public TorvarelViewTypeAnonPromoPage()
            : base()
        {
            // Passing this from the constructor works because the overridden page properties are
            // expression-bodied constants, readable before construction ends.
            GuestRegisterEvent = TorvarelEventType.BuildEvent(this, "GuestRegister");
            GuestTrackAnItemEvent = TorvarelEventType.BuildEvent(this, "GuestTrackAnItem");
            GuestLoginEvent = TorvarelEventType.BuildEvent(this, "GuestLogin");
            GuestScanBarcodedStampEvent = TorvarelEventType.BuildEvent(this, "GuestScanBarcodedStampEvent");
        }
    }
}
