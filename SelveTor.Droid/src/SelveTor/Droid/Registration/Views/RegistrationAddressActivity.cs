using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.Lifecycle;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Utils;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.Adapter;
using SelveTor.Droid.Registration.ViewModels;
using SelveTor.Droid.Registration.ViewModels.LiveDataModels;

namespace SelveTor.Droid.Registration.Views
{
    /// <summary>
    /// The fourth step of creating an account: the home address, found with the address finder
    /// from three typed characters on, or typed in. A building name or number, the street, the
    /// town and a valid postcode are needed.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class RegistrationAddressActivity : BaseActivity, IObserver
    {
        private RegistrationAddressViewModel viewModel;
        private ListItemAdapter adapter;
        private EditTextPrimary search, flatName, propertyName, propertyNumber, street, city, county, postCode;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_registration_address);

            new CustomToolbar(this, StringResource.create_an_account);

            // ViewModelProvider keeps the view model across recreation of the activity, so a
            // search and picked address outlive a rotation.
            viewModel = new ViewModelProvider(this).Get(Java.Lang.Class.FromType(typeof(RegistrationAddressViewModel))) as RegistrationAddressViewModel;
            // All three feeds come to OnChanged, which tells them apart by the type of the value.
            viewModel.Content.GetMultipleAddresses().Observe(this, this);
            viewModel.Content.GetSingleAddress().Observe(this, this);
            viewModel.Content.GetFormValidationRequest().Observe(this, this);

            FindViewById<TextviewPrimary>(Resource.Id.tv_title).Text = StringResource.address;
            search = Field(Resource.Id.et_address_search, StringResource.start_typing_postcode_or_address_no_brackets);
            // Each change with at least three trimmed characters sends a search. Fewer characters,
            // or null text, clear the results.
            search.TextChanged += async (s, e) =>
            {
                if (search.Text?.Trim().Length >= 3)
                {
                    await viewModel.Content.SearchTextChangedAsync(search.Text.Trim());
                }
                else
                {
                    adapter.ClearData();
                }
            };

            // Picking a row calls SingleSelectedAsync; the address comes back as AddressDetails in
            // OnChanged.
            adapter = new ListItemAdapter(viewModel.Content.SingleSelectedAsync);
            var results = FindViewById<RecyclerView>(Resource.Id.list_address_lookup);
            results.SetLayoutManager(new LinearLayoutManager(this));
            results.SetAdapter(adapter);

            flatName = Field(Resource.Id.et_flat_name, StringResource.flat_name);
            propertyName = Field(Resource.Id.et_property_name, StringResource.property_name);
            propertyNumber = Field(Resource.Id.et_property_number, StringResource.property_number);
            street = Field(Resource.Id.et_street, StringResource.street);
            city = Field(Resource.Id.et_city, StringResource.city_or_town);
            county = Field(Resource.Id.et_county, StringResource.county);
            postCode = Field(Resource.Id.et_postcode, StringResource.postcode);

            var next = FindViewById<ButtonPrimary>(Resource.Id.btn_next);
            next.Text = StringResource.next;
            next.Click += (s, e) =>
            {
                var content = viewModel.Content;
                content.SetFlatName(flatName.Text?.Trim());
                content.SetNewPropertyName(propertyName.Text?.Trim());
                content.SetPropertyNumber(propertyNumber.Text?.Trim());
                content.SetStreet(street.Text?.Trim());
                content.SetCity(city.Text?.Trim());
                content.SetCounty(county.Text?.Trim());
                content.SetPostCode(Utilities.FormatAndRemoveInvalidCharactersFromPostCode(postCode.Text));
                content.OnTrySave();

                if (content.IsFormValid)
                {
                    TransitionHelper.StartActivity<RegistrationPreferencesActivity>(this, FooterViewType.None, TransitionAnimationType.SlideLeftRight);
                }
            };
        }

        private EditTextPrimary Field(int id, string hint)
        {
            var field = FindViewById<EditTextPrimary>(id);
            field.Hint = hint;
            return field;
        }

        /// <summary>
        /// The address finder's results, the address picked from them, and the check of the form
        /// asked for when saving.
        /// </summary>
        public void OnChanged(Java.Lang.Object value)
        {
            switch (value)
            {
                case MultipleAddressesLiveData results:
                    adapter.UpdateModelList(results.Addresses, search.Text);
                    break;
                case AddressDetails address:
                    adapter.ClearData();
                    flatName.Text = address.FlatName;
                    propertyName.Text = address.PropertyName;
                    propertyNumber.Text = address.PropertyNumber;
                    street.Text = address.Street;
                    city.Text = address.City;
                    county.Text = address.County;
                    postCode.Text = address.PostCode;
                    // Only an address picked from the finder carries these fields; typing the
                    // address in leaves them unset.
                    viewModel.Content.SetNewAddressDpsFields(address.Dps, address.DpsFlag, address.Latitude, address.Longitude);
                    break;
                // Only a request with ValidateForm set is answered.
                case FormValidationRequestLiveData request when request.ValidateForm:
                    viewModel.Content.SetFormValid(IsFormValid());
                    break;
            }
        }

        private bool IsFormValid()
        {
            // Any one of flat name, property name or property number is enough.
            if (new[] { flatName, propertyName, propertyNumber }.All(x => string.IsNullOrWhiteSpace(x.Text)))
            {
                InvalidDataAlert(null, new EditText[] { flatName, propertyName, propertyNumber }, StringResource.at_least_one_field_required);
                return false;
            }
            // Street is checked before city, and only the first empty one is flagged.
            var missing = new[] { street, city }.FirstOrDefault(x => string.IsNullOrWhiteSpace(x.Text));
            if (missing != null)
            {
                InvalidDataAlert(null, missing, StringResource.please_enter_the_required_information);
                return false;
            }
            // The postcode is checked last, so an alert here means the other fields passed.
            if (!Utilities.IsValidPostcode(postCode.Text))
            {
                InvalidDataAlert(null, postCode, StringResource.please_provide_a_valid_postcode_);
                return false;
            }
            return true;
        }
    }
}
