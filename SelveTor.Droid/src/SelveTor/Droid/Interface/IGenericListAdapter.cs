/*
 * Callback for a list row click by position, with an optional title.
 */
using System;
namespace SelveTor.Droid.Interface
{
    public interface IGenericListAdapter
    {
        void RowClicked(int position, String title = null);
    }
}
