namespace Library.SelveTor.Portable.Torvarel
{
    /// <summary>
    /// The Name is the text sent to analytics and can differ from the field name. LoginRegistration
    /// sends "Login", while Login sends "LoginPage".
    /// </summary>
    public class TorvarelTemplateType
    {
        public static TorvarelTemplateType LandingPage = new TorvarelTemplateType("LandingPage");
        public static TorvarelTemplateType Options = new TorvarelTemplateType("Options");
        public static TorvarelTemplateType History = new TorvarelTemplateType("History");
        public static TorvarelTemplateType Information = new TorvarelTemplateType("Information");
        public static TorvarelTemplateType Search = new TorvarelTemplateType("Search");
        public static TorvarelTemplateType Results = new TorvarelTemplateType("Results");
        public static TorvarelTemplateType LoginRegistration = new TorvarelTemplateType("Login");
        public static TorvarelTemplateType Login = new TorvarelTemplateType("LoginPage");
        public static TorvarelTemplateType Homepage = new TorvarelTemplateType("Homepage");
        public static TorvarelTemplateType Signup = new TorvarelTemplateType("SignupPage");
        public static TorvarelTemplateType Onboarding = new TorvarelTemplateType("OnboardingPage");
        public static TorvarelTemplateType WebView = new TorvarelTemplateType("WebView");
        public static TorvarelTemplateType ResetPassword = new TorvarelTemplateType("ResetPassword");
        public static TorvarelTemplateType Footer = new TorvarelTemplateType("Footer");

        public string Name { get; }

        public TorvarelTemplateType(string name)
        {
            Name = name;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
