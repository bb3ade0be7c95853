namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// The postage label of one or more shipments, as the PDF bytes the labels address returns.
    /// </summary>
    public class SendAnItemShipmentLabelModel
    {
        public byte[] PdfBinaryData { get; set; }
    }
}
