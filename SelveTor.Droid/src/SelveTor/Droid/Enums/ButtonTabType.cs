/*
 * Position of a tab button: Single, Left or Right; Single is the default.
 */
namespace SelveTor.Droid.Enums
{
    public enum ButtonTabType
    {
        Single,
        Left,
        Right
    }
}
