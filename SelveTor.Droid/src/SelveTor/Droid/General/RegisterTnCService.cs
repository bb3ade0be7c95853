/*
 * A terms-and-conditions service for registration whose forward step opens
 * RegistrationEmailAddressActivity from the base's Activity.
 */
using SelveTor.Droid.Base;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.Registration.Views;

namespace SelveTor.Droid.General
{
    public class RegisterTnCService : TnCService
    {
        public RegisterTnCService(BaseActivity activity) : base(activity)
        {
        }

        public override void NavigateForward()
        {
            TransitionHelper.StartActivity<RegistrationEmailAddressActivity>(Activity);
        }
    }
}
