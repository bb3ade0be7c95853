/*
 * Exposes settable content data for a bottom sheet dialog.
 */
namespace SelveTor.Droid.JourneyTrackAnItem
{
    public interface IBottomSheetDialogContent
    {
        BottomSheetDialogContent BottomSheetInfoData { get; set; }
    }
}
