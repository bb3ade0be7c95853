namespace Library.SelveTor.Portable.Rest
{
    /// <summary>
    /// Base of the REST services. The sign-up view types import its static members.
    /// </summary>
    public class ServiceBase
    {
    }
}
