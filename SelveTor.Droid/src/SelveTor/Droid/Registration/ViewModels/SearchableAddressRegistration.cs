/*
 * An address-search variant for registration. Saving stores the address in NewAddress, then hands
 * it to the callback given at construction; a null callback just skips that notification.
 */
using System;

namespace SelveTor.Droid.Registration.ViewModels
{
    public class SearchableAddressRegistration : SearcheableAddress
    {
        Action<AddressDetails> onSaveNewAddressCallback;
        public SearchableAddressRegistration(Action<AddressDetails> onSaveNewAddressCallback)
        {
            this.onSaveNewAddressCallback = onSaveNewAddressCallback;
        }

        public override void SaveNewAddress(AddressDetails newAddress)
        {
            NewAddress = newAddress;
            onSaveNewAddressCallback?.Invoke(NewAddress);
        }
    }
}
