namespace SelveTor.Droid.JourneyTrackAnItem
{
    /// <summary>
    /// The content that fills a bottom sheet dialog.
    /// </summary>
    public class BottomSheetDialogContent
    {
    }
}
