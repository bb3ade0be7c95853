/*
 * Overrides two TnCService members: the view type for the anonymous terms dialog, and the forward
 * navigation step.
 */
using System;
using Library.SelveTor.Portable.Torvarel;
using SelveTor.Droid.Base;
using SelveTor.Droid.Enums;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.JourneyAnonymous;

namespace SelveTor.Droid.General
{
    public class AnonTnCService : TnCService
    {
        private readonly Action _navigateForward;
        public AnonTnCService(BaseActivity activity, Action navigateForward = null) : base(activity)
        {
            _navigateForward = navigateForward;
        }

        public override TorvarelViewType GetOnShowDialogView()
        {
            return TorvarelViewType.Anon_TermsAndConditions;
        }

        public override void NavigateForward()
        {
            // With no callback given, this starts GuestMainMenuActivity from the base class's
            // Activity; otherwise only the callback runs.
            if (_navigateForward == null)
            {
                TransitionHelper.StartActivity<GuestMainMenuActivity>(Activity);
                return;
            }
            _navigateForward?.Invoke();
        }
    }
}
