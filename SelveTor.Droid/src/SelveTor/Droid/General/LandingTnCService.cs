/*
 * A terms service for the landing screen that keeps the base behaviour but does nothing on
 * NavigateForward.
 */
using SelveTor.Droid.Base;
using Library.SelveTor.Portable.Torvarel;

namespace SelveTor.Droid.General
{
    public class LandingTnCService : TnCService
    {
        public LandingTnCService(BaseActivity activity) : base(activity)
        {
        }

        public override void NavigateForward() {}
    }
}
