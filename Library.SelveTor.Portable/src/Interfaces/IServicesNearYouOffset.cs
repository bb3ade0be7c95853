/*
 * One void method taking an int increment; implementers handle any range checks.
 */
namespace Library.SelveTor.Portable.Interfaces
{
    public interface IServicesNearYouOffset
    {
        void IncreaseOffset(int increment);
    }
}
