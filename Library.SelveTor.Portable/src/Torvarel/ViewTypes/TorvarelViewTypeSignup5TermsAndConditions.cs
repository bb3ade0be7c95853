/*
 * Describes the signup terms page; its step string holds a literal ampersand, "T&Cs".
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
	public class TorvarelViewTypeSignup5TermsAndConditions : TorvarelViewTypeSignupBase
	{
		public override string PageApplicationStep => "T&Cs";
		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Signup;
	}
}
