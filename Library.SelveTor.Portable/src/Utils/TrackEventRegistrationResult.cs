namespace Library.SelveTor.Portable.Utils
{
    /// <summary>
    /// Undefined is 0, so it is the value of an unset field. NotSent is another name for
    /// SuccessWithErrorMessage: the call succeeded but its body says nothing was created.
    /// </summary>
    public enum TrackEventRegistrationResult
    {
        Undefined,
        Success,
        SuccessWithErrorMessage,
        Failure,
        NotSent = SuccessWithErrorMessage
    }
}
