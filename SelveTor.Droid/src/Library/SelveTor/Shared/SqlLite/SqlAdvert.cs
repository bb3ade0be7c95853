/*
 * Lists, adds and clears stored advert content by passing each call straight to the SqlConnection
 * base.
 */
using Library.SelveTor.Portable.Models.SqlLite;

namespace Library.SelveTor.Shared.SqlLite;

public class SqlAdvert : SqlConnection<AdvertContentModel>
{
    public List<AdvertContentModel> GetAll()
    {
        return GetItems();
    }

    public void Add(AdvertContentModel advert)
    {
        Insert(advert);
    }

    public void RemoveAll()
    {
        DeleteAll();
    }
}
