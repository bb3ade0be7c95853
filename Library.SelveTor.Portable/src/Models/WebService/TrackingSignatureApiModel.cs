/*
 * Holds a tracking signature as raw image bytes and as SVG markup.
 */
namespace Library.SelveTor.Portable.Models.WebService
{
    public class TrackingSignatureApiModel
    {
        public byte[] ImageBinaryData { get; set; }
        public string SvgImage { get; set; } = string.Empty;
    }
}
