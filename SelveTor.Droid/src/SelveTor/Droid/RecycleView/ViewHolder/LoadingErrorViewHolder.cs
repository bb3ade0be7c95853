/*
 * Holds an error row: a message text and a retry image, with methods to show or hide the image.
 * The root is painted white, and the text and image are exposed individually to accessibility
 * services.
 */
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.ViewHolder.Base;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared.Helper;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class LoadingErrorViewHolder : RecyclerViewHolderBase
    {
        public TextviewPrimary text_view_loading_error;
        public ImageView button_loading_error;

        public LoadingErrorViewHolder(View itemView, Activity activity) : base(itemView)
        {
            // The root itself is not an accessibility node; the text and the image are explicitly
            // marked important so they are announced on their own.
            View rootView = itemView.FindViewById<LinearLayout>(Resource.Id.ll_root);
            rootView.SetBackgroundColor(ColorHelper.WhiteHexFFFFFF);
            rootView.ImportantForAccessibility = ImportantForAccessibility.No;
            text_view_loading_error = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_loading_error);
            FontHelper.SetStyle(activity, text_view_loading_error, string.Empty, FontSizeType.Body, FontFaceType.Regular, ColorHelper.RMGreyHex404044);
            text_view_loading_error.ImportantForAccessibility = ImportantForAccessibility.Yes;

            button_loading_error = itemView.FindViewById<ImageView>(Resource.Id.iv_loading_error);
            // Gives the image-only retry control a spoken label.
            button_loading_error.ContentDescription = StringResource.try_again;
            button_loading_error.ImportantForAccessibility = ImportantForAccessibility.Yes;

        }

        /// <summary>
        /// Rotation is reset to 0 before showing, so the image appears upright even if a rotation
        /// was applied elsewhere. The null check skips the call when the image was not found in the
        /// layout.
        /// </summary>
        public void ShowButtonLoadingError()
        {
            if (this.button_loading_error != null)
            {
                button_loading_error.Rotation = 0f;
                button_loading_error.Visibility = ViewStates.Visible;
            }

        }

        /// <summary>
        /// Invisible rather than Gone keeps the image's layout space, so the row does not shift
        /// when it is hidden.
        /// </summary>
        public void HideButtonLoadingError()
        {
            if (this.button_loading_error != null)
            {
                button_loading_error.Visibility = ViewStates.Invisible;
            }
        }
    }
}
