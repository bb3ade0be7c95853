/*
 * Lists three office button states; SelectLocation is zero and so the default.
 */
namespace Library.SelveTor.Portable.Enums
{
    public enum RedeliveryOfficeButtonLocationStateType
    {
        SelectLocation,
        CenterToLocation,
        ConfirmLocation
    }
}
