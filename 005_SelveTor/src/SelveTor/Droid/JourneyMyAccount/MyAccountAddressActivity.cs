using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.Lifecycle;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Models.MyAccount;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using SelveTor.Droid.Activities;
using SelveTor.Droid.Base;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.JourneyMyAccount.ViewModels;
using SelveTor.Droid.RecycleView.Adapter;
using SelveTor.Droid.Registration.ViewModels;

namespace SelveTor.Droid.JourneyMyAccount
{
    /// <summary>
    /// The signed-in user's addresses. Tapping one looks up its replacement with the address
    /// finder and saves it in its place.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class MyAccountAddressActivity : BaseActivity
    {
        private const int FindPostcodeAddressRequestCode = 333;

        private AddressSearchAccountViewModel viewModel;
        private MyAccountAddressAdapter adapter;
        private RecyclerView recyclerView;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_my_account_address);

            new CustomToolbar(this, StringResource.address_and_delivery_preferences);
            footer = new Footer(this, thisViewType);

            viewModel = new ViewModelProvider(this).Get(Java.Lang.Class.FromType(typeof(AddressSearchAccountViewModel))) as AddressSearchAccountViewModel;

            adapter = new MyAccountAddressAdapter(EditAddress);
            recyclerView = FindViewById<RecyclerView>(Resource.Id.recycler_view);
            recyclerView.SetLayoutManager(new LinearLayoutManager(this));
            recyclerView.SetAdapter(adapter);
        }

        protected override async void OnResume()
        {
            base.OnResume();
            await LoadAddressesAsync();
        }

        private async Task LoadAddressesAsync()
        {
            ShowLoadingDialog();
            var response = await viewModel.GetUserAddressAsync();
            HideLoadingDialog();

            if (response.IsSuccess)
            {
                adapter.UpdateTable(response.ResponseBody, recyclerView);
            }
            else
            {
                TooltipDialog.Show(this, StringResource.oops, response.ErrorMessage ?? StringResource.something_went_wrong_please_);
            }
        }

        private void EditAddress(UserAddressModel address)
        {
            viewModel.Content.SetPrimaryAddress(new AddressDetails
            {
                ID = address.ID,
                DisplayName = address.DisplayName,
                Type = address.Type,
                IsPrimary = address.IsPrimary,
                IsDefault = address.IsDefault,
                FlatName = address.FlatName,
                PropertyName = address.PropertyName,
                PropertyNumber = address.PropertyNumber,
                Street = address.Street,
                City = address.City,
                County = address.County,
                Country = address.Country,
                PostCode = address.PostCode,
                Dps = address.Dps,
                DpsFlag = address.DpsFlag,
                Latitude = address.Latitude,
                Longitude = address.Longitude
            });

            var intent = new Intent(this, typeof(FindPostcodeAddressActivity));
            intent.PutExtra("key_is_populate_address_tool", true);
            TransitionHelper.StartActivityForResult(this, intent, FindPostcodeAddressRequestCode, thisViewType, TransitionAnimationType.SlideLeftRight);
        }

        protected override async void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            if (requestCode != FindPostcodeAddressRequestCode || resultCode != Result.Ok)
            {
                return;
            }

            var found = FindPostcodeAddressActivity.GetRetrieveModelFromResult(data);
            var content = viewModel.Content;
            content.SetDisplayName(content.CurrentAddress.DisplayName);
            content.SetFlatName(found.SubBuilding);
            content.SetNewPropertyName(found.BuildingName);
            content.SetPropertyNumber(found.BuildingNumber);
            content.SetStreet(found.Street);
            content.SetCity(found.City);
            content.SetCounty(found.Province);
            content.SetCountry(content.CurrentAddress.Country);
            content.SetPostCode(found.PostalCode);

            ShowLoadingDialog();
            var response = await viewModel.UpdateUserAddressAsync(true);
            HideLoadingDialog();

            if (!response.IsSuccess)
            {
                TooltipDialog.Show(this, StringResource.oops, response.ErrorMessage ?? StringResource.something_went_wrong_please_);
            }
        }
    }
}
