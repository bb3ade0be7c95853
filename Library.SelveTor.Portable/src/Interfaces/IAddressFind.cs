/*
 * Two void callbacks, each given the string id of a row.
 */
namespace Library.SelveTor.Portable.Interfaces
{
    public interface IAddressFind
    {
        void RowSelectedCapture(string id);
        void RowSelectedRetrieve(string id);
    }
}
