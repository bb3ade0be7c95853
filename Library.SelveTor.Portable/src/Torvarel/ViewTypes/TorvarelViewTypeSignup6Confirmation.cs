/*
 * Describes the last signup page, which uses the Signup template and has one Continue event built
 * once per instance in the constructor.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
	public class TorvarelViewTypeSignup6Confirmation : TorvarelViewTypeSignupBase
	{
		public override string PageApplicationStep => "Confirmation";

		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Signup;
		
		
		// Events
		public TorvarelEventType ContinueEvent { get; }

		// Constructor
		public TorvarelViewTypeSignup6Confirmation()
		{
			ContinueEvent = TorvarelEventType.BuildEvent(this, "Continue");
		}
	}
}
