/*
 * Declares a single hook for clearing private data that the implementer holds.
 */
namespace Library.SelveTor.Portable.Interfaces
{
    public interface IPrivacyWatcher
    {
        void ClearPrivateData();
    }
}
