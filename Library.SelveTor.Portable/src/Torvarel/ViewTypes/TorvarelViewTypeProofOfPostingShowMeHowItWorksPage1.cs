/*
 * Describes the first of four proof-of-posting onboarding pages, with a next event and a close
 * event built in the constructor.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

public class TorvarelViewTypeProofOfPostingShowMeHowItWorksPage1 : TorvarelViewTypeProofOfPostingBase
{
    /// <summary>
    /// Overrides the base application name with the onboarding name, as the other three onboarding
    /// pages do.
    /// </summary>
    public override string PageApplicationName => "ePOP-Onboarding";
    public override string PageApplicationStep => "BuyPostageOrCreateAReturnLabel";
    public override string[] Tags => new string[] { "ePOP-Onboarding", "BuyPostageOrCreateAReturnLabel" };
    public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.EpopOnboardingPage;

    public TorvarelEventType NextEvent { get; }
    public TorvarelEventType CloseEvent { get; }

    public TorvarelViewTypeProofOfPostingShowMeHowItWorksPage1() : base()
    {
        NextEvent = TorvarelEventType.BuildEvent(this, "Next");
        CloseEvent = TorvarelEventType.BuildEvent(this, "Close");
    }
}
