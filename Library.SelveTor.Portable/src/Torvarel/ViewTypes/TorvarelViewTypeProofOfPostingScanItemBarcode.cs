/*
 * Proof-of-posting scan item barcode page; it sets only the step, tags and template, with no
 * events.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

public class TorvarelViewTypeProofOfPostingScanItemBarcode : TorvarelViewTypeProofOfPostingBase
{
    public override string PageApplicationStep => "ScanItemBarcode";
    public override string[] Tags => new string[] { "ePOP", "GetProofOfPosting", "ScanItemBarcode" };
    public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.ScanItemBarcodePage;
}
