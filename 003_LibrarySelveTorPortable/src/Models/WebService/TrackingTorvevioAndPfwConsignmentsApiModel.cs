namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// Response of a tracking request by consignment number.
    /// </summary>
    public class TrackingTorvevioAndPfwConsignmentsApiModel
    {
    }
}
