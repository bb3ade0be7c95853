namespace Library.SelveTor.Portable.Utils
{
    /// <summary>
    /// Undefined is 0, so it is the value of an unset field.
    /// </summary>
    public enum TrackEventRegistrationResult
    {
        Undefined,
        Success,
        SuccessWithErrorMessage,
        Failure
    }
}
