/*
 * Defines a form post builder whose setters return T for chaining; T is covariant, declared out.
 */
namespace Library.SelveTor.Portable.SiteScraper.Builder.Interfaces
{
    public interface IStepPostModel<out T>
    {
        T SetFormId(string id);

        T SetFormName(string name);

        T SetOpValue(string value);

        T AddFormValue(string key, string value);

        void SealObject();
    }
}
