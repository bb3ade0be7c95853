namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

/// <summary>
/// Home prompt asking to turn on tracking notifications. It derives straight from TorvarelViewType,
/// so it sets all four page fields itself.
/// </summary>
public class TorvarelViewTypeHomeGetInstantDeliveryNotifications : TorvarelViewType
{
    public override string PageApplicationName => "GetInstantDeliveryNotifications";
    public override string PageApplicationStep => "TrackingNotifications";
    public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.GetInstantDeliveryNotificationsPage;
    public override string[] Tags => new string[] { "Home", "GetInstantDeliveryNotifications" };

    public TorvarelEventType GetNotifiedEvent { get; }
    public TorvarelEventType MaybeLaterEvent { get; }

    /// <summary>
    /// Accepting and deferring are the only two actions reported.
    /// </summary>
    public TorvarelViewTypeHomeGetInstantDeliveryNotifications() : base()
    {
        GetNotifiedEvent = TorvarelEventType.BuildEvent(this, "GetNotified");
        MaybeLaterEvent = TorvarelEventType.BuildEvent(this, "MaybeLater");
    }
}
