namespace Library.SelveTor.Portable.Network.HelperNetwork
{
    /// <summary>
    /// Waiting is 0, so it is the value of an unset field. Loading and Success are other names
    /// for Waiting and Complete.
    /// </summary>
    public enum ApiCallStatus
    {
        Waiting,
        Complete,
        Error,
        Loading = Waiting,
        Success = Complete
    }
}
