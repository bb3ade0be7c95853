/*
 * Guest pages of the barcode scanning flow: a shared base, the entry scan page and two
 * special-stamp pages tagged VideoComplete and DailyCountReached. The base fixes the application
 * name and the guest flag. Each subclass supplies its own step, template, tag list and events.
 * Tags are written out in full, starting with Guest and ScanABarcode, instead of being built from
 * a journey field. Each constructor builds its events and binds them to the page that owns them.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    /// <summary>
    /// Base for the guest scan pages. It derives from TorvarelViewType directly rather than the
    /// anonymous base, and every subclass reports under "Guest|ScanABarcode".
    /// </summary>
    public abstract class TorvarelViewTypeAnonScanABarcodeBase : TorvarelViewType
    {
        public override string PageApplicationName => "Guest|ScanABarcode";

        public override bool IsGuestPage => true;

        protected TorvarelViewTypeAnonScanABarcodeBase()
            : base()
        {
        }
    }

    /// <summary>
    /// Reported under step Guest|VideoComplete with the video message template. Besides closing, it
    /// offers trying another stamp, login and registration.
    /// </summary>
    public class TorvarelViewTypeAnonArSpecialStampsViewsRemaining : TorvarelViewTypeAnonScanABarcodeBase
    {
        public override string PageApplicationStep => "Guest|VideoComplete";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.VideoMessagePage;

        public override string[] Tags => new string[] { "Guest", "ScanABarcode", "ARSpecialStamps", "Scan", "VideoComplete" };

        public TorvarelEventType CloseEvent { get; }

        public TorvarelEventType GuestTryAnotherStampEvent { get; }

        public TorvarelEventType GuestLogin { get; }

        public TorvarelEventType GuestRegistration { get; }

        public TorvarelViewTypeAnonArSpecialStampsViewsRemaining()
            : base()
        {
            CloseEvent = TorvarelEventType.BuildEvent(this, eventName: "GuestClose");
            GuestTryAnotherStampEvent = TorvarelEventType.BuildEvent(this, eventName: "GuestTryAnotherStamp");
            GuestLogin = TorvarelEventType.BuildEvent(this, eventName: "GuestLogin");
            GuestRegistration = TorvarelEventType.BuildEvent(this, eventName: "GuestRegistration");
        }
    }

    /// <summary>
    /// Has the same events as the VideoComplete page except try-another-stamp. It is reported under
    /// step Guest|DailyCountReached with the special stamps template.
    /// </summary>
    public class TorvarelViewTypeAnonArSpecialStampsViewsReached : TorvarelViewTypeAnonScanABarcodeBase
    {
        public override string PageApplicationStep => "Guest|DailyCountReached";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.ArSpecialStampsPage;

        public override string[] Tags => new string[] { "Guest", "ScanABarcode", "ARSpecialStamps", "Scan", "DailyCountReached" };

        public TorvarelEventType CloseEvent { get; }

        public TorvarelEventType GuestLogin { get; }

        public TorvarelEventType GuestRegistration { get; }

        public TorvarelViewTypeAnonArSpecialStampsViewsReached()
            : base()
        {
            CloseEvent = TorvarelEventType.BuildEvent(this, eventName: "GuestClose");
            GuestLogin = TorvarelEventType.BuildEvent(this, eventName: "GuestLogin");
            GuestRegistration = TorvarelEventType.BuildEvent(this, eventName: "GuestRegistration");
        }
    }

    /// <summary>
    /// Entry page of the scan flow. Its step equals the base's application name, and its tags are
    /// just the first two tags of the other scan pages.
    /// </summary>
    public class TorvarelViewTypeAnonScanABarcode : TorvarelViewTypeAnonScanABarcodeBase
    {
        public override string PageApplicationStep => "Guest|ScanABarcode";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.ScanABarcodePage;

        public override string[] Tags => new string[] { "Guest", "ScanABarcode" };

        public TorvarelEventType GuestBarcodedStampsEvent { get; }

        public TorvarelEventType GuestARSpecialStamps { get; }

        public TorvarelViewTypeAnonScanABarcode()
            : base()
        {
            GuestARSpecialStamps = TorvarelEventType.BuildEvent(this, eventName: "GuestARSpecialStamps");
            // The reported name is GuestBarcodeStamps, which differs from the property name.
            GuestBarcodedStampsEvent = TorvarelEventType.BuildEvent(this, eventName: "GuestBarcodeStamps");
        }
    }
}
