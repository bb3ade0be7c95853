namespace Library.SelveTor.Portable.Models.WebService.RegisterAndSignIn
{
    /// <summary>
    /// Registration and sign-in models. Those in use are in Models.WebService.Registration and Models.Login.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
