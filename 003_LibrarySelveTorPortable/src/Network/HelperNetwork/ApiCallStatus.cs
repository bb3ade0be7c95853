namespace Library.SelveTor.Portable.Network.HelperNetwork
{
    /// <summary>
    /// Waiting is 0, so it is the value of an unset field.
    /// </summary>
    public enum ApiCallStatus
    {
        Waiting,
        Complete,
        Error
    }
}
