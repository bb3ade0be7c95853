/*
 * One callback handing over two string arrays, titles and countries, together.
 */
namespace Library.SelveTor.Portable.Interfaces
{
    public interface IRegistration
    {
        void PageFirstLoadResult(string[] titles, string[] countries);
    }
}
