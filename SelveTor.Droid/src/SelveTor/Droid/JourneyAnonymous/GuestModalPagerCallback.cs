using AndroidX.ViewPager2.Widget;
using SelveTor.Droid.Interface;

namespace SelveTor.Droid.JourneyAnonymous
{
    /// <summary>
    /// Tells the onboarding carousel which page is shown, so its dots and buttons follow.
    /// </summary>
    internal class GuestModalPagerCallback : ViewPager2.OnPageChangeCallback
    {
        private readonly WeakReference<IGuestModalPagerCallback> parentReference;

        public GuestModalPagerCallback(IGuestModalPagerCallback parent)
        {
            parentReference = new WeakReference<IGuestModalPagerCallback>(parent);
        }

        public override void OnPageSelected(int position)
        {
            base.OnPageSelected(position);
            if (parentReference.TryGetTarget(out IGuestModalPagerCallback parent))
            {
                parent.UpdatePageControl(position);
            }
        }
    }
}
