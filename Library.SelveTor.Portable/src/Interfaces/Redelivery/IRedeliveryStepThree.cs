/*
 * Receives the reference number returned on success.
 */
namespace Library.SelveTor.Portable.Interfaces.Redelivery
{
    public interface IRedeliveryStepThree
    {
        void SuccessReturnedReference(string referenceNumber);
    }
}
