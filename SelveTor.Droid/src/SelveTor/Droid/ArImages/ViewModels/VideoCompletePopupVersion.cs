/*
 * Names three popup variants: logged in, anonymous, and anonymous complete.
 */
namespace SelveTor.Droid.ArImages.ViewModels
{
    public enum VideoCompletePopupVersion
    {
        LoggedIn, 
        Anon,
        AnonComplete
    }
}
