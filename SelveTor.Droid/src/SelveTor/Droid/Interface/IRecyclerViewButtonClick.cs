/*
 * Button click callback keyed by view type id, with any number of string payload values.
 */
using System;

namespace SelveTor.Droid.Interface
{
    public interface IRecyclerViewButtonClick
    {
        void ButtonClick(int viewTypeId, params String[] payload);
    }
}
