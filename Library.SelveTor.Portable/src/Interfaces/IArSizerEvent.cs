/*
 * Declares one callback per ArSizerState after Initial, in the same order.
 */
namespace Library.SelveTor.Portable.Interfaces
{
    public interface IArSizerEvent
    {
        void OnStarted();
        void OnPlaneDetection();
        void OnFindingSurface();
        void OnSurfaceFound();
        void OnBoxAnchored();
    }
}
