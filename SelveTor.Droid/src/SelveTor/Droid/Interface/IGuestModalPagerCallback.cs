/*
 * Tells a listener the current pager position so it can update a page control.
 */
namespace SelveTor.Droid.Interface
{
    public interface IGuestModalPagerCallback
    {
        void UpdatePageControl(int position);
    }
}
