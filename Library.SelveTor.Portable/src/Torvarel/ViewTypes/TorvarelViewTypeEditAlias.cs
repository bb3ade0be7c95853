/*
 * Describes the edit-alias action on a tracked item, reported under TrackAnItem with no page
 * template. Its Edit event is built with the Icon trigger.
 */
using Library.SelveTor.Portable.Enums;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

#nullable enable

public class TorvarelViewTypeEditAlias : TorvarelViewType
{
    public override string[]? Tags => new[] { "TrackAnItem", "Result" };
    public override string PageApplicationStep => "TrackedItem";
    public override string PageApplicationName => "TrackAnItem";
    public override TorvarelTemplateType? PageTemplate => null;
    public TorvarelEventType EditEvent { get; }


    public TorvarelViewTypeEditAlias()
    {
        EditEvent = TorvarelEventType.BuildEvent(this, "Edit", TorvarelActionTriggerType.Icon);
    }
}
