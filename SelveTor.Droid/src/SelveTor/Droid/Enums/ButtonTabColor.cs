/*
 * Colour options for a tab button, grey or red; Grey is the default.
 */
namespace SelveTor.Droid.Enums
{
    public enum ButtonTabColor
    {
        Grey,
        Red
    }
}
