/*
 * Describes four pages shown in a web view. The abstract base sets the WebView template, no
 * breadcrumb and no menu tree, and it uses the application name as the step. Each subclass
 * therefore only has to supply its name.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
	public abstract class WebViewBase : TorvarelViewType
	{
		// Base class
		public override string PageApplicationStep => PageApplicationName;
		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.WebView;
		public override TorvarelBreadCrumbType PageBreadCrumb => TorvarelBreadCrumbType.None;
		public override TorvarelTreeType PageMenuTree => TorvarelTreeType.None;
	}

	public class TorvarelViewTypeHelpAndSupport : WebViewBase
	{
		// Page app
		public override string PageApplicationName => "HelpAndSupport";
		/// <summary>
		/// Returns the same value the base already gives, so both the name and the step are
		/// "HelpAndSupport"; the other three classes follow the same pattern.
		/// </summary>
		public override string PageApplicationStep => PageApplicationName;
	}

	public class TorvarelViewTypePrivacyPolicy : WebViewBase
	{
		// Page app
		public override string PageApplicationName => "PrivacyPolicy";
		public override string PageApplicationStep => PageApplicationName;
	}

	public class TorvarelViewTypeTermsOfUse : WebViewBase
	{
		// Page app
		public override string PageApplicationName => "TermsOfUse";
		public override string PageApplicationStep => PageApplicationName;
	}

	public class TorvarelViewTypeAccessibility : WebViewBase
	{
		// Page app
		public override string PageApplicationName => "Accessibility";
		public override string PageApplicationStep => PageApplicationName;
	}
}
