namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// Response of a successful stamp barcode validation.
    /// </summary>
    public class StampValidateResponseApiModel
    {
    }
}
