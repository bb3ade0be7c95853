/*
 * Wraps an AddressDetails in a Java object. SearcheableAddress.SaveNewAddress posts one to hand
 * the entered address to observers.
 */
using Java.Lang;
using Object = Java.Lang.Object;

namespace SelveTor.Droid.Registration.ViewModels.LiveDataModels
{
    public class NewAddressLiveData : Object
    {
        public AddressDetails NewAddress { get; }

        public NewAddressLiveData(AddressDetails newAddress)
        {
            NewAddress = newAddress;
        }
    }
}
