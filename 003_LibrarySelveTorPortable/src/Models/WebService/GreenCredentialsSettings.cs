namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// The "greenCredentials" section of the app config.
    /// </summary>
    public class GreenCredentialsSettings
    {
    }
}
