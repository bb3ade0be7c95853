/*
 * Navigation events: forward, back, log out and continue; Forward is the default.
 */
namespace SelveTor.Droid.Registration.ViewModels.LiveDataModels
{
    public enum NavigationEvent
    {
        Forward,
        Back,
        LogOut,
        Continue
    }
}
