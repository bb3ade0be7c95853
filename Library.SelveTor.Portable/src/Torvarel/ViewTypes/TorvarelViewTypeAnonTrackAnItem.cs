/*
 * Describes the guest track-an-item search page for analytics: its tags, Options template, and the
 * application name and step it reports. It also holds five events, each created once in the
 * constructor by passing this view and an event name to TorvarelEventType.BuildEvent.
 */
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

#nullable enable

public class TorvarelViewTypeAnonTrackAnItem : TorvarelViewTypeAnonTrackAnItemBase
{
    /// <summary>
    /// A new array is built on every read. journeyName is not declared in this class, so it comes
    /// from the base.
    /// </summary>
    public override string[] Tags => new[] { journeyName, "Search" };
    public override TorvarelTemplateType? PageTemplate => TorvarelTemplateType.Options;
    public override string PageApplicationName => "Guest|TrackAnItem";
    public override string PageApplicationStep => "Guest|TrackAnItem";

    public TorvarelEventType GuestTrackEvent { get; }
    public TorvarelEventType GuestRegisterEvent { get; }
    public TorvarelEventType GuestLoginEvent { get; }
    public TorvarelEventType GuestScanABarcodeEvent { get; }
    public TorvarelEventType GuestReadTrackingNumberEvent { get; }

    public TorvarelViewTypeAnonTrackAnItem()
    {
        // Events are created once per instance and kept in get-only properties. They are created
        // in a different order from their declarations, and nothing here depends on that order.
        GuestTrackEvent = TorvarelEventType.BuildEvent(this, "GuestTrack");
        GuestLoginEvent = TorvarelEventType.BuildEvent(this, "GuestLogin");
        GuestRegisterEvent = TorvarelEventType.BuildEvent(this, "GuestRegister");
        GuestScanABarcodeEvent = TorvarelEventType.BuildEvent(this, "GuestScanABarcode");
        GuestReadTrackingNumberEvent = TorvarelEventType.BuildEvent(this, "GuestReadTrackingNumber");
    }
}
