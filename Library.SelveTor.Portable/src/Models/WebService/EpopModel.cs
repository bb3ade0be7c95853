namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// Holds the proof of posting document as the raw PDF bytes of the response.
    /// </summary>
    public class EpopModel
    {
        public byte[] PdfBinaryData { get; set; }
    }
}
