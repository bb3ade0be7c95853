/*
 * Holds the views of a proof of delivery entry: a title, proof text, extra info, a WebView for a
 * signature, an image for a safe place photo, share and info icons, a loading indicator, a
 * not-ready container and an error message. The constructor styles the texts through
 * itemView.Context instead of an activity, connects the share icon to a caller-supplied callback,
 * and finally sets up the WebView so the loaded page fits the view. Properties are get-only, so
 * each view is fixed once the constructor has run.
 */
using System;
using Android.App;
using Android.Graphics;
using Android.Text;
using Android.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.ViewHolder.Base;
using System.Drawing;
using View = Android.Views.View;
using ImportantForAccessibility = Android.Views.ImportantForAccessibility;
using Color = Android.Graphics.Color;
using Google.Android.Material.ProgressIndicator;
using Android.Webkit;
using Android.Views;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class TrackAnItemResultProofViewHolder : RecyclerViewHolderBase
    {
        public TextviewPrimary tv_proofs_title
        {
            get;
        }

        public TextviewPrimary tv_proofs_text
        {
            get;
        }

        public TextviewPrimary tv_additional_info
        {
            get;
        }

        public WebView web_view_signature
        {
            get;
        }

        public ImageView image_view_safe_place
        {
            get;
        }

        public CircularProgressIndicator LoadingIndicator
        {
            get;
        }

        public LinearLayout NotReadyHolder
        {
            get;
        }

        public LinearLayout ImageLayout
        {
            get;
        }

        public TextView ErrorMessage
        {
            get;
        }

        public ImageView ImgShareIcon
        {
            get;
        }

        public ImageView ImgInfoIcon
        {
            get;
        }

        /// <summary>
        /// Passes null as the base handler; the only click handling comes from shareClickListener
        /// on the share icon. A null listener causes no error here, only a NullReferenceException
        /// when the icon is clicked.
        /// </summary>
        public TrackAnItemResultProofViewHolder(View itemView, Action<int> shareClickListener) : base(itemView, null)
        {
			var mainChildLayout = itemView.FindViewById<LinearLayout>(Resource.Id.ll_root);
			mainChildLayout.SetBackgroundColor(ColorHelper.WhiteHexFFFFFF);
			mainChildLayout.ImportantForAccessibility = ImportantForAccessibility.No;

			tv_proofs_title = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_proof_title);
			// Only the title gets a fixed text (StringResource.proof_of_delivery); proof text,
			// additional info and error message start from string.Empty.
			FontHelper.SetStyle(itemView.Context, tv_proofs_title, StringResource.proof_of_delivery, FontSizeType.EIGHTEEN, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D, null);
			
			tv_proofs_text = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_proof_text);
			FontHelper.SetStyle(itemView.Context, tv_proofs_text, string.Empty, FontSizeType.TWENTYFOUR, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D, null);

			tv_additional_info = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_additional_info);
			FontHelper.SetStyle(itemView.Context, tv_additional_info, string.Empty, FontSizeType.EIGHTEEN, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D, null);
			
			// This container has the same id as ImageLayout below, so both refer to the same view,
			// and the accessibility flag set here also applies to ImageLayout.
			var imageFrameLayout = itemView.FindViewById<LinearLayout>(Resource.Id.ll_image_layout);
			imageFrameLayout.ImportantForAccessibility = ImportantForAccessibility.No;
			
			web_view_signature = itemView.FindViewById<WebView>(Resource.Id.web_view_signature);
			image_view_safe_place = itemView.FindViewById<ImageView>(Resource.Id.image_view_safe_place);
			ImgShareIcon = itemView.FindViewById<ImageView>(Resource.Id.image_view_proof_share);
			// The position is read when the click happens, not when the holder is built, so a
			// holder reused for another row reports its current row. If the holder is no longer
			// bound, AbsoluteAdapterPosition is RecyclerView.NoPosition (-1) and the listener
			// receives -1.
			ImgShareIcon.Click += (s, e) =>
			{
				shareClickListener.Invoke(AbsoluteAdapterPosition);
			};
			ImgInfoIcon = itemView.FindViewById<ImageView>(Resource.Id.image_view_proof_info);

			LoadingIndicator = itemView.FindViewById<CircularProgressIndicator>(Resource.Id.loading_indicator);
			NotReadyHolder = itemView.FindViewById<LinearLayout>(Resource.Id.not_ready_holder);
			ErrorMessage = itemView.FindViewById<TextView>(Resource.Id.tv_error_message);

			// ErrorMessage is a plain TextView, unlike the other text fields, and is styled the
			// same way as the additional info text.
			FontHelper.SetStyle(itemView.Context, ErrorMessage, string.Empty, FontSizeType.EIGHTEEN, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D, null);

			// Uses the base ItemView property rather than the itemView parameter; for this id both
			// give the same view.
			ImageLayout = ItemView.FindViewById<LinearLayout>(Resource.Id.ll_image_layout);

			// Must run after web_view_signature has been assigned above, because SetUpWebView
			// works on that field.
			SetUpWebView();
		}

		/// <summary>
		/// An initial scale of 1 percent, together with the wide viewport and overview mode, makes
		/// the WebView open at its smallest allowed zoom, so the signature page fits the view's
		/// width instead of loading zoomed in.
		/// </summary>
		private void SetUpWebView()
		{
			// The custom touch listener is attached first, before the scale settings are applied.
			web_view_signature.SetOnTouchListener(new WebviewTouchListenerUnscrollable());
			web_view_signature.SetInitialScale(1);
			web_view_signature.Settings.LoadWithOverviewMode = true;
			web_view_signature.Settings.UseWideViewPort = true;
		}
	}
}
