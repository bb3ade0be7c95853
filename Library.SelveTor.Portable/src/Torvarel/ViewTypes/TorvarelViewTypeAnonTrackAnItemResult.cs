/*
 * Describes the guest track-an-item result page for analytics, using the Results template. Its six
 * events are built once in the constructor by passing this view and an event name to BuildEvent.
 */
using Library.SelveTor.Portable.Enums;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

#nullable enable

public class TorvarelViewTypeAnonTrackAnItemResult : TorvarelViewTypeAnonTrackAnItemBase
{
    public override string[] Tags => new[] { journeyName, "Result" };
    public override TorvarelTemplateType? PageTemplate => TorvarelTemplateType.Results;
    public override string PageApplicationName => "Guest|TrackAnItem";
    public override string PageApplicationStep => "Guest|Result";

    /// <summary>
    /// These properties are get-only and set only in the constructor, so each view instance keeps
    /// the same event objects for its lifetime.
    /// </summary>
    public TorvarelEventType ReadyForDeliveryEvent { get; }
    public TorvarelEventType ChangeDeliveryOptionEvent { get; }
    public TorvarelEventType HowWasYourDeliveryEvent { get; }
    public TorvarelEventType MoreInfoEvent { get; }
    public TorvarelEventType ProofOfDeliveryEvent { get; }
    public TorvarelEventType EditYourItemEvent { get; }

    public TorvarelViewTypeAnonTrackAnItemResult()
    {
        // ReadyForDelivery is the only event in this class given an explicit trigger type (Info);
        // the other five rely on BuildEvent's default.
        ReadyForDeliveryEvent = TorvarelEventType.BuildEvent(this, "ReadyForDelivery", TorvarelActionTriggerType.Info);
        HowWasYourDeliveryEvent = TorvarelEventType.BuildEvent(this, "HowWasYourDelivery");
        MoreInfoEvent = TorvarelEventType.BuildEvent(this, "MoreInfo");
        ProofOfDeliveryEvent = TorvarelEventType.BuildEvent(this, "ProofOfDelivery");
        ChangeDeliveryOptionEvent = TorvarelEventType.BuildEvent(this, "ChangeDeliveryOption");
        EditYourItemEvent = TorvarelEventType.BuildEvent(this, "EditYourItem");
    }
}
