/*
 * Describes the message centre list page; its step reuses the "MessageCentre" application name
 * from the base.
 */
using Library.SelveTor.Portable.Enums;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

#nullable enable

public class TorvarelViewTypeMessageCentre : TorvarelViewTypeMessageCentreBase
{
    public override string PageApplicationStep => PageApplicationName;
    public override TorvarelTemplateType? PageTemplate => TorvarelTemplateType.MessageCentrePage;
    public override string[] Tags => new[] { "MessageCentre" };

    /// <summary>
    /// Builds a new event on each call, named after the title with its spaces removed; for example
    /// "Parcel update" becomes "Parcelupdate". A null title passes null on to BuildEvent.
    /// </summary>
    public TorvarelEventType MessageCentreEvent(string? title)
    {
        return TorvarelEventType.BuildEvent(this, title?.Replace(" ", string.Empty));
    }
}
