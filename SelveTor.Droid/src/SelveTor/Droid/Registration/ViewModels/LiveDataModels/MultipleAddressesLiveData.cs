/*
 * Carries a list of address list items as one LiveData value. The list is stored by reference, so
 * later changes to it show through Addresses.
 */
using System.Collections.Generic;
using AndroidX.Lifecycle;
using Java.Lang;
using Object = Java.Lang.Object;
using Library.SelveTor.Shared.Registration;

namespace SelveTor.Droid.Registration.ViewModels.LiveDataModels
{
    public class MultipleAddressesLiveData : Object
    {
        public List<AddressListItemModel> Addresses { get; }

        public MultipleAddressesLiveData(List<AddressListItemModel> addresses)
        {
            Addresses = addresses;
        }
    }
}
