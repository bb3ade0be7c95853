/*
 * Receives the title and country string arrays once the page first loads.
 */
namespace Library.SelveTor.Portable.Interfaces.Redelivery
{
    public interface IRegistration
    {
        void PageFirstLoadResult(string[] titles, string[] countries);
    }
}
