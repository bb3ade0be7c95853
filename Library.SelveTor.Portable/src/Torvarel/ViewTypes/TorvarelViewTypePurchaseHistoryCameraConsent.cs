/*
 * Describes the camera access consent step of the "PaperReceipts" application, with constant page
 * metadata and ok and don't-allow events built once in the constructor. Unlike the other paper
 * receipt pages in this folder, its tags leave out "PurchaseHistory" and go straight from
 * "Account" to "PaperReceipts".
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public class TorvarelViewTypePurchaseHistoryCameraConsent : TorvarelViewType
    {
        public override string[] Tags
        {
            get
            {
                return new string[] { "Account", "PaperReceipts", "CameraAccessConsent" };
            }
        }

        public override string PageApplicationName
        {
            get
            {
                return "PaperReceipts";
            }
        }

        public override string PageApplicationStep
        {
            get
            {
                return "CameraAccessConsent";
            }
        }

        public override TorvarelTemplateType PageTemplate
        {
            get
            {
                return TorvarelTemplateType.CameraAccessConsentPage;
            }
        }

        /// <summary>
        /// Both events are assigned only in the constructor, so they stay fixed for the life of the
        /// instance.
        /// </summary>
        public TorvarelEventType OkEvent { get; }
        public TorvarelEventType DontAllowEvent { get; }

        public TorvarelViewTypePurchaseHistoryCameraConsent()
        {
            OkEvent = TorvarelEventType.BuildEvent(this, "Ok");
            DontAllowEvent = TorvarelEventType.BuildEvent(this, "DontAllow");
        }
    }
}
