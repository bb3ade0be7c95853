/*
 * Reports which value was chosen in the picker named by its resource id.
 */
using System;
namespace SelveTor.Droid.Interface
{
    public interface IPickerSelect
    {
        void ValueSelected(int pickerResourceId, String valueSelected);
    }
}
