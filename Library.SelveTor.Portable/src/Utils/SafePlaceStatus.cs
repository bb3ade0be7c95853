/*
 * Four safeplace states counted from DpsNotSet at 1, so 0 matches none.
 */
namespace Library.SelveTor.Portable.Utils
{
    public enum SafePlaceStatus
    {
        DpsNotSet = 1,
        SafeplaceNotAvailableReasonMultiOccupancy,
        SafeplaceNotAvailableReasonOther,
        SafeplaceAvailable
    }
}
