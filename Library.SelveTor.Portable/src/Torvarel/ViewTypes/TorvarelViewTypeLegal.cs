/*
 * Describes the legal and accessibility page, reported under the Account application with the
 * Options template. Its terms-of-use, privacy-policy and accessibility events are built once in
 * the constructor.
 */
using Library.SelveTor.Portable.Enums;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

#nullable enable

public class TorvarelViewTypeLegal : TorvarelViewType
{
    public TorvarelEventType AppTermsOfUseEvent { get; }
    public TorvarelEventType PrivacyPolicyEvent { get; }
    public TorvarelEventType AccessibilityEvent { get; }

    public TorvarelViewTypeLegal()
    {
        AppTermsOfUseEvent = TorvarelEventType.BuildEvent(this, "AppTermsOfUse");
        PrivacyPolicyEvent = TorvarelEventType.BuildEvent(this, "PrivacyPolicy");
        AccessibilityEvent = TorvarelEventType.BuildEvent(this, "Accessibility");
    }

    public override string PageApplicationName => "Account";
    public override string PageApplicationStep => "LegalAndAccessibility";
    public override string[]? Tags => new[] { "Account", "LegalAndAccessibility" };
    public override TorvarelTemplateType? PageTemplate => TorvarelTemplateType.Options;
}
