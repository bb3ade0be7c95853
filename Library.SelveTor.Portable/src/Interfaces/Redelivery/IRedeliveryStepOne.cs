/*
 * Receives the dates on a card as a string array.
 */
namespace Library.SelveTor.Portable.Interfaces.Redelivery
{
    public interface IRedeliveryStepOne
    {
        void DatesOnCard(string[] datesOnCard);
    }
}
