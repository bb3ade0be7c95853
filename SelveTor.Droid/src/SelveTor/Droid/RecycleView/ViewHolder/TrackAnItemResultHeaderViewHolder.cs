/*
 * Holds the views of the header at the top of a tracking result: status description and summary,
 * product and sender name, sender logo, progress step images, an alias area that can switch
 * between text, edit box, error, loading and clear states, mail piece id, tracking service,
 * estimated delivery window, an options list, and two single-click links. The constructor looks up
 * each view once, stores it in a readonly field, and sets fonts, colours and accessibility flags;
 * content and visibility are left to the binding code. The handler is forwarded to the base
 * holder.
 */
using Android.App;
using Android.Graphics;
using Android.Text;
using Android.Views;
using Android.Widget;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.ViewHolder.Base;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Shared.Helper;
using AndroidX.RecyclerView.Widget;
using ColorHelper = Library.SelveTor.Shared.Helper.ColorHelper;
using Color = Android.Graphics.Color;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
	/// <summary>
	/// All fields are readonly, so every view reference is fixed once the constructor ends and
	/// cannot be swapped while binding.
	/// </summary>
	public class TrackAnItemResultHeaderViewHolder : RecyclerViewHolderBase
	{
		public readonly TextviewPrimary text_view_status_description;
		public readonly TextviewPrimary text_view_product_name;
		public readonly TextviewPrimary text_view_sender_name;
		public readonly ImageView image_view_sender_logo;
		public readonly RelativeLayout rl_sender_logo;
		public readonly ImageView iv_proof_of_delivery;
		public readonly RecyclerView rv_options_list;
		public readonly TextviewPrimary text_view_status_summary;
		public readonly ImageView iv_track_steps;
		public readonly ImageView iv_track_status;
		public readonly LinearLayout ll_delivery;
		public readonly ImageView iv_track_status_delivered;
		public readonly RelativeLayoutSingleClick relative_layout_alias;
		public readonly EditTextPrimary edit_text_alias;
		public readonly TextviewPrimary text_view_alias_error;
		public readonly TextviewPrimary text_view_alias;
		public readonly ImageView image_view_edit_alias;
		public readonly ImageView image_view_alias_error_info;
		public readonly ImageView image_view_clear;
		public readonly ProgressBar progress_bar_alias_loading;
		public readonly TextviewPrimary text_view_mail_piece_id;
		public readonly LinearLayout ll_tracking_service;
		public readonly TextviewPrimary tv_tracking_service;
		public readonly TextviewPrimary text_view_estimated_delivery_window;
		public readonly LinearLayoutSingleClick ll_green_credentials;
		public readonly TextviewPrimary text_view_green_credentials;
		public readonly LinearLayoutSingleClick ll_dog_awareness;
		public readonly TextviewPrimary text_view_dog_awareness;

		public TrackAnItemResultHeaderViewHolder(
			global::Android.Views.View itemView,
			System.EventHandler handler,
			Activity activity, bool isAliasVisible = false) : base(itemView, handler)
		{
			// The root layout is not kept in a field; it is only coloured white and taken out of
			// accessibility traversal here.
			var mainChildLayout = itemView.FindViewById<LinearLayout>(Resource.Id.ll_root);
			mainChildLayout.SetBackgroundColor(ColorHelper.WhiteHexFFFFFF);
			// Marking the root and the delivery container as not important for accessibility lets
			// a screen reader move straight to their children, while the alias, mail piece id and
			// delivery window texts are explicitly marked Yes below so each is announced as its
			// own item.
			mainChildLayout.ImportantForAccessibility = ImportantForAccessibility.No;

			text_view_status_description = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_status_description);
			// Status description is the largest text in the header apart from the alias:
			// TWENTYFOUR bold, against EIGHTEEN for product, sender, tracking service and mail
			// piece id.
			FontHelper.SetStyle(activity, text_view_status_description, string.Empty, FontSizeType.TWENTYFOUR, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D, null);

			text_view_product_name = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_product_name);
			FontHelper.SetStyle(activity, text_view_product_name, string.Empty, FontSizeType.EIGHTEEN,
				FontFaceType.Regular, ColorHelper.BlackHex2A2A2D, null);

			text_view_sender_name = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_sender_name);
			FontHelper.SetStyle(activity, text_view_sender_name, string.Empty, FontSizeType.EIGHTEEN,
				FontFaceType.Regular, ColorHelper.BlackHex2A2A2D, null);

			rl_sender_logo = itemView.FindViewById<RelativeLayout>(Resource.Id.rl_sender_logo);
			image_view_sender_logo = itemView.FindViewById<ImageView>(Resource.Id.image_view_sender_logo);

			// Three step and status images are only looked up here; which of them shows is left to
			// the binding code.
			iv_track_steps = itemView.FindViewById<ImageView>(Resource.Id.image_view_track_steps);
			iv_track_status = itemView.FindViewById<ImageView>(Resource.Id.image_view_track_status);
			iv_track_status_delivered = itemView.FindViewById<ImageView>(Resource.Id.image_view_track_status_delivered);

			ll_delivery = itemView.FindViewById<LinearLayout>(Resource.Id.ll_delivery);
			ll_delivery.ImportantForAccessibility = ImportantForAccessibility.No;

			text_view_status_summary = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_status_summary);
			FontHelper.SetStyle(activity, text_view_status_summary, string.Empty, FontSizeType.SIXTEEN,
				FontFaceType.Regular, ColorHelper.BlackHex2A2A2D, null);

			relative_layout_alias = itemView.FindViewById<RelativeLayoutSingleClick>(Resource.Id.relative_layout_alias);

			// The alias error text and the alias text share the same TWENTYEIGHT bold style, so
			// swapping one for the other does not change the header's layout or look.
			text_view_alias_error = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_alias_error);
			FontHelper.SetStyle(activity, text_view_alias_error, string.Empty, FontSizeType
				.TWENTYEIGHT, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D, null);

			text_view_alias = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_alias);
			FontHelper.SetStyle(activity, text_view_alias, string.Empty, FontSizeType
				.TWENTYEIGHT, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D, null);

			text_view_alias.ImportantForAccessibility = ImportantForAccessibility.Yes;

			edit_text_alias = itemView.FindViewById<EditTextPrimary>(Resource.Id.edit_text_alias);
			// The edit box gets StringResource.your_item both as its clear-line style argument and
			// as the text argument of the following SetStyle call, which also passes an extra
			// false that the other SetStyle calls in this document do not.
			edit_text_alias.SetClearLineStyle(StringResource.your_item);

			FontHelper.SetStyle(activity, edit_text_alias, StringResource.your_item,
				FontSizeType.TWENTYEIGHT, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D, null, false);

			ll_tracking_service = itemView.FindViewById<LinearLayout>(Resource.Id.ll_tracking_service);
			tv_tracking_service = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_tracking_service);
			FontHelper.SetStyle(activity, tv_tracking_service, string.Empty, FontSizeType
				.EIGHTEEN, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D, null);
			// The edit icon, error info icon, loading bar and clear icon belong to the alias area;
			// none of them gets listeners or styling here.
			image_view_edit_alias = itemView.FindViewById<ImageView>(Resource.Id.image_view_edit_alias);
			image_view_alias_error_info = itemView.FindViewById<ImageView>(Resource.Id.image_view_alias_error_info);
			progress_bar_alias_loading = itemView.FindViewById<ProgressBar>(Resource.Id.progress_bar_alias_loading);
			image_view_clear = itemView.FindViewById<ImageView>(Resource.Id.image_view_clear);

			// The options list is only looked up; no layout manager or adapter is set in this
			// class.
			rv_options_list = itemView.FindViewById<RecyclerView>(Resource.Id.rv_options_list);
			iv_proof_of_delivery = itemView.FindViewById<ImageView>(Resource.Id.image_view_proof_of_delivery);

			text_view_mail_piece_id = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_mail_piece_id);
			FontHelper.SetStyle(activity, text_view_mail_piece_id, string.Empty, FontSizeType
				.EIGHTEEN, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D, null);
			text_view_mail_piece_id.ImportantForAccessibility = ImportantForAccessibility.Yes;

			text_view_estimated_delivery_window = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_estimated_delivery_window);
			FontHelper.SetStyle(activity, text_view_estimated_delivery_window, string.Empty, FontSizeType.FOURTEEN, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D, null);
			text_view_estimated_delivery_window.ImportantForAccessibility = ImportantForAccessibility.Yes;

            // The sustainability and dog awareness links are single-click layouts; unlike the
            // other texts here, their text views receive a StringResource entry as text instead of
            // string.Empty.
            ll_green_credentials = itemView.FindViewById<LinearLayoutSingleClick>(Resource.Id.ll_green_credentials);

            text_view_green_credentials = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_green_credentials);
            FontHelper.SetStyle(activity, text_view_green_credentials, StringResource.sustainability,
                FontSizeType.SIXTEEN, FontFaceType.Bold, ColorHelper.RMGreyHex404044, null);
            // Runs after SetStyle; TextView.SetTextColor with a ColorStateList makes the colour
            // follow the view state through the selector instead of staying one fixed grey.
            text_view_green_credentials.SetTextColor(ResourcesHelper.GetColorStateList(activity, Resource.Color.selector_black_button_text));

            ll_dog_awareness = itemView.FindViewById<LinearLayoutSingleClick>(Resource.Id.ll_dog_awareness);

            text_view_dog_awareness = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_dog_awareness);
            FontHelper.SetStyle(activity, text_view_dog_awareness, StringResource.dog_awareness_title,
                FontSizeType.SIXTEEN, FontFaceType.Bold, ColorHelper.RMGreyHex404044, null);
            // Same order as for the sustainability link: style first, then the selector colour
            // list.
            text_view_dog_awareness.SetTextColor(ResourcesHelper.GetColorStateList(activity, Resource.Color.selector_black_button_text));
        }
	}
}
