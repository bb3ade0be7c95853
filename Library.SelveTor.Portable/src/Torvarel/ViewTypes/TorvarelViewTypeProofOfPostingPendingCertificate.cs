/*
 * Describes the pending updated-certificate page in proof of posting, with one done event; it adds
 * product data to its view data.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

public class TorvarelViewTypeProofOfPostingPendingCertificate : TorvarelViewTypeProofOfPostingBase
{
    public override string PageApplicationStep => "Pending-UpdatedCertificate";
    public override string[] Tags => new string[] { "ePOP", "GetProofOfPosting", "Pending", "UpdatedCertificate" };
    public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.UpdatedCertificatePage;
    /// <summary>
    /// Setting this to true makes GetViewData add conversionProduct whenever the shared model
    /// reports a new proof of postage.
    /// </summary>
    protected override bool IncludeProductData => true;

    public TorvarelEventType DoneEvent { get; }

    public TorvarelViewTypeProofOfPostingPendingCertificate() : base()
    {
        DoneEvent = TorvarelEventType.BuildEvent(this, "Done");
    }
}
