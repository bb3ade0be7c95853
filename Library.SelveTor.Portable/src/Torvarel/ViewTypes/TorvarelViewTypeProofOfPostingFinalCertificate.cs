/*
 * Describes the final updated-certificate page in proof of posting, with one download event. It is
 * one of the pages that add product data to their view data.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

public class TorvarelViewTypeProofOfPostingFinalCertificate : TorvarelViewTypeProofOfPostingBase
{
    public override string PageApplicationStep => "UpdatedCertificate";
    public override string[] Tags => new string[] { "ePOP", "GetProofOfPosting", "UpdatedCertificate" };
    public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.UpdatedCertificatePage;
    /// <summary>
    /// Setting this to true makes GetViewData add conversionProduct whenever the shared model
    /// reports a new proof of postage.
    /// </summary>
    protected override bool IncludeProductData => true;

    public TorvarelEventType DownloadEvent { get; }

    public TorvarelViewTypeProofOfPostingFinalCertificate() : base()
    {
        DownloadEvent = TorvarelEventType.BuildEvent(this, "Download");
    }
}
