/*
 * Builds a bottom sheet with a close button, a title and a message, each styled by FontHelper with
 * a string resource, size, face and colour. Tapping close dismisses the sheet, and once the view
 * exists the sheet is opened fully expanded.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Google.Android.Material.BottomSheet;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Shared.Helper;

namespace SelveTor.Droid.JourneyRedelivery.Inflight
{
    public class RedeliveryInflightSafeplaceModalFragment : BottomSheetDialogFragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Passing false leaves attaching the view to the dialog fragment, which adds the
            // returned view itself.
            var view = inflater.Inflate(Resource.Layout.content_redelivery_safeplace, container, false);

            //Close Button
            var closeButton = view.FindViewById<ButtonNoBackground>(Resource.Id.buttonClose);
            FontHelper.SetStyle(view.Context, closeButton, StringResource.close, FontSizeType.FontSize18, FontFaceType.Book,
                ColorHelper.RedHexD40918);

            // Gives screen readers a spoken label for the close button.
            closeButton.ContentDescription = AccessibilityResource.close;

            closeButton.Click += (a, b) =>
            {
                // Closes the bottom sheet and its dialog fragment.
                Dismiss();
            };

            //title
            var title = view.FindViewById<TextviewPrimary>(Resource.Id.textViewTitle);
            FontHelper.SetStyle(view.Context, title, StringResource.safeplace, FontSizeType.FontSize24, FontFaceType.MediumItalic,
                ColorHelper.BlackHex2A2A2D);

            //message
            var message = view.FindViewById<TextviewPrimary>(Resource.Id.textViewMessage);
            FontHelper.SetStyle(view.Context, message, StringResource.by_continuing_you_accept_, FontSizeType.FontSize16, FontFaceType.Book,
                ColorHelper.RMGreyHex404044);

            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // The type check skips the step if Dialog is not a BottomSheetDialog; otherwise the
            // sheet opens at full height instead of its shorter peek height.
            if (Dialog is BottomSheetDialog bottomSheetDialog)
            {
                bottomSheetDialog.Behavior.State = BottomSheetBehavior.StateExpanded;
            }
        }
    }
}
