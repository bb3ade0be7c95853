namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// Response of a tracking request by reference number and postcode.
    /// </summary>
    public class TrackingTorvevioApiModel
    {
    }
}
