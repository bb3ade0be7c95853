/*
 * Footer view type with no application name or step and the footer template. It switches off the
 * breadcrumb, the menu tree and the back-button event, and owns five navigation events that are
 * built once when the footer view is constructed.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
	public class TorvarelViewTypeFooter : TorvarelViewType
	{
		public override string PageApplicationName => null;

		public override string PageApplicationStep => null;

		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Footer;

		public override TorvarelBreadCrumbType PageBreadCrumb => TorvarelBreadCrumbType.None;

		public override TorvarelTreeType PageMenuTree => TorvarelTreeType.None;

		/// <summary>
		/// Null here, so the footer exposes no back-button event.
		/// </summary>
		public override TorvarelEventType BackButtonEvent => null;

		public TorvarelEventType HomeEvent { get; }

		public TorvarelEventType TrackEvent { get; }

		public TorvarelEventType SendEvent { get; }

		public TorvarelEventType FindEvent { get; }

		public TorvarelEventType MoreEvent { get; }

		public TorvarelViewTypeFooter()
		{
			// Every footer event passes the LinearLayout trigger explicitly rather than relying on
			// the two-argument BuildEvent overload.
			HomeEvent = TorvarelEventType.BuildEvent(this, "Home", TorvarelActionTriggerType.LinearLayout);
			TrackEvent = TorvarelEventType.BuildEvent(this, "Track", TorvarelActionTriggerType.LinearLayout);
			SendEvent = TorvarelEventType.BuildEvent(this, "Send", TorvarelActionTriggerType.LinearLayout);
			FindEvent = TorvarelEventType.BuildEvent(this, "Find", TorvarelActionTriggerType.LinearLayout);
			MoreEvent = TorvarelEventType.BuildEvent(this, "More", TorvarelActionTriggerType.LinearLayout);
		}
	}
}
