/*
 * A terms service for the login flow. It reports the NewLogin login event as the agreed event, and
 * it moves forward by starting LoginActivity with the login footer and no transition animation.
 */
using SelveTor.Droid.Base;
using SelveTor.Droid.Enums;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.JourneyLogin;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Torvarel;

namespace SelveTor.Droid.General
{
    public class LoginTnCService : TnCService
    {
        public LoginTnCService(BaseActivity activity) : base(activity)
        {
        }

        public override TorvarelEventType GetOnAgreedTnCEvent() => TorvarelViewType.NewLogin.LoginEvent; 

        public override void NavigateForward()
        {
            Activity.StartActivity<LoginActivity>(FooterViewType.Login, TransitionAnimationType.None);
        }
    }
}
