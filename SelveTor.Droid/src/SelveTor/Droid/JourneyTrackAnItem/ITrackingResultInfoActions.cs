/*
 * Action that opens the print or save dialog for a tracking result.
 */
namespace SelveTor.Droid.JourneyTrackAnItem
{
    public interface ITrackingResultInfoActions
    {
        void ShowPrintSaveDialog();
    }
}
