using Android.App;
using Google.Android.Material.BottomSheet;

namespace SelveTor.Droid.MainView
{
    /// <summary>
    /// Bottom sheet for the services-near-you filters. It opens fully expanded, and dragging it
    /// down closes it rather than stopping half way, so the Apply and Clear buttons at its foot are
    /// always on screen.
    /// </summary>
    public class ServicesNearYouFilterBottomSheet : BottomSheetDialogFragment
    {
        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var dialog = (BottomSheetDialog) base.OnCreateDialog(savedInstanceState);
            dialog.Behavior.State = BottomSheetBehavior.StateExpanded;
            dialog.Behavior.SkipCollapsed = true;
            return dialog;
        }
    }
}
