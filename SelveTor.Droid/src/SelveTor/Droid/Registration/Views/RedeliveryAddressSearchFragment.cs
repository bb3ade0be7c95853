/*
 * Drives the address entry screen for a redelivery, either for the address on the card or for a
 * nearby address. The user can type in a search box that queries a shared view model, pick a
 * result, or fill in the separate fields by hand. A preference flag read in OnCreateView decides
 * which model fields prefill the form and which Continue handler runs. The fragment observes four
 * live data streams from the view model and handles each payload by its runtime type in OnChanged.
 * On Continue, four validators must all pass before the values are copied into the RedeliveryModel
 * singleton and the next step starts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views.InputMethods;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.Lifecycle;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using Google.Android.Material.TextField;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.AddressFind;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Registration;
using Microsoft.AppCenter.Analytics;
using SelveTor.Droid.Activities;
using SelveTor.Droid.ConnectionManager;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.General.Validators;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.JourneyRedelivery;
using SelveTor.Droid.JourneyRedelivery.Redelivery;
using SelveTor.Droid.Registration.ViewModels;
using SelveTor.Droid.Registration.ViewModels.LiveDataModels;
using SelveTor.Droid.RecycleView.Adapter;
using StringResource = Library.SelveTor.Portable.SharedResources.StringResource;

namespace SelveTor.Droid.Registration.Views
{
    /// <summary>
    /// T is used only in OnCreate, to look up the view model by type; whatever comes back is stored
    /// through the IAdressSearchableViewModelContent interface.
    /// </summary>
    public class RedeliveryAddressSearchFragment<T> : Fragment, IObserver where T: IAdressSearchableViewModelContent
    {
        /// <summary>
        /// Stays null when the provider returns nothing of the expected interface; OnCreate then
        /// shows an error dialog and OnCreateView builds no view.
        /// </summary>
        private IAdressSearchableViewModelContent viewModel;
        private ButtonPrimary button_next;
        private RecyclerView listViewAddressResults;
        private ListItemAdapter addressResultsListAdapter;
        /// <summary>
        /// Groups the flat, property name and property number inputs; one check gives a single
        /// result for all three, while street, city and postcode each have their own validator.
        /// </summary>
        private ChainedInputValidator chainedValidator;
        private InputValidator postcodeValidator;
        private InputValidator cityValidator;
        private InputValidator streetValidator;
        /// <summary>
        /// Wraps the search box, and its end icon switches between the progress spinner and the
        /// icon saved in clearTextDrawable.
        /// </summary>
        private TextInputLayout addressIntpuLayout;
        private LinearLayout addressFieldsHolder;
        /// <summary>
        /// Container for the manual address form; it is hidden while search results are listed and
        /// shown again when the list closes or a result is chosen.
        /// </summary>
        private LinearLayout ll_root_div_1;
        /// <summary>
        /// Shared by EditFieldPropertyChanged, which starts it when a search begins, and
        /// UpdateSpinner, which stops it when the view model reports a result.
        /// </summary>
        private CircularProgressDrawable circularProgressDrawable;
        /// <summary>
        /// May be null; StartNeighbourOptionRequestAsync then does nothing.
        /// </summary>
        private readonly InflightConnectionManager _inflightConnectionManager;
        /// <summary>
        /// Holds the search box's original end icon so UpdateSpinner can put it back after the
        /// spinner has been shown.
        /// </summary>
        private Drawable clearTextDrawable;

        /// <summary>
        /// The form's input wrappers. They are built in OnCreateView, so they are null until that
        /// runs.
        /// </summary>
        public MaterialTextInput FlatName { get; set; }
        public MaterialTextInput BuildingName { get; set; }
        public MaterialTextInput BuildingNumber { get; set; }
        public MaterialTextInput Street { get; set; }
        public MaterialTextInput County { get; set; }
        public MaterialTextInput TownCity { get; set; }
        public MaterialTextInput PostCode { get; set; }
        public MaterialTextInput Address { get; set; }
        
        public RedeliveryAddressSearchFragment(InflightConnectionManager inflightConnectionManager)
        {
            // Kept for the neighbour flow; only StartNeighbourOptionRequestAsync uses it.
            _inflightConnectionManager = inflightConnectionManager;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The provider is scoped to the host activity, so this fragment gets the same view
            // model instance as the activity and any other fragment that asks for type T from it.
            viewModel =
               new ViewModelProvider(RequireActivity())
               .Get(Java.Lang.Class.FromType(typeof(T))) as IAdressSearchableViewModelContent;

            // The as cast gives null when the stored object does not implement the interface. The
            // early return below also skips the observer setup, so OnChanged never fires for this
            // fragment.
            if (viewModel == null) 
            {
                Analytics.TrackEvent("RedeliveryAddressSearchFragment viewmodel is null");
            
                var analysisDialog = new TooltipDialog(Activity, null, StringResource.something_went_wrong_);
                // The OK button closes the whole activity rather than just this screen, because
                // the fragment cannot work without its view model.
                analysisDialog.AddPositiveButton(Activity, StringResource.ok, () =>
                {
                    Activity.Finish();
                });
            
                analysisDialog.Show();
                return;
            }
            
            // The fragment is both the lifecycle owner and the observer, so updates stop when it
            // is destroyed. All four streams arrive in the same OnChanged method.
            viewModel.Content.GetMultipleAddresses().Observe(this, this);
            viewModel.Content.GetSingleAddress().Observe(this, this);
            viewModel.Content.GetApiStatus().Observe(this, this);
            viewModel.Content.GetFormValidationRequest().Observe(this, this);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Matches the failed lookup in OnCreate. Returning null leaves the fragment with no
            // view while the error dialog is shown.
            if (viewModel == null)
            {
                return null;
            }

            // Inflated with no parent, so the fragment manager attaches the returned view itself.
            var view = inflater.Inflate(Resource.Layout.registration_address, null);
            circularProgressDrawable = new CircularProgressDrawable(Activity);
            circularProgressDrawable.SetStyle(CircularProgressDrawable.Default);
            circularProgressDrawable.SetColorSchemeColors((int)ColorHelper.RedHexD40918);
            button_next = view.FindViewById<ButtonPrimary>(Resource.Id.button_next);
            button_next.Text = StringResource.continue_;
            button_next.Enabled = true;
            //heading text
            var headingText = view.FindViewById<TextviewPrimary>(Resource.Id.textview_title);
            FontHelper.SetStyle(view.Context, headingText, StringResource.enter_the_details_on_the_card,
                FontSizeType.Sixteen, fontFaceType: FontFaceType.Semibold, textColor: ColorHelper.BlackHex2A2A2D);
            //card icon
            ImageviewPrimary hintLeftDrawableImage = view.FindViewById<ImageviewPrimary>(Resource.Id.imageview_card);
            hintLeftDrawableImage.SetImageResource(Resource.Drawable.card_redelivery, null);
            // {More info} link
            var linkTextCardInfo = view.FindViewById<TextviewPrimary>(Resource.Id.link_card);
            FontHelper.SetStyle(view.Context, linkTextCardInfo, StringResource.where_can_i_find_this,
                FontSizeType.Sixteen, fontFaceType: FontFaceType.Regular, textColor: ColorHelper.RedHexD40918,
                isUnderline: true);
            // Opens the card help screen. The boolean extra goes in under
            // RedeliveryCardActivity.KeyCard1.
            linkTextCardInfo.Click += (sender, eventArgs) =>
            {
                Intent intent = new Intent(view.Context, typeof(RedeliveryCardActivity));
                intent.PutExtra(RedeliveryCardActivity.KeyCard1, true);
                TransitionHelper.StartActivity(Activity, intent, animType: TransitionAnimationType.None);
            };
            
            ll_root_div_1 = view.FindViewById<LinearLayout>(Resource.Id.ll_root_div_1);
            addressIntpuLayout = view.FindViewById<TextInputLayout>(Resource.Id.layout_editview_wrapper_address);
            // Must be read before anything replaces the end icon, or UpdateSpinner would have no
            // icon to restore.
            clearTextDrawable = addressIntpuLayout.EndIconDrawable;
            addressFieldsHolder = view.FindViewById<LinearLayout>(Resource.Id.layout_address_fields_holder);
            // The search box takes up to 128 characters, forced to upper case. It has three
            // handlers: PropertyChanged runs validation and the lookup, FocusChange shows or hides
            // the result list, and TextChanged clears the invalid state.
            Address = new MaterialTextInput(addressIntpuLayout, view.FindViewById<TextInputEditText>(Resource.Id.editview_address));
            Address.SetMaxLength(128);
            Address.SetInputAllCaps();
            Address.SetKeyboardAllCaps();
            Address.Input.Hint = StringResource.start_typing_postcode_or_address_no_brackets;
            Address.Input.RequestFocus();
            Address.PropertyChanged += EditFieldPropertyChanged;
            Address.Input.FocusChange += AddressInputFocusChange;
            Address.Input.TextChanged += Input_TextChanged; 
            
            // A tap on a result calls OnAdressItemSelectedAsync. The chosen address comes back
            // later through the observed live data, not from that call.
            addressResultsListAdapter = new ListItemAdapter(OnAdressItemSelectedAsync);
            listViewAddressResults = view.FindViewById<RecyclerView>(Resource.Id.list_address_lookup);
            LinearLayoutManager mLayoutManager = new LinearLayoutManager(Activity);
            listViewAddressResults.AddItemDecoration(new DividerItemDecoration(Activity, (int) Orientation.Vertical));
            listViewAddressResults.SetLayoutManager(mLayoutManager);
            listViewAddressResults.SetAdapter(addressResultsListAdapter);

            //mandatory information text
            TextviewPrimary mandatoryInfoText = view.FindViewById<TextviewPrimary>(Resource.Id.mandatory_info_text);
            FontHelper.SetStyle(view.Context, mandatoryInfoText, StringResource.asterisks_,
              FontSizeType.Sixteen,
              fontFaceType: FontFaceType.Regular,
              textColor: ColorHelper.RedHexD40918);
            TextviewPrimary mandatoryInfoText2 = view.FindViewById<TextviewPrimary>(Resource.Id.mandatory_info_text_2);
            FontHelper.SetStyle(view.Context, mandatoryInfoText2, StringResource.required_fields,
              FontSizeType.Sixteen,
              fontFaceType: FontFaceType.Regular,
              textColor: ColorHelper.RMGreyHex404044);
            TextviewPrimary mandatoryInfoText3 = view.FindViewById<TextviewPrimary>(Resource.Id.mandatory_info_text_3);
            FontHelper.SetStyle(view.Context, mandatoryInfoText3, StringResource.asterisks_,
              FontSizeType.Eighteen,
              fontFaceType: FontFaceType.Regular,
              textColor: ColorHelper.RedHexD40918);
            //flatname,propertyname
            TextviewPrimary flatNameOrPropertyName_label = view.FindViewById<TextviewPrimary>(Resource.Id.flatNameOrPropertyName_label);
            FontHelper.SetStyle(view.Context, flatNameOrPropertyName_label, StringResource.flat_name_property_name_property_number, FontSizeType.Sixteen, fontFaceType: FontFaceType.Regular, textColor: ColorHelper.BlackHex2A2A2D);
            var oneFieldRequired = view.FindViewById<TextviewPrimary>(Resource.Id.textview_at_least_one_field_required);
            FontHelper.SetStyle(view.Context, oneFieldRequired, StringResource.at_least_one_field_required, FontSizeType.Fourteen, fontFaceType: FontFaceType.Regular, textColor: ColorHelper.RMGreyHex404044);
            FontHelper.SetStyle(view.Context, view.FindViewById<TextviewPrimary>(Resource.Id.textview_mandatory_flat), StringResource.asterisks_, FontSizeType.Eighteen, fontFaceType: FontFaceType.Regular, textColor: ColorHelper.RedHexD40918);
            FontHelper.SetStyle(view.Context, view.FindViewById<TextviewPrimary>(Resource.Id.textview_mandatory_building), StringResource.asterisks_, FontSizeType.Eighteen, fontFaceType: FontFaceType.Regular, textColor: ColorHelper.RedHexD40918);
            FontHelper.SetStyle(view.Context, view.FindViewById<TextviewPrimary>(Resource.Id.textview_mandatory_number), StringResource.asterisks_, FontSizeType.Eighteen, fontFaceType: FontFaceType.Regular, textColor: ColorHelper.RedHexD40918);
            TextviewPrimary flatName_label = view.FindViewById<TextviewPrimary>(Resource.Id.flatName_label);
            FontHelper.SetStyle(view.Context, flatName_label, StringResource.flat_name, FontSizeType.Sixteen, fontFaceType: FontFaceType.Regular, textColor: ColorHelper.BlackHex2A2A2D);
            var flatNameInputHolder = view.FindViewById<TextInputLayout>(Resource.Id.flatname_holder);
            // Each holder is marked important for accessibility and made focusable, so screen
            // readers can move to the field wrapper as well as the inner edit text.
            flatNameInputHolder.ImportantForAccessibility = ImportantForAccessibility.Yes;
            flatNameInputHolder.Focusable = true;
            FlatName = new MaterialTextInput(view.FindViewById<TextInputLayout>(Resource.Id.flatname_holder), view.FindViewById<TextInputEditText>(Resource.Id.flatname_input));
            FlatName.SetMaxLength(128);
            FlatName.SetKeyboardFirstCap();
            // Every editable field forwards its current value to the matching setter on the view
            // model, so the view model mirrors what is typed. The null-conditional chain does
            // nothing once the view model or field is missing.
            FlatName.PropertyChanged += (a, b) =>
            {
                viewModel?.Content?.SetFlatName(FlatName?.Value);
            };
            TextviewPrimary propertyName_label = view.FindViewById<TextviewPrimary>(Resource.Id.propertyName_label);
            FontHelper.SetStyle(view.Context, propertyName_label, StringResource.property_name, FontSizeType.Sixteen, fontFaceType: FontFaceType.Regular, textColor: ColorHelper.BlackHex2A2A2D);

            var propertyNameInputHolder = view.FindViewById<TextInputLayout>(Resource.Id.propertyname_holder);
            propertyNameInputHolder.ImportantForAccessibility = ImportantForAccessibility.Yes;
            propertyNameInputHolder.Focusable = true;
            BuildingName = new MaterialTextInput(view.FindViewById<TextInputLayout>(Resource.Id.propertyname_holder), view.FindViewById<TextInputEditText>(Resource.Id.propertyname_input));
            BuildingName.SetMaxLength(128);
            BuildingName.SetKeyboardFirstCap();
            BuildingName.PropertyChanged += (a, b) =>
            {
                viewModel?.Content?.SetNewPropertyName(BuildingName?.Value);
            };
            TextviewPrimary propertyNumber_label = view.FindViewById<TextviewPrimary>(Resource.Id.propertyNumber_label);
            FontHelper.SetStyle(view.Context, propertyNumber_label, StringResource.property_number, FontSizeType.Sixteen, fontFaceType: FontFaceType.Regular, textColor: ColorHelper.BlackHex2A2A2D);
            var propertyNoInputHolder = view.FindViewById<TextInputLayout>(Resource.Id.propertynumber_holder);
            propertyNoInputHolder.ImportantForAccessibility = ImportantForAccessibility.Yes;
            propertyNoInputHolder.Focusable = true;
            BuildingNumber = new MaterialTextInput(view.FindViewById<TextInputLayout>(Resource.Id.propertynumber_holder), view.FindViewById<TextInputEditText>(Resource.Id.propertynumber_input));
            BuildingNumber.SetMaxLength(128);
            BuildingNumber.SetKeyboardAphaNumeric();
            BuildingNumber.PropertyChanged += (a, b) =>
            {
                viewModel?.Content?.SetPropertyNumber(BuildingNumber?.Value);
            };

            chainedValidator = new ChainedInputValidator();
            // The first two inputs get a single space as their message and only the third carries
            // the visible text. The screen's label says at least one of these three fields must be
            // filled.
            chainedValidator.AddInput(FlatName, new StringNotEmptyValidator(), " ");
            chainedValidator.AddInput(BuildingName, new StringNotEmptyValidator(), " ");
            chainedValidator.AddInput(BuildingNumber, new
                StringNotEmptyValidator(), "Please enter at least one");
            chainedValidator.OnErrorMessageChanged += OnChainedItemsErrorMessageChanged;
            TextviewPrimary street_label = view.FindViewById<TextviewPrimary>(Resource.Id.street_label);
            FontHelper.SetStyle(view.Context, street_label, StringResource.street, FontSizeType.Sixteen, fontFaceType: FontFaceType.Regular, textColor: ColorHelper.BlackHex2A2A2D);
            var streetInputHolder = view.FindViewById<TextInputLayout>(Resource.Id.street_holder);
            streetInputHolder.ImportantForAccessibility = ImportantForAccessibility.Yes;
            streetInputHolder.Focusable = true;
            Street = new MaterialTextInput(view.FindViewById<TextInputLayout>(Resource.Id.street_holder), view.FindViewById<TextInputEditText>(Resource.Id.street_input));
            streetValidator = new InputValidator();
            Street.SetMaxLength(128);
            Street.SetKeyboardFirstCap();
            // Street and city each need only to be non-empty, with the shared required-information
            // message.
            streetValidator.AddInput(Street, new StringNotEmptyValidator(StringResource.please_enter_the_required_information));
            Street.PropertyChanged += (a, b) =>
            {
                viewModel?.Content?.SetStreet(Street?.Value);
            };
            TextviewPrimary county_label = view.FindViewById<TextviewPrimary>(Resource.Id.county_label);
            FontHelper.SetStyle(view.Context, county_label, StringResource.county, FontSizeType.Sixteen, fontFaceType: FontFaceType.Regular, textColor: ColorHelper.BlackHex2A2A2D);
            var countyInputHolder = view.FindViewById<TextInputLayout>(Resource.Id.county_holder);
            countyInputHolder.ImportantForAccessibility = ImportantForAccessibility.Yes;
            countyInputHolder.Focusable = true;
            County = new MaterialTextInput(view.FindViewById<TextInputLayout>(Resource.Id.county_holder), view.FindViewById<TextInputEditText>(Resource.Id.county_input));
            County.SetMaxLength(128);
            County.SetKeyboardFirstCap();
            County.PropertyChanged += (a, b) =>
            {
                viewModel?.Content?.SetCounty(County?.Value);
            };
            TextviewPrimary cityOrTown_label = view.FindViewById<TextviewPrimary>(Resource.Id.cityOrTown_label);
            FontHelper.SetStyle(view.Context, cityOrTown_label, StringResource.city_or_town, FontSizeType.Sixteen, fontFaceType: FontFaceType.Regular, textColor: ColorHelper.BlackHex2A2A2D);
            var cityInputHolder = view.FindViewById<TextInputLayout>(Resource.Id.city_holder);
            cityInputHolder.ImportantForAccessibility = ImportantForAccessibility.Yes;
            cityInputHolder.Focusable = true;
            TownCity = new MaterialTextInput(view.FindViewById<TextInputLayout>(Resource.Id.city_holder), view.FindViewById<TextInputEditText>(Resource.Id.city_input));
            cityValidator = new InputValidator();
            TownCity.SetMaxLength(128);
            TownCity.SetKeyboardFirstCap();
            cityValidator.AddInput(TownCity, new StringNotEmptyValidator(StringResource.please_enter_the_required_information));
            TownCity.PropertyChanged += (a, b) =>
            {
                viewModel?.Content?.SetCity(TownCity?.Value);
            };
            TextviewPrimary postCode_label = view.FindViewById<TextviewPrimary>(Resource.Id.postCode_label);
            FontHelper.SetStyle(view.Context, postCode_label, StringResource.postcode, FontSizeType.Sixteen, fontFaceType: FontFaceType.Regular, textColor: ColorHelper.BlackHex2A2A2D);
            var postcodeInputHolder = view.FindViewById<TextInputLayout>(Resource.Id.postcode_holder);
            postcodeInputHolder.ImportantForAccessibility = ImportantForAccessibility.Yes;
            postcodeInputHolder.Focusable = true;
            PostCode = new MaterialTextInput(view.FindViewById<TextInputLayout>(Resource.Id.postcode_holder), view.FindViewById<TextInputEditText>(Resource.Id.postcode_input));
            postcodeValidator = new InputValidator();
            PostCode.SetMaxLength(128);
            PostCode.SetInputAllCaps();
            PostCode.SetKeyboardAllCaps();
            // Both rules apply to the postcode: non-empty, then the pattern. For example, "SW1A
            // 1AA" matches: S is the first letter, W1A matches the letter-digit-alphanumeric
            // option, the space is optional, then 1 and two letters from the allowed set. Because
            // of the anchors and the upper-case-only classes, lower-case text fails unless the
            // input's all-caps setting has already converted it.
            postcodeValidator.AddInput(PostCode, new List<Validator<string>>
            {
                new StringNotEmptyValidator(StringResource.please_enter_the_required_information),
                new RegexMatchValidator("^[A-Z]([0-9]|[0-9][0-9]|[0-9][A-Z]|[A-Z][0-9]|[A-Z][0-9][0-9A-Z])\\s?[0-9][A-BD-HJLNP-UW-Z][A-BD-HJLNP-UW-Z]$",
                    StringResource.please_provide_a_valid_postcode_)
            });
            PostCode.PropertyChanged += (a, b) =>
            {
                viewModel?.Content?.SetPostCode(PostCode?.Value);
            };
            
            // Set on the edit text itself, on top of the wrapper's all-caps settings above.
            FontHelper.SetEditTextCapitalLetter(PostCode.Input);


            	// Read once per view creation. It picks the Continue handler, the heading and
            	// which group of RedeliveryModel fields prefills the form.
            	if (PreferencesHelper.GetIsNearByAddress(Android.App.Application.Context))
	            {
	            	button_next.Click += ButtonNextClickNeighbor;
	            	headingText.Visibility = ViewStates.Gone;
	            	hintLeftDrawableImage.Visibility = ViewStates.Gone;
	            	linkTextCardInfo.Visibility = ViewStates.Gone;
	            	TextviewPrimary notYetDelivered = view.FindViewById<TextviewPrimary>(Resource.Id.textview_this_address);
	            	FontHelper.SetStyle(view.Context, notYetDelivered, StringResource.a_nearby_address,
	            	  FontSizeType.Sixteen, fontFaceType: FontFaceType.Regular, textColor: ColorHelper.BlackHex2A2A2D);
	            	// In the neighbour flow the first field is prefilled from the company value,
	            	// and ButtonNextClickNeighbor writes this field back to both company and flat
	            	// number.
	            	FlatName.Input.Text = RedeliveryModel.Instance.NeighbourRedeliveryAddressCompany;
	            	BuildingName.Input.Text = RedeliveryModel.Instance.NeighbourRedeliveryAddressBuildingName;
				BuildingNumber.Input.Text = RedeliveryModel.Instance.NeighbourRedeliveryAddressBuildingNumber;
				Street.Input.Text = RedeliveryModel.Instance.NeighbourRedeliveryAddressStreet;
				TownCity.Input.Text = RedeliveryModel.Instance.NeighbourRedeliveryAddressTown;
				PostCode.Input.Text = RedeliveryModel.Instance.NeighbourRedeliveryAddressPostcode;

			}
            	else
	            {
		            // Card-address flow: the heading, card image and help link stay visible, and
		            // the fields come from the main address values.
		            button_next.Click += ButtonNextClick;
	            	TextviewPrimary notYetDelivered = view.FindViewById<TextviewPrimary>(Resource.Id.textview_this_address);
	            	FontHelper.SetStyle(view.Context, notYetDelivered, StringResource.address_on_card,
	                    FontSizeType.Sixteen, fontFaceType: FontFaceType.Regular, textColor: ColorHelper.BlackHex2A2A2D);
	            	FlatName.Input.Text = RedeliveryModel.Instance.AddressFlatNumber;
	            	BuildingName.Input.Text = RedeliveryModel.Instance.AddressBuildingName;
				BuildingNumber.Input.Text = RedeliveryModel.Instance.AddressBuildingNumber;
				Street.Input.Text = RedeliveryModel.Instance.AddressStreet;
				TownCity.Input.Text = RedeliveryModel.Instance.AddressTown;
				PostCode.Input.Text = RedeliveryModel.Instance.AddressPostcode;
				}
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // Makes the search box focusable in touch mode before asking for focus, so the request
            // still works when the user is not using a keyboard or D-pad.
            Address.Input.Focusable = true;
            Address.Input.FocusableInTouchMode = true;
            Address.Input.RequestFocus();

            //present keyboard
            Address.Input.PostDelayed(ShowKeyboard, 500);
        }

        private void Input_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            // Any edit in the search box removes its error state at once; EditFieldPropertyChanged
            // judges the field again when its value changes.
            Address?.SetValid();
        }
        
        /// <summary>
        /// Declared with new, so it hides the base method rather than overriding it. It runs only
        /// when called through this class.
        /// </summary>
        protected new void OnActivityResult(int requestCode, Android.App.Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            //Back from complete address look up
            if (requestCode == 333 && resultCode == Android.App.Result.Ok)
            {

                AddressModel retrieveAddressModel = FindPostcodeAddressActivity.GetRetrieveModelFromResult(data);
                FlatName.Input.Text = retrieveAddressModel.Company;
                BuildingName.Input.Text = retrieveAddressModel.BuildingName;
                BuildingNumber.Input.Text = retrieveAddressModel.BuildingNumber;
                Street.Input.Text = retrieveAddressModel.Street;
                County.Input.Text = retrieveAddressModel.SecondaryStreet;
                TownCity.Input.Text = retrieveAddressModel.City;
                PostCode.Input.Text = retrieveAddressModel.PostalCode;
            }
        }
       
        private void OnChainedItemsErrorMessageChanged(object sender, string error)
        {
        }

        /// <summary>
        /// Payloads are matched by runtime type with separate if blocks, so each kind is handled on
        /// its own and unknown kinds are ignored.
        /// </summary>
        public void OnChanged(Java.Lang.Object p0)
        {
            if (p0 is MultipleAddressesLiveData)
            {
                var data = (p0 as MultipleAddressesLiveData);
                // The current search text is passed along with the results; the list is then shown
                // in place of the manual form.
                addressResultsListAdapter?.UpdateModelList(data.Addresses, Address?.Value);
                listViewAddressResults.Visibility = ViewStates.Visible;
                ll_root_div_1.Visibility = ViewStates.Gone;
            }

            if (p0 is NavigationEventLiveData)
            {
                var data = (p0 as NavigationEventLiveData);
                // Only a Continue event leads on, to the registration preferences screen; other
                // navigation values do nothing here.
                if (data.NavigationEvent == NavigationEvent.Continue)
                {
                    TransitionHelper.StartActivity<RegistrationPreferencesActivity>(Activity, animType: TransitionAnimationType.None);
                }
            }

            if (p0 is FormValidationRequestLiveData)
            {
                var data = (p0 as FormValidationRequestLiveData);
                // The view model can request validation; a request with ValidateForm false is
                // ignored.
                if (data.ValidateForm)
                {
                    ValidateForm();
                }
            }

            if (p0 is ApiStatusLiveData)
            {
                var data = (p0 as ApiStatusLiveData);
                UpdateSpinner(data.ApiStatus);
            }

            // A single resolved address closes the keyboard and replaces the form contents with
            // its fields.
            if (p0 is AddressDetails)
            {
                var data = (p0 as AddressDetails);
                KeyboardHelper.DismissKeyboard(Activity);
                UpdateAddressFields(data);
            }
        }

        /// <summary>
        /// All four validators run in full before any result is read, so each failing field shows
        /// its error in the same pass. The combined result is then pushed to the view model.
        /// </summary>
        private void ValidateForm()
        {
            chainedValidator.Validate();
            streetValidator.Validate();
            cityValidator.Validate();
            postcodeValidator.Validate();
            viewModel?.Content?.SetFormValid(chainedValidator.IsValid && streetValidator.IsValid
                                                                      && cityValidator.IsValid && postcodeValidator.IsValid);
        }

        /// <summary>
        /// Wired to the search box's PropertyChanged. The first block sets or clears the error on
        /// the field's wrapper; the second starts a lookup. Being async void, any failure in the
        /// awaited search is not returned to the event raiser.
        /// </summary>
        protected async void EditFieldPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            //validation
            if (sender is EditField)
            {
                var sendersEditField = sender as EditField;
                if (!sendersEditField.IsValid)
                {
                    sendersEditField.Input.SetErrorMode();

                    // The wrapper is looked up two levels above the edit text. When that ancestor
                    // is not a TextInputLayout, only the input's own error mode changes.
                    var parentHolder = sendersEditField.Input.Parent.Parent as TextInputLayout;
                    // The error is written only when the message differs from the current one. It
                    // is cleared before it is set again.
                    if (parentHolder != null && parentHolder.Error != sendersEditField.ValidationError)
                    {
                        parentHolder.Error = null;
                        parentHolder.Error = sendersEditField.ValidationError;
                        parentHolder.ErrorEnabled = true;
                    }
                }
                else
                {
                    sendersEditField.Input.SetDefaultMode();

                    var parentHolder = sendersEditField.Input.Parent.Parent as TextInputLayout;
                    if (parentHolder != null)
                    {
                        parentHolder.Error = null;
                        parentHolder.ErrorEnabled = false;
                    }
                }
            }

            //address lookup text change update
            if (sender is MaterialTextInput)
            {
                var materialTextInput = sender as MaterialTextInput;
                // Searches start at three characters. For example "AB" clears the results and
                // returns, while "ABC" shows the spinner and queries the view model. Count()
                // counts characters, so spaces count too.
                if (string.IsNullOrEmpty(materialTextInput.Value) || materialTextInput.Value.Count() < 3)
                {
                    addressResultsListAdapter.ClearData();
                    return;
                }

                // The spinner is shown here, before the await. UpdateSpinner brings back the end
                // icon when the view model reports its status.
                addressIntpuLayout.EndIconDrawable = circularProgressDrawable;
                circularProgressDrawable.Start();

                await viewModel.Content.SearchTextChangedAsync(materialTextInput.Value);
            }
        }

        private void AddressInputFocusChange(object sender, View.FocusChangeEventArgs e)
        {
            // Results are shown only while the search box has focus and the view model has no
            // chosen address yet. Any other case closes the list and shows the manual form.
            if (e.HasFocus && viewModel.Content.CurrentAddress == null)
            {
                listViewAddressResults.Visibility = ViewStates.Visible;
            }
            else
            {
                listViewAddressResults.Visibility = ViewStates.Gone;
                ll_root_div_1.Visibility = ViewStates.Visible;
            }
        }

      
        /// <summary>
        /// The adapter's selection callback only hands the item to the view model. The detailed
        /// address comes back through OnChanged as an AddressDetails payload.
        /// </summary>
        private Task OnAdressItemSelectedAsync(AddressListItemModel selectedAddress)
        {
            return viewModel.Content.SingleSelectedAsync(selectedAddress);
        }

        /// <summary>
        /// Closes the result list, empties and unfocuses the search box and drops the old results
        /// before filling the fields. Then a later focus change does not reopen stale results.
        /// </summary>
        private void UpdateAddressFields(AddressDetails address)
        {
            listViewAddressResults.Visibility = ViewStates.Gone;
            ll_root_div_1.Visibility = ViewStates.Visible;
            
            //takes address field back to being blank, Clears the focus from the address field and clears address list
            Address.Input.Text = string.Empty;
            Address.Input.ClearFocus();
            addressResultsListAdapter.ClearData();
            PopulateAddressFields(address);
        }
        
        /// <summary>
        /// Sets every form field, County included, from the view model's address. Empty values
        /// overwrite whatever the user had typed.
        /// </summary>
        private void PopulateAddressFields(AddressDetails address)
        {
            FlatName.Input.Text = address.FlatName;
            BuildingName.Input.Text = address.PropertyName;
            BuildingNumber.Input.Text = address.PropertyNumber;
            Street.Input.Text = address.Street;
            TownCity.Input.Text = address.City;
            County.Input.Text = address.County;
            PostCode.Input.Text = address.PostCode;
        }
        
        private void UpdateSpinner(ApiCallStatus apiCallStatus)
        {
            // Loading shows and starts the spinner. Success, Error and any other status all stop
            // it and restore the saved end icon.
            switch (apiCallStatus)
            {
                case ApiCallStatus.Loading:
                    addressIntpuLayout.EndIconDrawable = circularProgressDrawable;
                    circularProgressDrawable.Start();
                    break;
                case ApiCallStatus.Success:
                    circularProgressDrawable.Stop();
                    addressIntpuLayout.EndIconDrawable = clearTextDrawable;
                    break;
                case ApiCallStatus.Error:
                default:
                    circularProgressDrawable.Stop();
                    addressIntpuLayout.EndIconDrawable = clearTextDrawable;
                    break;
            }
        }
        
        /// <summary>
        /// The request goes out only when a connection manager was supplied to the constructor.
        /// </summary>
        private async Task StartNeighbourOptionRequestAsync(string originalPostcode, string neighbourPostcode)
        {
            if (_inflightConnectionManager != null)
            {
                await _inflightConnectionManager.StartNeighbourOptionRequestAsync(originalPostcode, neighbourPostcode);
            }
        }
        
        /// <summary>
        /// Continue handler for the nearby-address flow. It tells the view model a save was
        /// attempted, runs the same validation as ValidateForm, and writes to the singleton only
        /// when all four validators pass.
        /// </summary>
        void ButtonNextClickNeighbor (object sender, EventArgs e)
        {
            KeyboardHelper.DismissKeyboard(Activity);
            viewModel.Content.OnTrySave();
            ValidateForm();

            if (chainedValidator.IsValid && streetValidator.IsValid
                                         && cityValidator.IsValid && postcodeValidator.IsValid)
            {
                RedeliveryModel.Instance.NeighbourRedeliveryAddressCompany = FlatName.Value;
                // The flat field is stored as both the company and the flat number for the
                // neighbour address.
                RedeliveryModel.Instance.NeighbourRedeliveryAddressFlatNumber = FlatName.Value;
                RedeliveryModel.Instance.NeighbourRedeliveryAddressBuildingName = BuildingName.Value;
                RedeliveryModel.Instance.NeighbourRedeliveryAddressBuildingNumber = BuildingNumber.Value;
                RedeliveryModel.Instance.NeighbourRedeliveryAddressStreet = Street.Value;
                RedeliveryModel.Instance.NeighbourRedeliveryAddressTown = TownCity.Value;

                // Native OS autocapitalization does not work when we
                // are using Unicode differences. Mannually force
                // the Text attribute to override and format the
                // PostCode into a valid format.
                PostCode.Input.Text = Utilities.FormatAndRemoveInvalidCharactersFromPostCode(PostCode.Value);

                // Read after the text was rewritten above, so the stored postcode is taken after
                // formatting.
                RedeliveryModel.Instance.NeighbourRedeliveryAddressPostcode = PostCode.Value;
                // The display address is built from the neighbour fields set just above, so it
                // must come after them.
                RedeliveryModel.Instance.RedeliveryAddress = RedeliveryModel.Instance.GetNeighborAddressDisplay();
                // Sends the card's postcode and the neighbour postcode together. The returned task
                // is not awaited, so the click handler returns at once.
                StartNeighbourOptionRequestAsync(RedeliveryModel.Instance.AddressPostcode, RedeliveryModel.Instance.NeighbourRedeliveryAddressPostcode);
            }
        }
        
        /// <summary>
        /// Continue handler for the card-address flow. It uses the same checks as the neighbour
        /// handler, saves the main address values and moves on to the next redelivery step.
        /// </summary>
        void ButtonNextClick (object sender, EventArgs e)
        {
            KeyboardHelper.DismissKeyboard(Activity);
            viewModel.Content.OnTrySave();
            ValidateForm();

            if (chainedValidator.IsValid && streetValidator.IsValid
                                         && cityValidator.IsValid && postcodeValidator.IsValid)
            {
                RedeliveryModel.Instance.AddressFlatNumber   = FlatName.Value;
                RedeliveryModel.Instance.AddressBuildingName = BuildingName.Value;
                RedeliveryModel.Instance.AddressBuildingNumber = BuildingNumber.Value;
                RedeliveryModel.Instance.AddressStreet = Street.Value;
                RedeliveryModel.Instance.AddressTown = TownCity.Value;

                // Native OS autocapitalization does not work when we
                // are using Unicode differences. Mannually force
                // the Text attribute to override and format the
                // PostCode into a valid format.
                PostCode.Input.Text = Utilities.FormatAndRemoveInvalidCharactersFromPostCode(PostCode.Value);

                // As in the neighbour flow, the postcode is stored only after the formatted text
                // has been written back to the input.
                RedeliveryModel.Instance.AddressPostcode = PostCode.Value;
                     
                TransitionHelper.StartActivity<Redelivery4ItemActivity>(Activity, animType: TransitionAnimationType.None);       
            }
        }
        
        /// <summary>
        /// Uses the search box's window token, which is why it is posted after the view is created.
        /// The null-conditional skips the call when no input method manager is returned.
        /// </summary>
        private void ShowKeyboard()
        {
            Activity.GetSystemService(Android.Content.Context.InputMethodService).JavaCast<InputMethodManager>()
                ?.ToggleSoftInputFromWindow(Address.Input.WindowToken, ShowFlags.Forced, 0);
        }
    }
}
