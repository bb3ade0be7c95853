/*
 * Keeps the address being edited in a SearcheableAddress and sends account address requests
 * through one MyAccountService. The service's status events are wrapped in ApiStatusLiveData and
 * posted to live data that observers read through GetApiStatus. UpdateUserAddressAsync combines
 * the fields of the new address with the flags, type and ID of the current address.
 * Content.CurrentAddress and Content.NewAddress must both be set before it is called.
 */
using AndroidX.Lifecycle;
using Library.SelveTor.Portable.Models.MyAccount;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.Registration.ViewModels;
using SelveTor.Droid.Registration.ViewModels.LiveDataModels;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SelveTor.Droid.JourneyMyAccount.ViewModels
{
    public class AddressSearchAccountViewModel : AndroidX.Lifecycle.ViewModel, IAdressSearchableViewModelContent
    {
        public SearcheableAddress Content { get; }

        /// <summary>
        /// Receives every wrapped status update and is handed out only as the read-only LiveData
        /// type.
        /// </summary>
        readonly MutableLiveData
            ApiStatusLiveData = new MutableLiveData();

        private readonly MyAccountService myAccountService = new MyAccountService(HttpClientHelper.Instance, BaseHelper.CreateHttpHelperModel(null, null, null, false), 30);

        public AddressSearchAccountViewModel()
        {
            Content = new SearcheableAddress();
            // Subscribing in the constructor lets status updates from this instance's service
            // reach the live data from the first request on.
            myAccountService.OnApiStatusUpdate += MyAccountService_OnApiStatusUpdate;
        }

        public LiveData GetApiStatus()
        {
            return ApiStatusLiveData;
        }

        private void MyAccountService_OnApiStatusUpdate(object sender, ApiCallStatus e)
        {
            var dataForLiveData = new ApiStatusLiveData(e);
            // PostValue can be called from any thread and delivers the value on the main thread,
            // so the service may raise its event off the UI thread.
            ApiStatusLiveData.PostValue(dataForLiveData);
        }

        public Task<ApiResponse<List<UserAddressModel>>> GetUserAddressAsync()
        {
            return myAccountService.GetAddressesAsync();
        }

        public Task<ApiResponse<UpdateAddressResponseModel>> UpdateUserAddressAsync(bool clearDps)
        {
            // Blank Dps, Latitude and Longitude get fixed fallback values. Type uses
            // IsNullOrEmpty, so a whitespace-only Type is kept rather than replaced with
            // "personal".
            var addressModel = new UserAddressModel()
            {
                DisplayName = Content.NewAddress.DisplayName,
                FlatName = Content.NewAddress.FlatName,
                PropertyName = Content.NewAddress.PropertyName,
                PropertyNumber = Content.NewAddress.PropertyNumber,
                Street = Content.NewAddress.Street,
                City = Content.NewAddress.City,
                Country = Content.NewAddress.Country,
                County = Content.NewAddress.County,
                PostCode = Content.NewAddress.PostCode,
                IsPrimary = Content.CurrentAddress.IsPrimary,
                IsDefault = Content.CurrentAddress.IsDefault,
                Dps = string.IsNullOrWhiteSpace(Content.NewAddress.Dps) ? "9Z" : Content.NewAddress.Dps,
                DpsFlag = Content.NewAddress.DpsFlag,
                Latitude = string.IsNullOrWhiteSpace(Content.NewAddress.Latitude) ? "0" : Content.NewAddress.Latitude,
                Longitude = string.IsNullOrWhiteSpace(Content.NewAddress.Longitude) ? "0" : Content.NewAddress.Longitude,
                Type = string.IsNullOrEmpty(Content.CurrentAddress.Type) ? "personal" : Content.CurrentAddress.Type
            };

            // This runs after the fallback. A blank Dps first becomes "9Z", then ends up as an
            // empty string with DpsFlag false.
            if (clearDps)
            {
                addressModel.Dps = string.Empty;
                addressModel.DpsFlag = false;
            }

            // The update targets the stored address by CurrentAddress.ID. The task is returned
            // without being awaited, so the caller sees its result or fault.
            var updateUserAddressAsyncResponse = myAccountService.UpdateAddressAsync(addressModel, Content.CurrentAddress.ID);
            return updateUserAddressAsyncResponse;
        }
    }
}
