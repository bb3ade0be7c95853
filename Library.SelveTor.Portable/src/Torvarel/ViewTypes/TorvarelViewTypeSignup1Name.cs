/*
 * Describes the signup name page: one CompleteRegistration event built in the constructor, and two
 * errors with codes 1 and 2 under "Signup", both in the SystemError category.
 */
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel.Extensions;
using static Library.SelveTor.Portable.Rest.ServiceBase;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
	public class TorvarelViewTypeSignUp1Name : TorvarelViewTypeSignupBase
	{
		public override string PageApplicationStep => "Name";

		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Signup;

		public TorvarelEventType CompleteRegistrationEvent { get; }

		/// <summary>
		/// Codes 1 and 2 start the Signup numbering, and the other signup pages use codes from 6 to
		/// 19 with no repeats. Reusing a number would give two errors the same name and code.
		/// </summary>
		public NetworkError ErrorAlreadyRegistered => NetworkError.BuildError(PageApplicationName, 1, StringResource.thank_you_for_trying_to_register_, TorvarelErrorTypeCategory.SystemError);
		public NetworkError ErrorGeneral => NetworkError.BuildError(PageApplicationName, 2, StringResource.error_general, TorvarelErrorTypeCategory.SystemError);
		public TorvarelViewTypeSignUp1Name()
		{
			CompleteRegistrationEvent = TorvarelEventType.BuildEvent(this, "CompleteRegistration");
		}
	}
}
