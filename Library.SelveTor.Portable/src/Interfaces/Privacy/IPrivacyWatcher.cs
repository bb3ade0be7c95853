/*
 * Single parameterless void method that implementers use to clear private data.
 */
namespace Library.SelveTor.Portable.Interfaces.Privacy
{
    public interface IPrivacyWatcher 
    {
        void ClearPrivateData();
    }
}
