using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.AddressFind;
using Library.SelveTor.Portable.Models.AddressSearch;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.SqlLite;
using Newtonsoft.Json;
using SelveTor.Droid.Base;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.Interface;
using SelveTor.Droid.RecycleView.Adapter;

namespace SelveTor.Droid.Activities
{
    /// <summary>
    /// Finds an address from a postcode or part of an address. Opened to fill in an address form
    /// (extra "key_is_populate_address_tool"), the chosen address goes back to the caller with
    /// Result.Ok; opened from the menu, it is shown and can be copied.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class FindPostcodeAddressActivity : BaseActivity, IRecyclerViewButtonClick, IAddressFind,
        INetworkAndHttpClient<AddressFindCaptureModel>, INetworkAndHttpClient<AddressModel>
    {
        private const string KeyRetrieveModel = "key_retrieve_model";

        private FindPostcodeAddressAdapter adapter;
        private bool isPopulateAddressTool;

        /// <summary>
        /// The address the screen handed back with Result.Ok, with its delivery point and position.
        /// </summary>
        public static AddressDetailsItem GetRetrieveModelFromResult(Intent data)
        {
            return JsonConvert.DeserializeObject<AddressDetailsItem>(data.GetStringExtra(KeyRetrieveModel));
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_find_postcode_address);

            isPopulateAddressTool = Intent.GetBooleanExtra("key_is_populate_address_tool", false);

            new CustomToolbar(this, StringResource.find_a_postcode_or_address);
            footer = new Footer(this, thisViewType);

            adapter = new FindPostcodeAddressAdapter(this, this, this);
            adapter.HideKeyboardHandler += (s, e) => KeyboardHelper.DismissKeyboard(this);

            var recyclerView = FindViewById<RecyclerView>(Resource.Id.recycler_view);
            recyclerView.SetLayoutManager(new LinearLayoutManager(this));
            recyclerView.SetAdapter(adapter);
        }

        /// <summary>
        /// The search button of the header row: looks up the text typed while searches remain
        /// today.
        /// </summary>
        public void ButtonClick(int viewTypeId, string[] payload)
        {
            if (!new SqlPostcodeAnywhere().CanSearchForAddressPostcode())
            {
                adapter.DisplaySearchLimit(false);
                return;
            }

            adapter.DisplaySearchLimit(true);
            new AddressFindCapture(this, CreateHttpHelperModel()).StartCaptureText(payload[0]);
        }

        /// <summary>
        /// A found address is retrieved in full; any other item (a street, a building) is a
        /// container of further results.
        /// </summary>
        public void RowSelectedCapture(string id)
        {
            var item = captureItems?.FirstOrDefault(x => x.Id == id);
            if (item != null && item.Type == "Address")
            {
                // The forms filled from here read the delivery point suffix from Field1.
                new AddressFindRetrieve(this, CreateHttpHelperModel(), new List<AddressFindFieldFormat> { AddressFindFieldFormat.PAFDeliveryPointSuffix }).StartRetrieve(id);
            }
            else
            {
                new AddressFindCapture(this, CreateHttpHelperModel()).StartCaptureContainer(id);
            }
        }

        public void RowSelectedRetrieve(string id)
        {
            if (isPopulateAddressTool && retrieveModel != null)
            {
                var data = new Intent();
                data.PutExtra(KeyRetrieveModel, JsonConvert.SerializeObject(retrieveModel));
                SetResult(Result.Ok, data);
                Finish();
            }
        }

        private List<CaptureItem> captureItems;
        private AddressModel retrieveModel;

        void INetworkAndHttpClient<AddressFindCaptureModel>.Success(AddressFindCaptureModel model)
        {
            captureItems = model.Items;
            RunOnUiThread(() =>
            {
                adapter.AllowSelection(true);
                adapter.ShowResultsText();
                adapter.UpdateModel(model);
            });
        }

        void INetworkAndHttpClient<AddressModel>.Success(AddressModel model)
        {
            retrieveModel = model;
            RunOnUiThread(() =>
            {
                // From the menu the address is only shown: a long press copies it.
                adapter.AllowSelection(isPopulateAddressTool);
                adapter.UpdateModel(model);
            });
        }

        public void FailedNetwork(NetworkError model)
        {
            RunOnUiThread(() =>
            {
                adapter.HideResultText();
                TooltipDialog.Show(this, StringResource.oops, model?.Message ?? StringResource.something_went_wrong_please_);
            });
        }

        private static HttpHelperModel CreateHttpHelperModel()
        {
            var keyChainHelper = new KeyChainHelper();
            return BaseHelper.CreateHttpHelperModel(null,
                keyChainHelper.GetKeyChainValue("AddressFind ClientId").Key,
                keyChainHelper.GetKeyChainValue("AddressFind ClientSecret").Key);
        }
    }
}
