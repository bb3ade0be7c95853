namespace Library.SelveTor.Portable.Models.WebService.Registration
{
    /// <summary>
    /// Response body of the registration calls. Callers look only at the status and raw content
    /// of the ApiResponse that wraps it.
    /// </summary>
    public class RegistrationResponse
    {
    }
}
