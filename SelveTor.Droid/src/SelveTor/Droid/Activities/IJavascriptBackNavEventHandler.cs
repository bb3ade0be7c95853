/*
 * Lets a handler switch back navigation off and on again.
 */
namespace SelveTor.Droid.Activities
{
    public interface IJavascriptBackNavEventHandler
    {
        void DisableBackNavigation();
        void EnableBackNavigation();
    }
}
