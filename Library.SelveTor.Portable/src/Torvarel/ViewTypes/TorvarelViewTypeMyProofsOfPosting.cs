/*
 * View types for the proofs-of-posting flow. One abstract base fixes the application name
 * "MyProofsOfPosting" for every screen. Each subclass adds only its step, the information template
 * and, on most screens, a breadcrumb. Events are built once in constructors from this view and a
 * name. A new screen in this flow should inherit from the base so that it reports under the same
 * application name.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
	/// <summary>
	/// Only the application name lives here, so each subclass must still supply its own step and
	/// template.
	/// </summary>
	public abstract class TorvarelViewTypeMyProofsOfPostingBase : TorvarelViewType
	{
		public override string PageApplicationName => "MyProofsOfPosting";
	}

	/// <summary>
	/// Landing screen of the flow, with the step "ProofOfPosting".
	/// </summary>
	public class TorvarelViewTypeMyProofsOfPosting : TorvarelViewTypeMyProofsOfPostingBase
	{
		public override string PageApplicationStep => "ProofOfPosting";

		/// <summary>
		/// The only view in this flow that overrides PageName. It does so through
		/// TorvarelPageType.Name(this), which is evaluated on each read.
		/// </summary>
		public override TorvarelPageType PageName => TorvarelPageType.Name(this);

		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;

		/// <summary>
		/// Unlike its siblings, this event property has no "Event" suffix. It is the only event on
		/// the landing screen.
		/// </summary>
		public TorvarelEventType AddANewPostageReceipt { get; }

		public TorvarelViewTypeMyProofsOfPosting()
		{
			AddANewPostageReceipt = TorvarelEventType.BuildEvent(this, "AddANewPostageReceipt");
		}
	}

	/// <summary>
	/// Screen for adding a receipt. It carries a save event and a retake-photo event.
	/// </summary>
	public class TorvarelViewTypeMyProofsOfPostingAddAReceipt : TorvarelViewTypeMyProofsOfPostingBase
	{
		public override string PageApplicationStep => "AddAReceipt";

		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;

		/// <summary>
		/// HomeWithNameAndStep is given this view, so the breadcrumb is derived from this screen's
		/// own application name and step, and is rebuilt on every read.
		/// </summary>
		public override TorvarelBreadCrumbType PageBreadCrumb => TorvarelBreadCrumbType.HomeWithNameAndStep(this);

		public TorvarelEventType SaveToMyPostageReceiptEvent { get; }

		public TorvarelEventType RetakePhotoEvent { get; }

		public TorvarelViewTypeMyProofsOfPostingAddAReceipt()
		{
			SaveToMyPostageReceiptEvent = TorvarelEventType.BuildEvent(this, "SaveToMyPostageReceipt");
			RetakePhotoEvent = TorvarelEventType.BuildEvent(this, "RetakePhoto");
		}
	}

	/// <summary>
	/// Screen for viewing a single receipt. Its three events cover saving to the camera roll,
	/// renaming and deleting.
	/// </summary>
	public class TorvarelViewTypeMyProofsOfPostingViewAReceipt : TorvarelViewTypeMyProofsOfPostingBase
	{
		public override string PageApplicationStep => "ViewAReceipt";
		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;
		/// <summary>
		/// Same breadcrumb rule as the other screens: it is derived from this view's application
		/// name and step on every read.
		/// </summary>
		public override TorvarelBreadCrumbType PageBreadCrumb => TorvarelBreadCrumbType.HomeWithNameAndStep(this);

		public TorvarelEventType SaveToCameraRollEvent { get; }
		public TorvarelEventType RenameThisReceiptEvent { get; }
		public TorvarelEventType DeleteThisReceiptEvent { get; }

		public TorvarelViewTypeMyProofsOfPostingViewAReceipt()
		{
			SaveToCameraRollEvent = TorvarelEventType.BuildEvent(this, "SaveToCameraRoll");
			RenameThisReceiptEvent = TorvarelEventType.BuildEvent(this, "RenameThisReceipt");
			DeleteThisReceiptEvent = TorvarelEventType.BuildEvent(this, "DeleteThisReceipt");
		}
	}

	/// <summary>
	/// Order-details screen. Its four events all use the two-argument BuildEvent overload.
	/// </summary>
	public class TorvarelViewTypeMyProofsOfPostingOrderDetails : TorvarelViewTypeMyProofsOfPostingBase
	{
		public override string PageApplicationStep => "OrderDetails";
		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;
		public override TorvarelBreadCrumbType PageBreadCrumb => TorvarelBreadCrumbType.HomeWithNameAndStep(this);

		public TorvarelEventType ViewYourLabelEvent { get; }
		public TorvarelEventType ViewQrCodeEvent { get; }
		public TorvarelEventType ViewProofOfPostingEvent { get; }
		public TorvarelEventType FindNearestDropOffEvent { get; }

		public TorvarelViewTypeMyProofsOfPostingOrderDetails()
		{
			ViewYourLabelEvent = TorvarelEventType.BuildEvent(this, "ViewYourLabel");
			ViewQrCodeEvent = TorvarelEventType.BuildEvent(this, "ViewQrCode");
			ViewProofOfPostingEvent = TorvarelEventType.BuildEvent(this, "ViewProofOfPosting");
			FindNearestDropOffEvent = TorvarelEventType.BuildEvent(this, "FindNearestDropOff");
		}
	}

	/// <summary>
	/// Postbox barcode scanning screen. It offers a scan event and two events for adding a parcel
	/// postbox or continuing without one.
	/// </summary>
	public class TorvarelViewTypeMyProofOfPostingScanPostboxBarcode : TorvarelViewTypeMyProofsOfPostingBase
	{
		public override string PageApplicationStep => "ScanPostboxBarcode";
		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;
		public override TorvarelBreadCrumbType PageBreadCrumb => TorvarelBreadCrumbType.HomeWithNameAndStep(this);

		public TorvarelEventType ScanPostboxBarcodeEvent { get; }
		public TorvarelEventType AddAParcelPostboxEvent { get; }
		public TorvarelEventType ContinueWithoutAParcelPostboxEvent { get; }

		public TorvarelViewTypeMyProofOfPostingScanPostboxBarcode()
		{
			ScanPostboxBarcodeEvent = TorvarelEventType.BuildEvent(this, "ScanPostboxBarcode");
			AddAParcelPostboxEvent = TorvarelEventType.BuildEvent(this, "AddAParcelPostbox");
			ContinueWithoutAParcelPostboxEvent = TorvarelEventType.BuildEvent(this, "ContinueWithoutAParcelPostbox");
		}
	}

	/// <summary>
	/// Has no events of its own; only the step, template and breadcrumb distinguish it.
	/// </summary>
	public class TorvarelViewTypeMyProofOfPostingPlacedYourItem : TorvarelViewTypeMyProofsOfPostingBase
	{
		public override string PageApplicationStep => "PlacedYourItem";
		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;
		public override TorvarelBreadCrumbType PageBreadCrumb => TorvarelBreadCrumbType.HomeWithNameAndStep(this);
	}

	/// <summary>
	/// Another event-less confirmation screen; its step string matches the "Wpb" part of the class
	/// name.
	/// </summary>
	public class TorvarelViewTypeMyProofOfPostingWpbTempPopConfirmation : TorvarelViewTypeMyProofsOfPostingBase
	{
		public override string PageApplicationStep => "WpbTempPopConfirmation";
		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;
		public override TorvarelBreadCrumbType PageBreadCrumb => TorvarelBreadCrumbType.HomeWithNameAndStep(this);
	}

	/// <summary>
	/// The step string is "WopbTempPopConfirmation", without the "PostBox" that appears in the
	/// class name. Page naming follows the string, not the class name.
	/// </summary>
	public class TorvarelViewTypeMyProofOfPostingWopbPostBoxTempPopConfirmation : TorvarelViewTypeMyProofsOfPostingBase
	{
		public override string PageApplicationStep => "WopbTempPopConfirmation";
		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;
		public override TorvarelBreadCrumbType PageBreadCrumb => TorvarelBreadCrumbType.HomeWithNameAndStep(this);
	}
}
