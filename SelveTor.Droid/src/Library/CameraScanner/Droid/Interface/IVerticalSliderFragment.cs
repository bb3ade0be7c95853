/*
 * Contract for a fragment that displays itself inside a given container view.
 */
namespace Library.CameraScanner.Droid.Interface
{
    public interface IVerticalSliderFragment
    {
        void Show(int containerViewId);
    }
}
