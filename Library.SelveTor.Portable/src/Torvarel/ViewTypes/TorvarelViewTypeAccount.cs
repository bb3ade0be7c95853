/*
 * Describes the Account page as a TorvarelViewType with a fixed name, step, tag and Options
 * template, and builds one named TorvarelEventType for each account action.
 */
using Library.SelveTor.Portable.Torvarel.Events;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

public class TorvarelViewTypeAccount : TorvarelViewType
{

    public override string PageApplicationName => "Account";
    public override string PageApplicationStep => "Account";
    /// <summary>
    /// A new array is built on each read, so a caller that changes it does not change later
    /// results.
    /// </summary>
    public override string[] Tags => new[] { "Account" };
    public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;
    //Account Events.
    public TorvarelEventType MyAccountEvent { get; }

    public TorvarelEventType SettingsEvent { get; }


    public TorvarelEventType PurchaseHistoryEvent { get; }

    public TorvarelEventType LegalEvent { get; }

    public TorvarelEventType FeedbackEvent { get; }

    public TorvarelEventType SustainabilityEvent { get; }

    public TorvarelEventType LogoutEvent { get; }

    /// <summary>
    /// The events are built once, here, with this view passed in, and their getter-only properties
    /// keep them fixed for the object's lifetime.
    /// </summary>
    public TorvarelViewTypeAccount()
    {
        MyAccountEvent = TorvarelEventType.BuildEvent(this, "ManageAccount");
        SettingsEvent = TorvarelEventType.BuildEvent(this, "Settings");
        PurchaseHistoryEvent = TorvarelEventType.BuildEvent(this, "PurchaseHistory");
        // BuildEvent receives the string, not the property name, and here the two differ.
        LegalEvent = TorvarelEventType.BuildEvent(this, "LegalAndAccessibilityEvent");
        FeedbackEvent = TorvarelEventType.BuildEvent(this, "Survey");
        SustainabilityEvent = TorvarelEventType.BuildEvent(this, "Sustainability");
        LogoutEvent = TorvarelEventType.BuildEvent(this, "Logout");
    }
}
