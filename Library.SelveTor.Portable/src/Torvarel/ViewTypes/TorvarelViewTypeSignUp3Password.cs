/*
 * Describes the signup password page and its three input errors, each built as a new NetworkError
 * on every read under the name "Signup". Codes 9 and 10 share one message and differ only by
 * number, so only the code tells the two password fields apart.
 */
using Library.SelveTor.Portable.SharedResources;
using static Library.SelveTor.Portable.Rest.ServiceBase;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
	public class TorvarelViewTypeSignUp3Password : TorvarelViewTypeSignupBase
	{
		public override string PageApplicationStep => "Password";

		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Signup;

		public NetworkError ErrorInvalidPassword => NetworkError.BuildError(PageApplicationName, 9, StringResource.error_please_enter_a_valid_password);
		public NetworkError ErrorInvalidConfirmPassword => NetworkError.BuildError(PageApplicationName, 10, StringResource.error_please_enter_a_valid_password);
		public NetworkError ErrorConfirmPasswordDoesNotMatch => NetworkError.BuildError(PageApplicationName, 11, StringResource.error_passwords_do_not_match);
	}
}
