/*
 * Decides per card name whether this device can show an advert: parcel_sizer_home needs AR
 * support, and every other name passes.
 */
using Library.SelveTor.Shared.Helper;

namespace Library.SelveTor.Shared.Adverts
{
    public class DeviceValidator
    {
        public bool IsSupported(string cardName)
        {
            switch (cardName)
            {
                case "parcel_sizer_home":
                    return ArHelper.IsArSupported();
                default:
                    return true;
            }
        }
    }
}
