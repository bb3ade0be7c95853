namespace SelveTor.Droid.Registration.Views
{
    /// <summary>
    /// Defines required functions for the modal to connect with its navigation graph
    /// </summary>
    public interface IRegResultFragmentsNavigation
    {
        /// <summary>
        /// Opens the support screen from a result fragment.
        /// </summary>
        void NavigateToSupport();

        void CloseSupport();
    }
}
