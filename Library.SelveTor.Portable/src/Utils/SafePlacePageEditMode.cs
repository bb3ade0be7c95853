/*
 * Six page modes numbered from Add at 1; 0 matches none.
 */
namespace Library.SelveTor.Portable.Utils
{
    public enum SafePlacePageEditMode
    {
        Add = 1,
        Update,
        UpdateOptOut,
        Existing,
        Empty,
        Suspended,
    }
}
