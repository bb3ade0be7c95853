namespace SelveTor.Droid.Interface
{
    /// <summary>
    /// The choices the sign-up form offers, read from the registration page on its first load.
    /// </summary>
    public class SignUpLookUpData
    {
        public string[] Titles { get; set; }

        public string[] Countries { get; set; }
    }
}
