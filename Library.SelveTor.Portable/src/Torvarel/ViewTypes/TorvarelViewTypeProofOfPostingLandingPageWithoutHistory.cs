/*
 * Describes the proof-of-posting landing page shown without history. It builds four events in the
 * constructor, the same set as the history page minus View and Delete.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

public class TorvarelViewTypeProofOfPostingLandingPageWithoutHistory : TorvarelViewTypeProofOfPostingBase
{
    public override string PageApplicationStep => "GetProofOfPosting";
    public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.ProofOfPostingPage;
    public override string[] Tags => new string[] { "ePOP", "GetProofOfPosting" };

    public TorvarelEventType PostAnItemNowEvent { get; }
    public TorvarelEventType StoreYourPaperReceiptHereEvent { get; }
    public TorvarelEventType ShowMeHowItWorksEvent { get; }
    /// <summary>
    /// Built with the Tooltip trigger type for the ProofOfPosting name; the other three events use
    /// BuildEvent's default.
    /// </summary>
    public TorvarelEventType Tooltip { get; }

    public TorvarelViewTypeProofOfPostingLandingPageWithoutHistory() : base()
    {
        PostAnItemNowEvent = TorvarelEventType.BuildEvent(this, "PostAnItemNow");
        StoreYourPaperReceiptHereEvent = TorvarelEventType.BuildEvent(this, "StoreYourPaperReceiptHere");
        ShowMeHowItWorksEvent = TorvarelEventType.BuildEvent(this, "ShowMeHowItWorks");
        Tooltip = TorvarelEventType.BuildEvent(this, "ProofOfPosting", TorvarelActionTriggerType.Tooltip);
    }
}
