/*
 * Runs step two of a redelivery flow. The user picks when to redeliver, either the first available
 * date or a date from a picker, and where: the original address, a neighbour's address typed in or
 * found through a postcode lookup, or one of up to three local post offices. SetContentView wires
 * every view in a fixed order and ends with RestoreValues, which sets the default choices and
 * reloads the neighbour fields from static fields on RedeliveryBaseActivity that OnPause writes.
 * Dates and post offices reach the page through the public methods RedeliveryDatesToSelect and
 * LocalPostOfficeListToSelect, after LoadDataPageFirstLoad hands this activity to
 * httpClientRequestRedelivery. Every selection or field change recomputes whether Next is enabled
 * through AreFieldsValid. The neighbour checks that need more than non-empty text run only when
 * Next is pressed, and after them the choices are copied into the shared redeliveryModel and
 * RedeliveryCheckDetailsActivity is started.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces.Redelivery;
using Library.SelveTor.Portable.Models.PostcodeAnywhere;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.SiteScraper.Models;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Torvarel;
using Library.SelveTor.Shared.Torvarel.Global;
using SelveTor.Droid.Activities;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.General.Validators;
using SelveTor.Droid.HelperUI;
using ColorHelper = Library.SelveTor.Shared.Helper.ColorHelper;
using SelveTor.Droid.HelperGeneral;

using Java.Util;

namespace SelveTor.Droid.JourneyRedelivery
{
    /// <summary>
    /// AdjustResize lets the window shrink when the soft keyboard opens, so the scrolling form
    /// stays reachable. StateHidden keeps the keyboard closed when the screen first appears.
    /// </summary>
    [Activity(WindowSoftInputMode = Android.Views.SoftInput.AdjustResize | Android.Views.SoftInput.StateHidden)]
    public class RedeliveryWhenToDeliverActivity : RedeliveryBaseActivity, CompoundButton.IOnCheckedChangeListener, IRedeliveryStepTwo
    {
        /// <summary>
        /// Shows the first available date. Its text is also what UpdateModel stores as the ASAP
        /// date, and it is the shown date when the first-available option is chosen.
        /// </summary>
        TextviewPrimary text_view_when_first_available_date_display;
        TextviewPrimary text_view_link_why_can_I_only;
        TextviewPrimary text_view_where_would_you_like_your_item_redelivered;
        TextviewPrimary text_view_original_address_value;
        TextviewPrimary text_view_original_address;
        TextviewPrimary text_view_free;
        TextviewPrimary text_view_to_a_neighbour;
        TextviewPrimary text_view_to_a_neighbour_free;
        TextviewPrimary text_view_denotes_mandatory;
        TextviewPrimary text_view_local_post_office;
        TextviewPrimary text_view_seventy_p_handling;
        TextviewPrimary text_view_local_post_office_1_name;
        TextviewPrimary text_view_local_post_office_2_name;
        TextviewPrimary text_view_local_post_office_3_name;
        TextviewPrimary text_view_post_office_1_address;
        TextviewPrimary text_view_post_office_2_address;
        TextviewPrimary text_view_post_office_3_address;

        /// <summary>
        /// These two boxes act as a radio pair: OnCheckedChanged keeps exactly one of them checked.
        /// </summary>
        CheckboxPrimary check_box_first_available_date;
        CheckboxPrimary check_box_on_the_date_i_choose;
        /// <summary>
        /// One box per post office row. LocalPostOfficeSelect clears all three before it checks at
        /// most one, and AreFieldsValid treats any checked box as a valid post office choice.
        /// </summary>
        CheckboxPrimary check_box_post_office_1;
        CheckboxPrimary check_box_post_office_2;
        CheckboxPrimary check_box_post_office_3;

        /// <summary>
        /// Root layout. InputFinished clears focus from it to take the cursor out of the postcode
        /// field.
        /// </summary>
        LinearLayout ll_root;
        LinearLayout linear_layout_original_address;
        LinearLayout linear_layout_selected_original_address;
        LinearLayout linear_layout_to_a_neighbour;
        LinearLayout linear_layout_selected_neigbour_address;
        LinearLayout linear_layout_local_post_office_select;
        LinearLayout linear_layout_selected_local_post_office;
        LinearLayout linear_layout_local_post_office_1;
        LinearLayout linear_layout_local_post_office_2;
        LinearLayout linear_layout_local_post_office_3;

        ButtonTertiary button_find_address;
        ButtonPrimary button_next;

        /// <summary>
        /// Shown while the post office list is loading. LocalPostOfficeListToSelect hides it once a
        /// list, or null, arrives.
        /// </summary>
        ProgressBar progress_bar_loading_post_offices;

        /// <summary>
        /// Starts empty, so LocalPostOfficeSelect checks no box until LocalPostOfficeListToSelect
        /// has replaced this list with a non-empty one.
        /// </summary>
        List<PostOffice> postOfficeList = new List<PostOffice>();

        /// <summary>
        /// Null until RedeliveryDatesToSelect receives a non-empty array. It then holds the options
        /// offered by the date picker.
        /// </summary>
        string[] redeliveryDates;

        /// <summary>
        /// The EditField properties can be read from outside but are created only in the setup
        /// methods of this class. OnActivityResult, RestoreValues and SaveTempVariables all expect
        /// them to exist already.
        /// </summary>
        public EditField Date { get; private set; }
        public EditField CompanyName { get; private set; }
        public EditField FlatNumber { get; private set; }
        public EditField BuildingName { get; private set; }
        public EditField BuildingNumber { get; private set; }
        public EditField Street { get; private set; }
        public EditField StreetTwo { get; private set; }
        public EditField TownCity { get; private set; }
        public EditField PostCode { get; private set; }

        /// <summary>
        /// The view type reported for this screen. OnBackPressed also writes the same value into
        /// the global CurrentView.
        /// </summary>
        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.Redelivery_WhenToDeliver;

        /// <summary>
        /// The order of the setup calls matters. RestoreValues calls CorrectAddressSelectView,
        /// which uses button_next, the selected-address panels, the post office boxes and the
        /// Street, TownCity and PostCode fields, so every setup method has to run before it.
        /// </summary>
        protected override void SetContentView()
        {
            SetContentView(Resource.Layout.ActivityRedeliveryWhenToDeliver);

            ll_root = FindViewById<LinearLayout>(Resource.Id.ll_root);
            ll_root.SetBackgroundColor(ColorHelper.White);

            SetUpViewsWhen();
            SetUpViewsWhere();
            SetUpDeliverToNeighbourFields();
            SetUpButtonNext();
            SetUpOriginalOrLocalPostOffice();
            RestoreValues();
        }

        protected override void OnPause()
        {
            base.OnPause();
            // Saves the neighbour address text after the base pause logic. The next RestoreValues
            // reads it back, so typed text survives this activity being rebuilt.
            SaveTempVariables();
        }

        protected override void LoadDataPageFirstLoad()
        {
            // Passes this activity as the IRedeliveryStepTwo receiver. RedeliveryDatesToSelect and
            // LocalPostOfficeListToSelect are where this page takes in dates and post offices.
            httpClientRequestRedelivery.RedeliveryStep1(redeliveryModel, this);
        }

        protected override void SetTopImage()
        {
            image_view_redelivery_section.SetImageResource(Resource.Drawable.progress_step_2_selected);
            // Gives screen readers a spoken form of the progress step, because the step shows only
            // as an image.
            image_view_redelivery_section.ContentDescription = AccessibilityString.progress_step + " two";
        }

        protected override void OnActivityResult(int requestCode, Android.App.Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // 333 is the same request code that the find address button passes when it starts
            // FindPostcodeAddressActivity. A cancelled lookup leaves the fields as they were.
            if (requestCode == 333 && resultCode == Result.Ok)
            {
                // Every neighbour field is overwritten with the chosen address, including blanks,
                // so a company typed earlier is cleared if the lookup has no company.
                PostcodeAnywhereRetrieveModel retrieveModel = FindPostcodeAddressActivity.GetRetrieveModelFromResult(data);
                CompanyName.Input.Text =    retrieveModel.Company;
                FlatNumber.Input.Text =     retrieveModel.SubBuilding;
                BuildingName.Input.Text =   retrieveModel.BuildingName;
                BuildingNumber.Input.Text = retrieveModel.BuildingNumber;
                Street.Input.Text =         retrieveModel.Street;
                StreetTwo.Input.Text =      retrieveModel.SecondaryStreet;
                TownCity.Input.Text =       retrieveModel.City;
                PostCode.Input.Text =       retrieveModel.PostalCode;

                // Scrolls back to the lookup button so the newly filled fields are on screen.
                if (button_find_address != null) ViewHelper.ScrollToView(scroll_view_main, button_find_address);
            }
        }

        public override void OnBackPressed()
        {
            // The current view is reset to this screen, and the result is set to Canceled before
            // the base handler finishes the activity.
            TorvarelGlobalVariables.Instance.CurrentView = TorvarelViewType.Redelivery_WhenToDeliver;
            SetResult(Result.Canceled);
            base.OnBackPressed();
        }
        #region Private Methods 

        void RestoreValues()
        {
            // Setting Checked fires OnCheckedChanged, which unchecks the chosen-date box and sets
            // the date colours. Each fresh layout therefore starts on the first available date.
            check_box_first_available_date.Checked = true;
            // Also starts on the original address, which sets the where type and RedeliveryAddress
            // on the model and updates the Next button.
            CorrectAddressSelectView(Resource.Id.linear_layout_original_address);

            // Reads the static neighbour values that SaveTempVariables stored during the last
            // pause. If nothing was saved yet, the fields get whatever those static fields hold.
            CompanyName.Input.Text = neighbourCompanyName;
            FlatNumber.Input.Text = neighbourFlatNumber;
            BuildingName.Input.Text = neighbourBuildingName;
            BuildingNumber.Input.Text = neighbourBuildingNumber;
            Street.Input.Text = neighbourStreet;
            StreetTwo.Input.Text = neighbourStreetTwo;
            TownCity.Input.Text = neighbourTownCity;
            PostCode.Input.Text = neighbourPostcode;
        }

        void SaveTempVariables()
        {
            // Written through the base class name, so these are static fields shared by every
            // instance. That is why they outlive this activity object.
            RedeliveryBaseActivity.neighbourCompanyName = CompanyName.Input.Text;
            RedeliveryBaseActivity.neighbourFlatNumber = FlatNumber.Input.Text;
            RedeliveryBaseActivity.neighbourBuildingName = BuildingName.Input.Text;
            RedeliveryBaseActivity.neighbourBuildingNumber = BuildingNumber.Input.Text;
            RedeliveryBaseActivity.neighbourStreet = Street.Input.Text;
            RedeliveryBaseActivity.neighbourStreetTwo = StreetTwo.Input.Text;
            RedeliveryBaseActivity.neighbourTownCity = TownCity.Input.Text;
            RedeliveryBaseActivity.neighbourPostcode = PostCode.Input.Text;
        }

        void SetUpViewsWhen()
        {
            check_box_first_available_date = FindViewById<CheckboxPrimary>(Resource.Id.check_box_first_available_date);
            // Invisible, not Gone, so the row keeps its space. RedeliveryDatesToSelect makes the
            // box visible once a first date is known.
            check_box_first_available_date.Visibility = ViewStates.Invisible;

            check_box_first_available_date.ImportantForAccessibility = ImportantForAccessibility.Yes;
            check_box_first_available_date.ContentDescription = StringResource.first_available_date;

            check_box_on_the_date_i_choose = FindViewById<CheckboxPrimary>(Resource.Id.check_box_on_the_date_i_choose);

            check_box_on_the_date_i_choose.ImportantForAccessibility = ImportantForAccessibility.Yes;
            check_box_on_the_date_i_choose.ContentDescription = StringResource.on_the_date_i_choose;

            // Several labels are looked up again by id instead of being kept in fields. They are
            // styled and made focusable so screen readers can stop on each line of text.
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.text_view_title_when), StringResource.when_would_you_like_us_to_try_again, FontSizeType.Default, FontFaceType.Bold, ColorHelper.DarkGrey);

            FindViewById<TextviewPrimary>(Resource.Id.text_view_title_when).ImportantForAccessibility = ImportantForAccessibility.Yes;
            FindViewById<TextviewPrimary>(Resource.Id.text_view_title_when).Focusable = true;

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.text_view_first_available_date), StringResource.first_available_date, FontSizeType.Medium, FontFaceType.Regular, ColorHelper.DarkGrey);

            FindViewById<TextviewPrimary>(Resource.Id.text_view_first_available_date).ImportantForAccessibility = ImportantForAccessibility.Yes;
            FindViewById<TextviewPrimary>(Resource.Id.text_view_first_available_date).Focusable = true;

            text_view_when_first_available_date_display = FindViewById<TextviewPrimary>(Resource.Id.text_view_when_first_available_date);
            FontHelper.SetStyle(this, text_view_when_first_available_date_display, string.Empty, FontSizeType.Medium, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);

            FindViewById<TextviewPrimary>(Resource.Id.text_view_when_first_available_date).ImportantForAccessibility = ImportantForAccessibility.Yes;
            FindViewById<TextviewPrimary>(Resource.Id.text_view_when_first_available_date).Focusable = true;

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.text_view_on_the_date_i_choose), StringResource.on_the_date_i_choose, FontSizeType.Medium, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D);

            FindViewById<TextviewPrimary>(Resource.Id.text_view_on_the_date_i_choose).ImportantForAccessibility = ImportantForAccessibility.Yes;
            FindViewById<TextviewPrimary>(Resource.Id.text_view_on_the_date_i_choose).Focusable = true;

            text_view_link_why_can_I_only = FindViewById<TextviewPrimary>(Resource.Id.text_view_link_why_can_I_only);
            // Turns the text into a tappable link in two reds. Tapping it runs
            // DisplayAvailableDatesLink, which opens the dialog about unavailable dates.
            text_view_link_why_can_I_only.SetTextLink(StringResource.why_can_i_only_select_certain_dates, ColorHelper.RedHexD40918, ColorHelper.LightRedHexE14D55, DisplayAvailableDatesLink);

            // Both boxes share this activity as their listener. OnCheckedChanged tells them apart
            // by view id.
            check_box_first_available_date.SetOnCheckedChangeListener(this);
            check_box_on_the_date_i_choose.SetOnCheckedChangeListener(this);

            // The date must not be empty to count as valid. At this point the picker only has a
            // placeholder, and RedeliveryDatesToSelect attaches the real list of dates later.
            Date = new EditField(FindViewById<EditTextPrimary>(Resource.Id.edit_text_primary_date), new StringNotEmptyValidator());
            Date.Input.SetPicker(StringResource.please_select);
            Date.PropertyChanged += EditFieldPropertyChanged;

            Date.Input.ImportantForAccessibility = ImportantForAccessibility.Yes;
        }

        void SetUpViewsWhere()
        {
            text_view_where_would_you_like_your_item_redelivered = FindViewById<TextviewPrimary>(Resource.Id.text_view_where_would_you_like_your_item_redelivered);
            FontHelper.SetStyle(this, text_view_where_would_you_like_your_item_redelivered, StringResource.where_would_you_like_your_item_redelivered, FontSizeType.Default, FontFaceType.Bold, ColorHelper.DarkGrey);

            linear_layout_original_address = FindViewById<LinearLayout>(Resource.Id.linear_layout_original_address);

            text_view_original_address = FindViewById<TextviewPrimary>(Resource.Id.text_view_original_address);
            FontHelper.SetStyle(this, text_view_original_address, StringResource.original_address, FontSizeType.Medium, FontFaceType.Bold, ColorHelper.DarkGrey);

            text_view_free = FindViewById<TextviewPrimary>(Resource.Id.text_view_free);
            FontHelper.SetStyle(this, text_view_free, StringResource.free_parenthesis, FontSizeType.Default, FontFaceType.Regular, ColorHelper.DarkGrey);

            linear_layout_to_a_neighbour = FindViewById<LinearLayout>(Resource.Id.linear_layout_to_a_neighbour);

            text_view_to_a_neighbour = FindViewById<TextviewPrimary>(Resource.Id.text_view_to_a_neighbour);
            FontHelper.SetStyle(this, text_view_to_a_neighbour, StringResource.to_a_neighbour, FontSizeType.Medium, FontFaceType.Bold, ColorHelper.DarkGrey);

            text_view_to_a_neighbour_free = FindViewById<TextviewPrimary>(Resource.Id.text_view_to_a_neighbour_free);
            FontHelper.SetStyle(this, text_view_to_a_neighbour_free, StringResource.free_parenthesis, FontSizeType.Default, FontFaceType.Regular, ColorHelper.DarkGrey);

            // The resource id is spelled "selct" here and in CorrectAddressSelectView and its
            // click handler, so renaming it means changing all three places.
            linear_layout_local_post_office_select = FindViewById<LinearLayout>(Resource.Id.linear_layout_local_post_office_selct);

            text_view_local_post_office = FindViewById<TextviewPrimary>(Resource.Id.text_view_local_post_office);
            FontHelper.SetStyle(this, text_view_local_post_office, StringResource.post_office_r, FontSizeType.Medium, FontFaceType.Bold, ColorHelper.DarkGrey);

            text_view_seventy_p_handling = FindViewById<TextviewPrimary>(Resource.Id.text_view_seventy_p_handling);
            FontHelper.SetStyle(this, text_view_seventy_p_handling, StringResource.seventy_p_handling_fee_per_item, FontSizeType.Default, FontFaceType.Regular, ColorHelper.DarkGrey);

            // All three row handlers go through CorrectAddressSelectView, which makes exactly one
            // row selected and shows only its details panel.
            linear_layout_original_address.Click += (a, c) =>
            {
                CorrectAddressSelectView(Resource.Id.linear_layout_original_address);

                AreFieldsValid();
            };

            linear_layout_to_a_neighbour.Click += (a, c) =>
            {
                CorrectAddressSelectView(Resource.Id.linear_layout_to_a_neighbour);

                AreFieldsValid();
            };

            linear_layout_local_post_office_select.Click += (a, c) =>
            {
                CorrectAddressSelectView(Resource.Id.linear_layout_local_post_office_selct);

                AreFieldsValid();
            };

            // Runs during setup, after the neighbour row has been looked up just above.
            IsDeliverToNeighbourEnabled();
        }

        void IsDeliverToNeighbourEnabled()
        {
            // The neighbour row is enabled only when a model exists and RedeliveryHelper accepts
            // its item type names. With a null model the row is disabled.
            if (redeliveryModel != null && RedeliveryHelper.IsDeliverToNeighbourOptionAvailable(redeliveryModel.ItemTypeNameList))
                linear_layout_to_a_neighbour.Enabled = true;
            else
                linear_layout_to_a_neighbour.Enabled = false;
        }

        void SetUpDeliverToNeighbourFields()
        {
            button_find_address = FindViewById<ButtonTertiary>(Resource.Id.button_find_address);
            button_find_address.Text = StringResource.find_address;

            // Opens the postcode lookup with request code 333. OnActivityResult copies the
            // returned address into the neighbour fields.
            button_find_address.Click += (a, c) =>
            {
                Intent activity = new Intent(this, typeof(FindPostcodeAddressActivity));
                // Flags to the lookup screen that its result is meant to fill in an address form.
                activity.PutExtra("key_is_populate_address_tool", true);
                TransitionHelper.StartActivityForResult(this, activity, 333,
                    animType: TransitionAnimationType.SlideLeftRight);
            };

            TextviewPrimary text_view_pleae_add_company = FindViewById<TextviewPrimary>(Resource.Id.text_view_pleae_add_company);
            FontHelper.SetStyle(this, text_view_pleae_add_company, StringResource.error_please_enter_company_or_building_name, FontSizeType.Default, FontFaceType.Regular, ColorHelper.DarkGrey);

            text_view_denotes_mandatory = FindViewById<TextviewPrimary>(Resource.Id.text_view_denotes_mandatory);
            FontHelper.SetStyle(this, text_view_denotes_mandatory, StringResource.denotes_mandatory_field, FontSizeType.Default, FontFaceType.Regular, ColorHelper.DarkGrey);

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.text_view_company_name), StringResource.company_name, FontSizeType.Medium, FontFaceType.Bold, ColorHelper.DarkGrey);

            // Company, flat, building name and building number always count as valid on their own.
            // The rule that at least one must be filled is enforced only in ButtoNextClick, and
            // their focus handler clears the shared error state.
            CompanyName = new EditField(FindViewById<EditTextPrimary>(Resource.Id.edit_text_company_name), new AlwaysValidType<string>());
            CompanyName.Input.SetLineStyle(null);
			CompanyName.PropertyChanged += EditFieldPropertyChanged;
            CompanyName.Input.FocusChange += BuildingInputFocusChange;

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.text_view_flat_number), StringResource.flat_number, FontSizeType.Medium, FontFaceType.Bold, ColorHelper.DarkGrey);

            FlatNumber = new EditField(FindViewById<EditTextPrimary>(Resource.Id.edit_text_flat_number), new AlwaysValidType<string>());
            FlatNumber.Input.SetLineStyle(null);
            FlatNumber.PropertyChanged += EditFieldPropertyChanged;
            FlatNumber.Input.FocusChange += BuildingInputFocusChange;

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.text_view_building_name), StringResource.building_name, FontSizeType.Medium, FontFaceType.Bold, ColorHelper.DarkGrey);

            BuildingName = new EditField(FindViewById<EditTextPrimary>(Resource.Id.edit_text_building_name), new AlwaysValidType<string>());
            BuildingName.Input.SetLineStyle(null);
            BuildingName.PropertyChanged += EditFieldPropertyChanged;
            BuildingName.Input.FocusChange += BuildingInputFocusChange;

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.text_view_building_number), StringResource.building_number, FontSizeType.Medium, FontFaceType.Bold, ColorHelper.DarkGrey);

            BuildingNumber = new EditField(FindViewById<EditTextPrimary>(Resource.Id.edit_text_building_number), new AlwaysValidType<string>());
            BuildingNumber.Input.SetLineStyle(null);
            BuildingNumber.PropertyChanged += EditFieldPropertyChanged;
            BuildingNumber.Input.FocusChange += BuildingInputFocusChange;

            // The label is suffixed with the base class's mandatory-field marker, matching the
            // non-empty validator on the field below.
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.text_view_street), StringResource.street + BaseActivity.MandatoryField, FontSizeType.Medium, FontFaceType.Bold, ColorHelper.DarkGrey);

            // Street, TownCity and PostCode are the three fields that AreFieldsValid checks for
            // the neighbour option. The postcode format is checked only when Next is pressed.
            Street = new EditField(FindViewById<EditTextPrimary>(Resource.Id.edit_text_street), new StringNotEmptyValidator());
            Street.Input.SetLineStyle(null);
            Street.PropertyChanged += EditFieldPropertyChanged;

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.text_view_street_two), StringResource.street_two_optional, FontSizeType.Medium, FontFaceType.Bold, ColorHelper.DarkGrey);

            StreetTwo = new EditField(FindViewById<EditTextPrimary>(Resource.Id.edit_text_street_two), new AlwaysValidType<string>());
            StreetTwo.Input.SetLineStyle(null);
            StreetTwo.PropertyChanged += EditFieldPropertyChanged;

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.text_view_city), StringResource.city_town + BaseActivity.MandatoryField, FontSizeType.Medium, FontFaceType.Bold, ColorHelper.DarkGrey);

            TownCity = new EditField(FindViewById<EditTextPrimary>(Resource.Id.edit_text_city), new StringNotEmptyValidator());
            TownCity.Input.SetLineStyle(null);
            TownCity.PropertyChanged += EditFieldPropertyChanged;

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.text_view_postcode), StringResource.postcode + BaseActivity.MandatoryField, FontSizeType.Medium, FontFaceType.Bold, ColorHelper.DarkGrey);

            PostCode = new EditField(FindViewById<EditTextPrimary>(Resource.Id.edit_text_postcode), new StringNotEmptyValidator());
            PostCode.Input.SetLineStyle(null);
            PostCode.PropertyChanged += EditFieldPropertyChanged;
            // Postcode input is typed in capital letters. Finishing input on it dismisses the
            // keyboard through InputFinished.
            FontHelper.SetEditTextCapitalLetter(PostCode.Input);
            PostCode.InputFinished += InputFinished;
        }

        void SetUpOriginalOrLocalPostOffice()
        {
            linear_layout_selected_original_address = FindViewById<LinearLayout>(Resource.Id.linear_layout_selected_original_address);
            linear_layout_selected_local_post_office = FindViewById<LinearLayout>(Resource.Id.linear_layout_selected_local_post_office);
            linear_layout_selected_neigbour_address = FindViewById<LinearLayout>(Resource.Id.linear_layout_selected_neighbour_address);

            text_view_original_address_value = FindViewById<TextviewPrimary>(Resource.Id.text_view_original_address_value);
            // Fills the original address panel from the model, with line breaks. Unlike
            // IsDeliverToNeighbourEnabled, this line does not check the model for null.
            FontHelper.SetStyle(this, text_view_original_address_value, redeliveryModel.GetOriginalAddressDisplayNewLines(), FontSizeType.Default, FontFaceType.Regular, ColorHelper.DarkGrey);

            linear_layout_local_post_office_1 = FindViewById<LinearLayout>(Resource.Id.linear_layout_local_post_office_1);
            linear_layout_local_post_office_2 = FindViewById<LinearLayout>(Resource.Id.linear_layout_local_post_office_2);
            linear_layout_local_post_office_3 = FindViewById<LinearLayout>(Resource.Id.linear_layout_local_post_office_3);

            text_view_local_post_office_1_name = FindViewById<TextviewPrimary>(Resource.Id.text_view_local_post_office_1_name);
            // The post office labels start empty. LocalPostOfficeListToSelect fills the name and
            // address for each office it receives.
            FontHelper.SetStyle(this, text_view_local_post_office_1_name, string.Empty, FontSizeType.Default, FontFaceType.Bold, ColorHelper.DarkGrey);

            text_view_local_post_office_2_name = FindViewById<TextviewPrimary>(Resource.Id.text_view_local_post_office_2_name);
            FontHelper.SetStyle(this, text_view_local_post_office_2_name, string.Empty, FontSizeType.Default, FontFaceType.Bold, ColorHelper.DarkGrey);

            text_view_local_post_office_3_name = FindViewById<TextviewPrimary>(Resource.Id.text_view_local_post_office_3_name);
            FontHelper.SetStyle(this, text_view_local_post_office_3_name, string.Empty, FontSizeType.Default, FontFaceType.Bold, ColorHelper.DarkGrey);

            text_view_post_office_1_address = FindViewById<TextviewPrimary>(Resource.Id.text_view_post_office_1_address);
            FontHelper.SetStyle(this, text_view_post_office_1_address, string.Empty, FontSizeType.Default, FontFaceType.Regular, ColorHelper.DarkGrey);

            text_view_post_office_2_address = FindViewById<TextviewPrimary>(Resource.Id.text_view_post_office_2_address);
            FontHelper.SetStyle(this, text_view_post_office_2_address, string.Empty, FontSizeType.Default, FontFaceType.Regular, ColorHelper.DarkGrey);

            text_view_post_office_3_address = FindViewById<TextviewPrimary>(Resource.Id.text_view_post_office_3_address);
            FontHelper.SetStyle(this, text_view_post_office_3_address, string.Empty, FontSizeType.Default, FontFaceType.Regular, ColorHelper.DarkGrey);

            check_box_post_office_1 = FindViewById<CheckboxPrimary>(Resource.Id.check_box_post_office_1);
            check_box_post_office_2 = FindViewById<CheckboxPrimary>(Resource.Id.check_box_post_office_2);
            check_box_post_office_3 = FindViewById<CheckboxPrimary>(Resource.Id.check_box_post_office_3);

            progress_bar_loading_post_offices = FindViewById<ProgressBar>(Resource.Id.progress_bar_loading_post_offices);

            // The rows and their checkboxes all pass the row id, so tapping a box behaves like
            // tapping its row. Because LocalPostOfficeSelect clears all boxes and then checks one,
            // tapping an already checked box leaves it checked.
            linear_layout_local_post_office_1.Click += (a, c) =>
            {
                LocalPostOfficeSelect(linear_layout_local_post_office_1.Id);
            };

            linear_layout_local_post_office_2.Click += (a, c) =>
            {
                LocalPostOfficeSelect(linear_layout_local_post_office_2.Id);
            };

            linear_layout_local_post_office_3.Click += (a, c) =>
            {
                LocalPostOfficeSelect(linear_layout_local_post_office_3.Id);
            };

            check_box_post_office_1.Click += (a, c) =>
            {
                LocalPostOfficeSelect(linear_layout_local_post_office_1.Id);
            };

            check_box_post_office_2.Click += (a, c) =>
            {
                LocalPostOfficeSelect(linear_layout_local_post_office_2.Id);
            };

            check_box_post_office_3.Click += (a, c) =>
            {
                LocalPostOfficeSelect(linear_layout_local_post_office_3.Id);
            };
        }

        void SetUpButtonNext()
        {
            button_next = FindViewById<ButtonPrimary>(Resource.Id.button_next);
            button_next.Text = StringResource.check_details;
            // Starts disabled. It is enabled only through AreFieldsValid, which runs first when
            // RestoreValues selects the original address.
            button_next.Enabled = false;

            button_next.Click += (a, c) =>
            {
                // The analytics event is recorded before validation, so it is sent even when
                // ButtoNextClick stops on an error.
                TorvarelHelper.TrackEvent(Application, TorvarelViewType.Redelivery_WhenToDeliver.CheckDetailsEvent);

                ButtoNextClick();
            };
        }

        void CorrectAddressSelectView(int resourceId)
        {
            // Clears selection and white text on all three rows, so after the switch only the
            // chosen row is highlighted. An id that matches no case leaves every row unselected.
            SetDeliverWhereDefaultValuesAndColours();
            
            switch (resourceId)
            {
                case Resource.Id.linear_layout_original_address:

                    linear_layout_original_address.Selected = true;
                    redeliveryModel.RedeliveryWhereType = RedeliveryWhereType.OriginalAddress;

                    text_view_original_address.SetTextColor(Color.White);
                    text_view_free.SetTextColor(Color.White);
                   
                    linear_layout_selected_original_address.Visibility = ViewStates.Visible;
                    linear_layout_selected_neigbour_address.Visibility = ViewStates.Gone;
                    linear_layout_selected_local_post_office.Visibility = ViewStates.Gone;

                    // The original address is stored as the delivery address straight away. The
                    // neighbour address is built in UpdateModel instead.
                    redeliveryModel.RedeliveryAddress = redeliveryModel.GetOriginalAddressDisplay();

                    button_next.Enabled = AreFieldsValid();
                    break;

                case Resource.Id.linear_layout_to_a_neighbour:

                    linear_layout_to_a_neighbour.Selected = true;
                    // The where type is set before AreFieldsValid runs, because that method checks
                    // the neighbour fields only when the where type is Neighbour.
                    redeliveryModel.RedeliveryWhereType = RedeliveryWhereType.Neighbour;

                    text_view_to_a_neighbour.SetTextColor(Color.White);
                    text_view_to_a_neighbour_free.SetTextColor(Color.White);

                    linear_layout_selected_original_address.Visibility = ViewStates.Gone;
                    linear_layout_selected_neigbour_address.Visibility = ViewStates.Visible;
                    linear_layout_selected_local_post_office.Visibility = ViewStates.Gone;

                    button_next.Enabled = AreFieldsValid();
                    break;

                case Resource.Id.linear_layout_local_post_office_selct:

                    // The post office case does not set the where type itself. The PerformClick
                    // below routes through LocalPostOfficeSelect, which sets it to PostOffice1, 2
                    // or 3 and stores that office's address.
                    linear_layout_local_post_office_select.Selected = true;

                    text_view_local_post_office.SetTextColor(Color.White);
                    text_view_seventy_p_handling.SetTextColor(Color.White);

                    linear_layout_selected_original_address.Visibility = ViewStates.Gone;
                    linear_layout_selected_neigbour_address.Visibility = ViewStates.Gone;
                    linear_layout_selected_local_post_office.Visibility = ViewStates.Visible;

                    // Re-selects the office that was checked before, falling back to the first.
                    // For example, with box 2 checked, switching to the neighbour row and back
                    // sets the where type to PostOffice2 again.
                    if (check_box_post_office_1.Checked)
                        linear_layout_local_post_office_1.PerformClick();

                    else if (check_box_post_office_2.Checked)
                        linear_layout_local_post_office_2.PerformClick();

                    else if (check_box_post_office_3.Checked)
                        linear_layout_local_post_office_3.PerformClick();

                    else
                        linear_layout_local_post_office_1.PerformClick();

                    // If no offices were loaded, no box is checked, AreFieldsValid returns false
                    // and Next stays disabled.
                    button_next.Enabled = AreFieldsValid();
                    break;
            }
        }

        void DisplayAvailableDatesLink()
        {
            // Shows a fixed title and message with a single OK button.
            AlertHelper.ShowOkDialog(this, StringResource.why_arent_all_dates_available,
                StringResource.all_slots_may_be_booked_on_our_busiest_days_);
        }

        protected void EditFieldPropertyChanged(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only EditField senders are handled; any other sender is ignored.
            EditField editField = sender as EditField;
            if (editField != null)
            {
                // Each change repaints the field as an error or as normal and then recomputes
                // Next. Fields with AlwaysValidType are never painted as errors here.
                if (!editField.IsValid)
                    editField.Input.SetErrorMode();
                else
                    editField.Input.SetDefaultMode();

                button_next.Enabled = AreFieldsValid();
            }
        }

        void BuildingInputFocusChange(object sender, View.FocusChangeEventArgs e)
        {
            EditTextPrimary editText = sender as EditTextPrimary;
            // Acts only when a field gains focus. Focusing any of the four building or company
            // fields clears the error mode that ButtoNextClick sets on all four together.
            if (editText != null && editText.HasFocus)
            {
                CompanyName.Input.SetDefaultMode();
                FlatNumber.Input.SetDefaultMode();
                BuildingName.Input.SetDefaultMode();
                BuildingNumber.Input.SetDefaultMode();
            }
        }

        protected void InputFinished(object sender, EventArgs e)
        {
            // Raised by the postcode field when input is finished. Clearing focus from the root
            // takes the cursor out of the field once the keyboard is gone.
            KeyboardHelper.DismissKeyboard(this);
            ll_root.ClearFocus();
        }

        /// <summary>
        /// Only the neighbour option has required inputs here: street, town and postcode. The
        /// building-or-company rule is checked when Next is pressed, not here, so the button can be
        /// enabled while that rule is still unmet. The counter option needs one counter checked.
        /// Any other where type always counts as valid.
        /// </summary>
        bool AreFieldsValid()
        {
            // This test uses the row's Selected state, not the where type, so it applies as soon
            // as the post office row is chosen, even before LocalPostOfficeSelect has set a
            // PostOffice where type.
            if (linear_layout_local_post_office_select.Selected)
                return check_box_post_office_1.Checked || check_box_post_office_2.Checked || check_box_post_office_3.Checked;

            if (redeliveryModel.RedeliveryWhereType == RedeliveryWhereType.Neighbour)
            {
                // Only the three non-empty checks apply here. For example, street "High St", town
                // "Leeds" and any non-empty postcode enable Next even with no building given.
                return Street.IsValid && TownCity.IsValid && PostCode.IsValid;
            }

            return true;
        }

        /// <summary>
        /// Accepts either a row id or a checkbox id. The stored address is the office name and its
        /// address joined with a comma and a space, read from the labels that
        /// LocalPostOfficeListToSelect filled.
        /// </summary>
        void LocalPostOfficeSelect(int resId)
        {
            check_box_post_office_1.Checked = false;
            check_box_post_office_2.Checked = false;
            check_box_post_office_3.Checked = false;

            // With an empty list all three boxes stay unchecked and the where type is left
            // unchanged, so AreFieldsValid returns false while the post office row is selected.
            if (postOfficeList.Count > 0)
            {
                if (resId == Resource.Id.linear_layout_local_post_office_1 || resId == Resource.Id.check_box_post_office_1)
                {
                    check_box_post_office_1.Checked = true;

                    redeliveryModel.RedeliveryWhereType = RedeliveryWhereType.PostOffice1;
                    redeliveryModel.RedeliveryAddress = text_view_local_post_office_1_name.Text + ", " + text_view_post_office_1_address.Text;
                }
                else if (resId == Resource.Id.linear_layout_local_post_office_2 || resId == Resource.Id.check_box_post_office_2)
                {
                    check_box_post_office_2.Checked = true;

                    redeliveryModel.RedeliveryWhereType = RedeliveryWhereType.PostOffice2;
                    redeliveryModel.RedeliveryAddress = text_view_local_post_office_2_name.Text + ", " + text_view_post_office_2_address.Text;
                }
                else if (resId == Resource.Id.linear_layout_local_post_office_3 || resId == Resource.Id.check_box_post_office_3)
                {
                    check_box_post_office_3.Checked = true;

                    redeliveryModel.RedeliveryWhereType = RedeliveryWhereType.PostOffice3;
                    redeliveryModel.RedeliveryAddress = text_view_local_post_office_3_name.Text + ", " + text_view_post_office_3_address.Text;
                }
            }

            // Recomputed on every call, including the empty-list case.
            button_next.Enabled = AreFieldsValid();
        }

        void SetDeliverWhereDefaultValuesAndColours()
        {
            linear_layout_original_address.Selected = false;
            linear_layout_to_a_neighbour.Selected = false;
            linear_layout_local_post_office_select.Selected = false;

            // Resets all six option labels to dark grey. CorrectAddressSelectView then turns the
            // chosen row's two labels white.
            text_view_original_address.SetTextColor(ResourcesHelper.GetColor(this, Resource.Color.dark_grey));
            text_view_free.SetTextColor(ResourcesHelper.GetColor(this, Resource.Color.dark_grey));

            text_view_to_a_neighbour.SetTextColor(ResourcesHelper.GetColor(this, Resource.Color.dark_grey));
            text_view_to_a_neighbour_free.SetTextColor(ResourcesHelper.GetColor(this, Resource.Color.dark_grey));

            text_view_local_post_office.SetTextColor(ResourcesHelper.GetColor(this, Resource.Color.dark_grey));
            text_view_seventy_p_handling.SetTextColor(ResourcesHelper.GetColor(this, Resource.Color.dark_grey));
        }

        public void OnCheckedChanged(CompoundButton buttonView, bool isChecked)
        {
            // Keeps the two date boxes exclusive. Checking one unchecks the other, which calls
            // this method again with isChecked false, but that call sees the first box still
            // checked and changes nothing.
            if (isChecked)
            {
                if (buttonView.Id == Resource.Id.check_box_first_available_date)
                {
                    check_box_on_the_date_i_choose.Checked = false;
                }
                else if (buttonView.Id == Resource.Id.check_box_on_the_date_i_choose)
                {
                    check_box_first_available_date.Checked = false;

                    // When the user chooses their own date and none has been picked yet, the
                    // picker opens by itself.
                    if (string.IsNullOrWhiteSpace(Date.Value))
                        Date.Input.PerformClick();
                }

                SetSelectedWhenDateTextColour();
            }
            else
            {
                // Stops the user from leaving both boxes unchecked. Tapping the checked
                // first-available box makes it false, the other box is also false, so this turns
                // it back on.
                if (!check_box_first_available_date.Checked && !check_box_on_the_date_i_choose.Checked)
                    buttonView.Checked = true;
            }
        }

        void SetSelectedWhenDateTextColour()
        {
            // Makes the chosen option dark grey and the other one lighter, so the active date
            // stands out.
            if (check_box_on_the_date_i_choose.Checked)
            {
                Date.Input.SetTextColor(ResourcesHelper.GetColor(this, Resource.Color.dark_grey));
                text_view_when_first_available_date_display.SetTextColor(ResourcesHelper.GetColor(this, Resource.Color.light_grey));
            }
            else
            {
                Date.Input.SetTextColor(ResourcesHelper.GetColor(this, Resource.Color.light_grey2));
                text_view_when_first_available_date_display.SetTextColor(ResourcesHelper.GetColor(this, Resource.Color.dark_grey));
            }
        }

        #region Interface
        public void RedeliveryDatesToSelect(string[] datesToSelect)
        {
            // The first entry is treated as the first available date. An empty array shows the
            // generic error dialog and leaves the date box hidden.
            if (datesToSelect.Length > 0)
            {
                redeliveryDates = datesToSelect;

                text_view_when_first_available_date_display.Text = datesToSelect[0];

                check_box_first_available_date.Visibility = ViewStates.Visible;

                // The picker starts on the first date and offers every date received. Picking a
                // value switches the screen to the chosen-date option through UpdateSelectedDate.
                Date.Input.SetPicker(datesToSelect[0], redeliveryDates, (selectedValue) => { UpdateSelectedDate(); });
            }
            else
            {
                ShowSomethingWentWrongDialog();
            }
        }

        #endregion

        void UpdateSelectedDate()
        {
            // Checking this box already unchecks the other one through OnCheckedChanged. The next
            // line sets the same final state directly.
            check_box_on_the_date_i_choose.Checked = true;
            check_box_first_available_date.Checked = false;
        }

        public void LocalPostOfficeListToSelect(List<PostOffice> postOfficeList)
        {
            // The heading and fee text are shown and the progress bar hidden whether or not a list
            // arrived.
            text_view_local_post_office.Visibility = ViewStates.Visible;
            text_view_seventy_p_handling.Visibility = ViewStates.Visible;

            progress_bar_loading_post_offices.Visibility = ViewStates.Gone;

            // A null list disables the post office row and keeps the earlier, possibly empty,
            // list. A non-null list replaces the stored one even if it has no items.
            if (postOfficeList != null)
            {
                this.postOfficeList = postOfficeList;
                int i = 0;
                foreach (var item in postOfficeList)
                {
                    // Fills up to three rows in list order, making each one visible. For example,
                    // with five offices, items 0 to 2 fill rows 1 to 3 and the method returns when
                    // it reaches item 3.
                    if (i == 0)
                    {
                        linear_layout_local_post_office_1.Visibility = ViewStates.Visible;
                        text_view_local_post_office_1_name.Text = item.Name;
                        text_view_post_office_1_address.Text = item.Address;
                    }
                    else if (i == 1)
                    {
                        linear_layout_local_post_office_2.Visibility = ViewStates.Visible;
                        text_view_local_post_office_2_name.Text = item.Name;
                        text_view_post_office_2_address.Text = item.Address;
                    }
                    else if (i == 2)
                    {
                        linear_layout_local_post_office_3.Visibility = ViewStates.Visible;
                        text_view_local_post_office_3_name.Text = item.Name;
                        text_view_post_office_3_address.Text = item.Address;
                    }
                    else if (i >= 3)
                        return;
                    i++;
                }
            }
            else
            {
                linear_layout_local_post_office_select.Enabled = false;
            }
        }

        void ButtoNextClick()
        {
            // The neighbour checks run in a fixed order and stop at the first failure: a building
            // or company must be given, then the postcode must be valid, then it must be from an
            // allowed location. Other where types go straight to UpdateModel.
            if (redeliveryModel.RedeliveryWhereType == RedeliveryWhereType.Neighbour)
            {
                // All four fields blank means no building or company was given. For example, a
                // building number of "12" alone is enough to pass this check.
                if (string.IsNullOrWhiteSpace(FlatNumber.Value) && string.IsNullOrWhiteSpace(BuildingNumber.Value) && string.IsNullOrWhiteSpace(BuildingName.Value) && string.IsNullOrWhiteSpace(CompanyName.Value))
                {
                    TorvarelHelper.TrackError(Application, TorvarelViewType.Redelivery.ErrorRequiredCompanyOrBuildingName);
                    // The alert scrolls to and points at the company field, while all four fields
                    // are painted as errors below. BuildingInputFocusChange clears them again when
                    // one is focused.
                    InvalidDataAlert(scroll_view_main, new[] { CompanyName.Input }, TorvarelViewType.Redelivery.ErrorRequiredCompanyOrBuildingName.Message);
                    BuildingNumber.Input.SetErrorMode();
                    CompanyName.Input.SetErrorMode();
                    FlatNumber.Input.SetErrorMode();
                    BuildingName.Input.SetErrorMode();
                    return;
                }
                if (!Utilities.IsValidPostcode(PostCode.Value))
                {
                    TorvarelHelper.TrackError(Application, TorvarelViewType.Redelivery.ErrorInvalidPostcode);
                    InvalidDataAlert(scroll_view_main, PostCode.Input, TorvarelViewType.Redelivery.ErrorInvalidPostcode.Message);
                    PostCode.Input.SetErrorMode();
                    return;
                }
                // Runs only after the format check has passed, so this check sees a postcode
                // already accepted by IsValidPostcode.
                if (!Utilities.IsPostcodeFromValidLocation(PostCode.Value))
                {
                    TorvarelHelper.TrackError(Application, TorvarelViewType.Redelivery.ErrorCantRedeliverToIsleOfManOrChannelIslands);
                    InvalidDataAlert(scroll_view_main, PostCode.Input, TorvarelViewType.Redelivery.ErrorCantRedeliverToIsleOfManOrChannelIslands.Message);
                    PostCode.Input.SetErrorMode();
                    return;
                }
            }

            UpdateModel();
            ShowCheckDetailsView();
        }

        void UpdateModel()
        {
            // The first available date is always stored as the ASAP date. PreferredDate is empty
            // when that option is chosen and holds the picked date otherwise, and the display date
            // follows the same choice.
            redeliveryModel.AsapDate = text_view_when_first_available_date_display.Text;
            if (check_box_first_available_date.Checked)
            {
                redeliveryModel.PreferredDate = string.Empty;
                redeliveryModel.DisplayWhenToDeliverDate = text_view_when_first_available_date_display.Text;
            }
            else
            {
                redeliveryModel.PreferredDate = Date.Value;
                redeliveryModel.DisplayWhenToDeliverDate = Date.Value;
            }
            // Neighbour details are copied only for the neighbour where type. For the other types,
            // RedeliveryAddress was already set by CorrectAddressSelectView or
            // LocalPostOfficeSelect.
            if (redeliveryModel.RedeliveryWhereType == RedeliveryWhereType.Neighbour)
            {
                redeliveryModel.NeighbourRedeliveryAddressCompany = CompanyName.Value;
                redeliveryModel.NeighbourRedeliveryAddressFlatNumber = FlatNumber.Value;
                redeliveryModel.NeighbourRedeliveryAddressBuildingName = BuildingName.Value;
                redeliveryModel.NeighbourRedeliveryAddressBuildingNumber = BuildingNumber.Value;
                redeliveryModel.NeighbourRedeliveryAddressStreet = Street.Value;
                redeliveryModel.NeighbourRedeliveryAddressStreetTwo = StreetTwo.Value;
                redeliveryModel.NeighbourRedeliveryAddressTown = TownCity.Value;
                // The formatted postcode is written into the input first, and the value stored in
                // the model is then read back from the field.
                PostCode.Input.Text = Utilities.FormatAndRemoveInvalidCharactersFromPostCode(PostCode.Value);
                redeliveryModel.NeighbourRedeliveryAddressPostcode = PostCode.Value;
                // Built after all neighbour parts are stored, so the display address uses the
                // values copied just above.
                redeliveryModel.RedeliveryAddress = redeliveryModel.GetNeighborAddressDisplay();
            }
        }

        void ShowCheckDetailsView()
        {
            // Opens the next step with a slide animation; no result is requested from it.
            TransitionHelper.StartActivity<RedeliveryCheckDetailsActivity>(this, animType: TransitionAnimationType.SlideLeftRight);
        }
        #endregion
    }
}
