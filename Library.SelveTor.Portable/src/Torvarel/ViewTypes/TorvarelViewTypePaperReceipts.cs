/*
 * Describes three paper-receipt screens that derive from TorvarelViewTypeProofOfPostageBase. They
 * inherit its page name "ProofOfPostage" and its GetViewData, while their steps and tags use
 * "ProofOfPosting" and receipt-specific names. All three use the Information template and build
 * their button events in their constructors. None overrides IncludeProductData, so the base adds
 * no conversion product data for them.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public class TorvarelViewTypePaperReceipts : TorvarelViewTypeProofOfPostageBase
    {
        public override string PageApplicationStep => "ProofOfPosting";
        /// <summary>
        /// Only the list screen overrides PageName, computing it with TorvarelPageType.Name(this);
        /// the add and view screens keep the inherited PageName.
        /// </summary>
        public override TorvarelPageType PageName => TorvarelPageType.Name(this);
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;
        public override string[] Tags => new[] { "ProofOfPosting" };

        public TorvarelEventType AddANewPostageReceipt { get; }

        public TorvarelViewTypePaperReceipts()
        {
            AddANewPostageReceipt = TorvarelEventType.BuildEvent(this, "AddANewPostageReceipt");
        }
    }

    public class TorvarelViewTypePaperReceiptsAddAReceipt : TorvarelViewTypeProofOfPostageBase
    {
        public override string PageApplicationStep => "AddAReceipt";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;
        /// <summary>
        /// The add and view screens put their step name after the shared "ProofOfPosting" tag,
        /// while the list screen has only that one tag.
        /// </summary>
        public override string[] Tags => new[] { "ProofOfPosting", "AddAReceipt" };

        public TorvarelEventType SaveToMyPostageReceiptEvent { get; }
        public TorvarelEventType RetakePhotoEvent { get; }

        public TorvarelViewTypePaperReceiptsAddAReceipt()
        {
            SaveToMyPostageReceiptEvent = TorvarelEventType.BuildEvent(this, "SaveToMyPostageReceipt");
            RetakePhotoEvent = TorvarelEventType.BuildEvent(this, "RetakePhoto");
        }
    }

    public class TorvarelViewTypePaperReceiptsViewAReceipt : TorvarelViewTypeProofOfPostageBase
    {
        public override string PageApplicationStep => "ViewAReceipt";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;
        public override string[] Tags => new[] { "ProofOfPosting", "ViewAReceipt" };

        public TorvarelEventType SaveToCameraRollEvent { get; }
        public TorvarelEventType RenameThisReceiptEvent { get; }
        public TorvarelEventType DeleteThisReceiptEvent { get; }

        public TorvarelViewTypePaperReceiptsViewAReceipt()
        {
            SaveToCameraRollEvent = TorvarelEventType.BuildEvent(this, "SaveToCameraRoll");
            RenameThisReceiptEvent = TorvarelEventType.BuildEvent(this, "RenameThisReceipt");
            DeleteThisReceiptEvent = TorvarelEventType.BuildEvent(this, "DeleteThisReceipt");
        }
    }
}
