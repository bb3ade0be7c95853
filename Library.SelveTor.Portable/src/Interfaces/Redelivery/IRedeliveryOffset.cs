/*
 * Declares a single callback that receives an integer offset update.
 */
namespace Library.SelveTor.Portable.Interfaces.Redelivery
{
    public interface IRedeliveryOffset
    {
        void UpdateOffset(int offset);
    }
}
