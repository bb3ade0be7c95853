/*
 * Describes the third proof-of-posting onboarding page, with a next event and a close event built
 * in the constructor.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

public class TorvarelViewTypeProofOfPostingShowMeHowItWorksPage3 : TorvarelViewTypeProofOfPostingBase
{
    /// <summary>
    /// Overrides the base application name with the onboarding name, so the tags and name stay
    /// apart from the ePOP pages.
    /// </summary>
    public override string PageApplicationName => "ePOP-Onboarding";
    public override string PageApplicationStep => "AddProofOfPosting";
    public override string[] Tags => new string[] { "ePOP-Onboarding", "AddProofOfPosting" };
    public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.EpopOnboardingPage;

    public TorvarelEventType NextEvent { get; }
    public TorvarelEventType CloseEvent { get; }

    public TorvarelViewTypeProofOfPostingShowMeHowItWorksPage3() : base()
    {
        NextEvent = TorvarelEventType.BuildEvent(this, "Next");
        CloseEvent = TorvarelEventType.BuildEvent(this, "Close");
    }
}
