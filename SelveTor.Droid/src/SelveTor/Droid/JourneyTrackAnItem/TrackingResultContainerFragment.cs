/*
 * Shows a dialog with a title, a map bitmap and a close button. The two-argument constructor
 * supplies the content. The parameterless constructor leaves _hasContent false, so an instance
 * built that way dismisses itself instead of drawing an empty dialog.
 */
using Android.Graphics;
using Android.Views;
using AndroidX.Fragment.App;
using AndroidX.Core.Widget;
using SelveTor.Droid.HelperUI;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.CustomWidgets;
using Button = Android.Widget.Button;
using ImageView = Android.Widget.ImageView;

namespace SelveTor.Droid.JourneyTrackAnItem
{
    public class TrackingResultContainerFragment : DialogFragment
    {
        private readonly Bitmap _mapImage;
        private readonly string _title;
        /// <summary>
        /// True only when set by the two-argument constructor.
        /// </summary>
        private readonly bool _hasContent;

        public TrackingResultContainerFragment()
        {
        }

        public TrackingResultContainerFragment(string title, Bitmap mapImage)
        {
            _mapImage = mapImage;
            _title = title;
            _hasContent = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            if (!_hasContent)
            {
                // Recreated by the system without title and map, so there is nothing to show.
                DismissAllowingStateLoss();
                return null;
            }
            // Tapping outside does not close the dialog, so it closes through the button or back
            // navigation.
            Dialog.SetCanceledOnTouchOutside(false);
            var parent = inflater.Inflate(Resource.Layout.fragment_container_map_dialog, container, false);
            var titleTextView = parent.FindViewById<TextviewPrimary>(Resource.Id.text_dialog_title);
            FontHelper.SetStyle(inflater.Context, titleTextView, _title, FontSizeType.Medium, FontFaceType.Medium, ColorHelper.BlackHex2A2A2D);
            // The title shrinks uniformly to fit its view instead of being cut off.
            TextViewCompat.SetAutoSizeTextTypeWithDefaults(titleTextView, TextViewCompat.AutoSizeTextTypeUniform);
            var imageView = parent.FindViewById<ImageView>(Resource.Id.image_map_gps);
            imageView.SetImageBitmap(_mapImage);
            imageView.ContentDescription = AccessibilityResource.map_showing_gps_;
            var closeButton = parent.FindViewById<Button>(Resource.Id.btn_close);
            closeButton.ContentDescription = AccessibilityResource.close;
            closeButton.Click += (a, c) =>
            {
                Dismiss();
            };
            // A transparent window lets the inflated layout's own background show instead of the
            // default dialog frame.
            Dialog.Window.SetBackgroundDrawable(new Android.Graphics.Drawables.ColorDrawable(Color.Transparent));
            return parent;
        }
    }
}
