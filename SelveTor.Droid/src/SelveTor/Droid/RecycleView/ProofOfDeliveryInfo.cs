using Android.Graphics;

namespace SelveTor.Droid.RecycleView
{
    /// <summary>
    /// One proof of delivery card of a tracked item: a signature (SVG) or a photo (bytes or
    /// bitmap) with its texts, or the error that stands in for it while it is not available.
    /// </summary>
    public class ProofOfDeliveryInfo
    {
        public string Title { get; set; }
        public string Subtitle { get; set; }
        public string AdditionalInfo { get; set; }
        public bool IsSharable { get; set; }

        public string ImageSvg { get; set; }
        public byte[] ImageByte { get; set; }
        public Bitmap ImageBitmap { get; set; }

        /// <summary>
        /// Null when the proof is ready to show.
        /// </summary>
        public ProofOfDeliveryError Error { get; set; }
    }

    /// <summary>
    /// Why a proof of delivery cannot be shown yet. AutoRetry means it is fetched again by itself,
    /// so a spinner shows instead of the info icon.
    /// </summary>
    public class ProofOfDeliveryError
    {
        public string ErrorMessage { get; set; }
        public bool AutoRetry { get; set; }
    }
}
