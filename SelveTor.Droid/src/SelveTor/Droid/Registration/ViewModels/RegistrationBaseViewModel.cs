using AndroidX.Lifecycle;
using Autofac;
using SelveTor.Droid.Interface;

namespace SelveTor.Droid.Registration.ViewModels
{
    /// <summary>
    /// Base of the registration view models: they all share the one RegistrationDetails held by
    /// the app's container.
    /// </summary>
    public class RegistrationBaseViewModel : ViewModel
    {
        protected IRegistrationDetails RegistrationDetails => App.Container.Resolve<IRegistrationDetails>();

        /// <summary>
        /// Forgets the details gathered so far.
        /// </summary>
        public virtual void AbortRegistration()
        {
            RegistrationDetails.ResetValues();
        }
    }
}
