/*
 * Backs address entry by searching an address finder service as text changes and publishing
 * results, selections and a manually built address through LiveData streams. Typed text is stored
 * and a debounced search runs on it; its response is checked, turned into list items and posted to
 * the multiple-addresses stream. Choosing an item either expands a grouped entry into more list
 * items or fetches one full address, maps it to AddressDetails and posts it. Manual entry fills
 * NewAddress through the setters. OnTrySave requests validation before posting NewAddress, and
 * service status events are forwarded to their own stream.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AndroidX.Lifecycle;
using Library.SelveTor.Portable.Models.AddressSearch;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Registration;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.Registration.ViewModels.LiveDataModels;

namespace SelveTor.Droid.Registration.ViewModels
{
    public class SearcheableAddress
    {
        /// <summary>
        /// These mutable streams are private; views get them only as read-only LiveData through the
        /// Get methods below.
        /// </summary>
        readonly MutableLiveData SingleAddressLiveData = new MutableLiveData();
        readonly MutableLiveData MultipleAddressesLiveData = new MutableLiveData();
        readonly MutableLiveData ApiStatusLiveData = new MutableLiveData();
        readonly MutableLiveData FormValidationRequestLiveData = new MutableLiveData();
        readonly MutableLiveData NewAddressDetailsLiveData = new MutableLiveData();
        private readonly AddressFinderService addressFinderService;
        /// <summary>
        /// One debouncer is kept for the object's lifetime, so every text change goes through the
        /// same DebounceAsync.
        /// </summary>
        private TaskDebouncer debouncerService = new TaskDebouncer(500);
        /// <summary>
        /// Holds the latest typed text. SearchAddressess reads it when the debounced call runs, so
        /// the search uses the newest value, not the one current when the call was scheduled.
        /// </summary>
        private string addressSearchText;
        /// <summary>
        /// Set to true only when a single address is fetched from the finder. SetPrimaryAddress
        /// leaves it unchanged.
        /// </summary>
        public bool WasPickerUsed;
        public AddressDetails CurrentAddress { get; private set; }
        public AddressDetails SelectedAddress { get; protected set; } = new AddressDetails();
        public AddressDetails NewAddress { get; protected set; } = new AddressDetails();
        public string ConfirmationButtonText { get; private set; }
        public bool IsFormValid { get; protected set; }

        /// <summary>
        /// Reads the client id and secret from the key chain to build the finder service, then
        /// subscribes so the service's status updates reach the status stream.
        /// </summary>
        public SearcheableAddress()
        {
            var keyChainHelper = new KeyChainHelper();
            var addressFinderKeyDetails = BaseHelper.CreateHttpHelperModel(null,
                keyChainHelper.GetKeyChainValue("AddressFind ClientId").Key,
                keyChainHelper.GetKeyChainValue("AddressFind ClientSecret").Key);
            addressFinderService = new AddressFinderService(HttpClientHelper.Instance, addressFinderKeyDetails);

            addressFinderService.OnApiStatusUpdate += AddressFinder_OnApiStatusUpdate;
        }
        public AndroidX.Lifecycle.LiveData GetSingleAddress() => SingleAddressLiveData;
        public AndroidX.Lifecycle.LiveData GetMultipleAddresses() => MultipleAddressesLiveData;
        public AndroidX.Lifecycle.LiveData GetApiStatus() => ApiStatusLiveData;
        public AndroidX.Lifecycle.LiveData GetFormValidationRequest() => FormValidationRequestLiveData;
        public AndroidX.Lifecycle.LiveData GetNewAddressDetails() => NewAddressDetailsLiveData;

        /// <summary>
        /// ANDs with the current value, so once false it stays false until OnTrySave resets it. For
        /// example, true, then SetFormValid(false), gives false, and a later SetFormValid(true)
        /// still leaves false.
        /// </summary>
        public void SetFormValid(bool isValid)
        {
            IsFormValid = IsFormValid && isValid;
        }
        public Task SearchTextChangedAsync(string value)
        {
            addressSearchText = value;
            return debouncerService.DebounceAsync(SearchAddressess);
        }

        /// <summary>
        /// A grouped item is expanded into further list items; any other item is fetched as one
        /// full address.
        /// </summary>
        public async Task SingleSelectedAsync(AddressListItemModel selectedAddress)
        {
            if (selectedAddress.IsGrouped)
            {
                var groupedAddressItems = await addressFinderService.GetAddressesByIdAsync(selectedAddress.Id);
                // Only the response object is checked here. A null ResponseBody reaches
                // UpdateMultipleAddressesLiveData, which logs an analytics event and posts
                // nothing.
                if (groupedAddressItems != null)
                    UpdateMultipleAddressesLiveData(groupedAddressItems.ResponseBody);
            }
            else
            {
                var retrievedAddress = await addressFinderService.GetSingleResultByIdAsync(selectedAddress.Id);
                // Takes the first item, if any. With no body or no items, nothing is posted and
                // SelectedAddress is unchanged.
                var singleAddress = retrievedAddress.ResponseBody?.Items?.FirstOrDefault();

                if (singleAddress != null)
                {

                    // A null or blank street is stored as "-", matching SetStreet.
                    var address = new AddressDetails
                    {
                        FlatName = singleAddress.SubBuilding,
                        PropertyName = singleAddress.BuildingName,
                        City = singleAddress.City,
                        PostCode = singleAddress.PostalCode,
                        County = singleAddress.Province,
                        Street = singleAddress.Street is null || string.IsNullOrWhiteSpace(singleAddress.Street)
                            ? "-"
                            : singleAddress.Street,
                        PropertyNumber = singleAddress.BuildingNumber,
                        Latitude = singleAddress.Latitude,
                        Longitude = singleAddress.Longitude,
                        Dps = singleAddress.Dps,
                        DpsFlag = singleAddress.DpsFlag
                    };

                    // Country is assigned after SetValue on this same object, so observers
                    // notified during SetValue see it unset.
                    SingleAddressLiveData.SetValue(address);
                    SelectedAddress = address;
                    SelectedAddress.Country = singleAddress.CountryName;
                    WasPickerUsed = true;
                }
            }
        }

        /// <summary>
        /// Posts on the same stream as a picker selection but records CurrentAddress, not
        /// SelectedAddress, and leaves WasPickerUsed unchanged.
        /// </summary>
        public void SetPrimaryAddress(AddressDetails primaryAddress)
        {
            CurrentAddress = primaryAddress;
            SingleAddressLiveData.SetValue(primaryAddress);
        }

        /// <summary>
        /// These setters only change NewAddress; nothing is posted until a save.
        /// </summary>
        public void SetDisplayName(string displayName)
        {
            NewAddress.DisplayName = displayName;
        }
        public void SetFlatName(string flatName)
        {
            NewAddress.FlatName = flatName;
        }
        public void SetNewPropertyName(string propertyName)
        {
            NewAddress.PropertyName = propertyName;
        }
        public void SetPropertyNumber(string propertyNumber)
        {
            NewAddress.PropertyNumber = propertyNumber;
        }
        public void SetStreet(string street)
        {
            // A blank or null street becomes "-", the same placeholder used for picked addresses.
            NewAddress.Street = string.IsNullOrWhiteSpace(street) ? "-" : street;
        }
        public void SetCity(string city)
        {
            NewAddress.City = city;
        }
        public void SetCounty(string county)
        {
            NewAddress.County = county;
        }
        public void SetCountry(string country)
        {
            NewAddress.Country = country;
        }
        public void SetPostCode(string postcode)
        {
            NewAddress.PostCode = postcode;
        }

        /// <summary>
        /// Copies the delivery-point and coordinate fields onto NewAddress without posting
        /// anything.
        /// </summary>
        public void SetNewAddressDpsFields(string dps, bool dpsFlag, string latitude, string longitude)
        {
            if (NewAddress is not null)
            {
                NewAddress.Dps = dps;
                NewAddress.DpsFlag = dpsFlag;
                NewAddress.Latitude = latitude;
                NewAddress.Longitude = longitude;
            }
        }

        public void SetConfirmationButtonText(string text)
        {
            ConfirmationButtonText = text;
        }

        /// <summary>
        /// Order matters here. IsFormValid is reset to true, then SetValue notifies active
        /// observers before it returns, so any observer that calls SetFormValid(false) during it
        /// stops the save.
        /// </summary>
        public void OnTrySave()
        {
            IsFormValid = true;
            var validateForm = new FormValidationRequestLiveData(true);
            FormValidationRequestLiveData.SetValue(validateForm);

            if (IsFormValid)
            {
                SaveNewAddress(NewAddress);
            }
        }

        /// <summary>
        /// Virtual so a subclass can change what saving does; the base version only posts the
        /// address on the new-address stream.
        /// </summary>
        public virtual void SaveNewAddress(AddressDetails newAddress)
        {
            var result = new NewAddressLiveData(newAddress);
            NewAddressDetailsLiveData.SetValue(result);
        }


        /// <summary>
        /// Wraps each status the service raises and posts it on the status stream.
        /// </summary>
        private void AddressFinder_OnApiStatusUpdate(object sender, ApiCallStatus e)
        {
            var apiCallStatus = new ApiStatusLiveData(e);
            ApiStatusLiveData.SetValue(apiCallStatus);
        }

        /// <summary>
        /// Empty or null text returns early, so the last posted results stay as they were.
        /// </summary>
        private async Task SearchAddressess()
        {
            if (string.IsNullOrEmpty(addressSearchText))
                return;
            var apiResponse = await addressFinderService.GetGroupedResultAsync(addressSearchText);
            var result = apiResponse.ResponseBody;

            // A null body posts nothing. A body that fails the helper's check is replaced by an
            // empty list, so observers receive a cleared list.
            if (result != null)
            {
                if (!AdressSearchResultsHelper.HasValidAddressResponse(result))
                    result = new AddressItemsResponse { Items = new List<AddressSummaryModel>() };

                UpdateMultipleAddressesLiveData(result);
            }
        }

        /// <summary>
        /// A null response, or a null list from CreateListItems, is logged as an analytics event
        /// instead of being posted.
        /// </summary>
        private void UpdateMultipleAddressesLiveData(AddressItemsResponse result)
        {
            if (result is null)
            {
                MsAppCentreAnalyticsHelper.TrackEvent(typeof(SearcheableAddress), "result is null", null);
                return;
            }

            var listItems = AdressSearchResultsHelper.CreateListItems(result);

            if (listItems is not null)
            {
                MultipleAddressesLiveData.SetValue(new MultipleAddressesLiveData(listItems));
            }
            else
            {
                MsAppCentreAnalyticsHelper.TrackEvent(typeof(SearcheableAddress), "listItems is null", null);
            }
        }
    }
}
