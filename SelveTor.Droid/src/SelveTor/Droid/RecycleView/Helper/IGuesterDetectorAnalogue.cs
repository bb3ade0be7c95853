/*
 * Hands a SwipeController to the implementer through GetData.
 */
namespace SelveTor.Droid.RecycleView.Helper
{
    public interface IGuesterDetectorAnalogue
    {
        void GetData(SwipeController swipeController);
    }
}
