/*
 * Describes the proof-of-posting landing page shown with history. It builds six events in the
 * constructor, one of them with the Tooltip trigger type.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

public class TorvarelViewTypeProofOfPostingLandingPageWithHistory : TorvarelViewTypeProofOfPostingBase
{
    public override string PageApplicationStep => "History-ProofOfPosting";
    public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.ProofOfPostingPage;
    public override string[] Tags => new string[] { "ePOP", "GetProofOfPosting", "History" };

    public TorvarelEventType PostAnItemNowEvent { get; }
    public TorvarelEventType StoreYourPaperReceiptHereEvent { get; }
    public TorvarelEventType ShowMeHowItWorksEvent { get; }
    /// <summary>
    /// Built with the Tooltip trigger type for the ProofOfPosting name; the other five events use
    /// BuildEvent's default.
    /// </summary>
    public TorvarelEventType Tooltip { get; }
    /// <summary>
    /// View and Delete are the two events this page has beyond the landing page without history.
    /// </summary>
    public TorvarelEventType ViewEvent { get; }
    public TorvarelEventType DeleteEvent { get; }

    public TorvarelViewTypeProofOfPostingLandingPageWithHistory() : base()
    {
        PostAnItemNowEvent = TorvarelEventType.BuildEvent(this, "PostAnItemNow");
        StoreYourPaperReceiptHereEvent = TorvarelEventType.BuildEvent(this, "StoreYourPaperReceiptHere");
        ShowMeHowItWorksEvent = TorvarelEventType.BuildEvent(this, "ShowMeHowItWorks");
        Tooltip = TorvarelEventType.BuildEvent(this, "ProofOfPosting", TorvarelActionTriggerType.Tooltip);
        ViewEvent = TorvarelEventType.BuildEvent(this, "View");
        DeleteEvent = TorvarelEventType.BuildEvent(this, "Delete");
    }
}
