/*
 * Login page view whose application name and step are both "LoginPage". It uses the login
 * template, turns off the breadcrumb, menu tree and back-button event, and builds its three events
 * in the constructor.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
	public class TorvarelViewTypeLogin : TorvarelViewType
	{
		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Login;

		public override string PageApplicationStep => "LoginPage";

		public override TorvarelBreadCrumbType PageBreadCrumb => TorvarelBreadCrumbType.None;

		public override TorvarelTreeType PageMenuTree => TorvarelTreeType.None;

		public override string PageApplicationName => "LoginPage";

		public TorvarelViewTypeLogin()
		{
			// Login and RegisterNow use the two-argument BuildEvent overload; only
			// ForgotMyPassword is tied to the LinearLayout trigger.
			LoginEvent = TorvarelEventType.BuildEvent(this, "Login");
			RegisterNowEvent = TorvarelEventType.BuildEvent(this, "RegisterNow");
			ForgotMyPasswordEvent = TorvarelEventType.BuildEvent(this, "ForgotMyPassword", TorvarelActionTriggerType.LinearLayout);
		}

		public override TorvarelEventType BackButtonEvent => null;

		public TorvarelEventType LoginEvent { get; }

		public TorvarelEventType RegisterNowEvent { get; }

		public TorvarelEventType ForgotMyPasswordEvent { get; }
	}
}
