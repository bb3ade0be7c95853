/*
 * Exposes read-only searchable address content for a view model.
 */
namespace SelveTor.Droid.Registration.ViewModels
{
    public interface IAdressSearchableViewModelContent
    {
        SearcheableAddress Content { get; }
    }
}
