/*
 * Asks an AR measure implementation to build its components.
 */
namespace SelveTor.Droid.JourneySendAnItem
{
    public interface IArMeasure
    {
        void CreateComponents();
    }
}
