/*
 * Declares two row selection callbacks, each given the selected row's id.
 */
namespace Library.SelveTor.Portable.Interfaces
{
    public interface IPostcodeAnywhere
    {
        void RowSelectedCapture(string id);

        void RowSelectedRetrieve(string id);
    }
}
