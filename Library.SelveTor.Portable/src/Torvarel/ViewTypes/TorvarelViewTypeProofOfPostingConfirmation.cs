/*
 * Describes the proof-of-posting confirmation page, with its own step, template and tags and one
 * submit event; it takes the application name and view data from the proof-of-posting base.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

public class TorvarelViewTypeProofOfPostingConfirmation : TorvarelViewTypeProofOfPostingBase
{
    public override string[] Tags => new string[] { "ePOP", "GetProofOfPosting", "Confirmation" };
    public override string PageApplicationStep => "Confirmation";
    public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.ConfirmationPage;

    public TorvarelEventType SubmitEvent { get; }

    public TorvarelViewTypeProofOfPostingConfirmation() : base()
    {
        SubmitEvent = TorvarelEventType.BuildEvent(this, "Submit");
    }
}
