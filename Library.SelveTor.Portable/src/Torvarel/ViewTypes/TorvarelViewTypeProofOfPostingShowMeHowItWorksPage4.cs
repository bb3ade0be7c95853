/*
 * Describes the fourth and last proof-of-posting onboarding page, with a get-started event and a
 * close event.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

public class TorvarelViewTypeProofOfPostingShowMeHowItWorksPage4 : TorvarelViewTypeProofOfPostingBase
{
    public override string PageApplicationName => "ePOP-Onboarding";
    public override string PageApplicationStep => "SendYourItem";
    public override string[] Tags => new string[] { "ePOP-Onboarding", "SendYourItem" };
    public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.EpopOnboardingPage;

    /// <summary>
    /// GetStarted takes the place of the Next event built by the first three onboarding pages.
    /// </summary>
    public TorvarelEventType GetStartedEvent { get; }
    public TorvarelEventType CloseEvent { get; }

    public TorvarelViewTypeProofOfPostingShowMeHowItWorksPage4() : base()
    {
        GetStartedEvent = TorvarelEventType.BuildEvent(this, "GetStarted");
        CloseEvent = TorvarelEventType.BuildEvent(this, "Close");
    }
}
