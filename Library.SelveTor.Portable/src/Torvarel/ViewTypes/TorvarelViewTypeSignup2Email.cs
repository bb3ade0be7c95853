/*
 * Describes the signup email page and its three errors, codes 6 to 8 under "Signup". Codes 6 and 7
 * carry the same message, so only the number tells the email field from its confirmation field.
 */
using Library.SelveTor.Portable.SharedResources;
using static Library.SelveTor.Portable.Rest.ServiceBase;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
	public class TorvarelViewTypeSignUp2Email : TorvarelViewTypeSignupBase
	{
		public override string PageApplicationStep => "Email";

		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Signup;

		public NetworkError ErrorInvalidEmail => NetworkError.BuildError(PageApplicationName, 6, StringResource.please_enter_a_valid_email_address);
		public NetworkError ErrorInvalidConfirmEmail => NetworkError.BuildError(PageApplicationName, 7, StringResource.please_enter_a_valid_email_address);
		public NetworkError ErrorConfirmEmailDoesNotMatch => NetworkError.BuildError(PageApplicationName, 8, StringResource.error_email_addresses_do_not_match);
	}
}
