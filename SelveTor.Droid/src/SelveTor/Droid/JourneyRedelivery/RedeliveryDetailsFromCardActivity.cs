/*
 * Collects the details printed on a missed-delivery card and stores them in the redelivery model
 * that the base activity shares across the redelivery screens, then opens the "when to deliver"
 * screen. SetContentView clears that shared state and builds every form field, which must happen
 * before the web service call made on first load answers through IRedeliveryStepOne.DatesOnCard
 * and fills the date picker. The address can be typed or filled from the postcode lookup screen
 * via OnActivityResult. Per-field validity drives whether the next button is enabled. Rules that
 * span several fields are checked only on click, and CreateModel copies the form into the model
 * only after all of them pass.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Library.SelveTor.Portable.Interfaces.Redelivery;
using Library.SelveTor.Portable.Models.PostcodeAnywhere;
using Library.SelveTor.Portable.Models.Redelivery;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Enums;
using SelveTor.Droid.Activities;
using SelveTor.Droid.General;
using SelveTor.Droid.General.Validators;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace SelveTor.Droid.JourneyRedelivery
{
    /// <summary>
    /// The keyboard starts hidden when the screen opens, and the window pans rather than resizes
    /// when the keyboard appears, so the long form keeps its layout.
    /// </summary>
    [Activity(WindowSoftInputMode = Android.Views.SoftInput.StateHidden | Android.Views.SoftInput.AdjustPan)] 
    class RedeliveryDetailsFromCardActivity : RedeliveryBaseActivity, CompoundButton.IOnCheckedChangeListener, IRedeliveryStepOne
    {
        /// <summary>
        /// The same code is passed to StartActivityForResult by the find address button and
        /// compared in OnActivityResult. The two must stay equal or the chosen address is ignored.
        /// </summary>
        private const int FindPostcodeAddressRequestCode = 333;

        #region View Variables

        /// <summary>
        /// Root layout. InputFinished clears focus from it after the item reference is finished.
        /// </summary>
        private LinearLayout ll_root;
        private ButtonTertiary button_find_address;
        private ButtonPrimary button_next;
        /// <summary>
        /// Seven of these checkboxes are item types. The last one, "card doesn't say", is kept
        /// mutually exclusive with the other seven by OnCheckedChanged.
        /// </summary>
        private CheckboxPrimary check_box_special_delivery_guaranteed,
                              check_box_selvetor_tracked,
                              check_box_selvetor_signed_for,
                              check_box_international_item,
                              check_box_letter,
                              check_box_parcel,
                              check_box_perishable_item,
                              check_box_the_card_doesnt_say;

        /// <summary>
        /// Holds the most recent non-empty list of dates received through DatesOnCard.
        /// </summary>
        private string[] dateOnCardPickerValues;

        #endregion

        #region Properties

        /// <summary>
        /// Each field pairs an input view with a validator. Only the five built with
        /// StringNotEmptyValidator can turn the next button off.
        /// </summary>
        public EditField Date { get; private set; }
        public EditField Name { get; private set; }
        public EditField CompanyName { get; private set; }
        public EditField FlatNumber { get; private set; }
        public EditField BuildingName { get; private set; }
        public EditField BuildingNumber { get; private set; }
        public EditField Street { get; private set; }
        public EditField StreetTwo { get; private set; }
        public EditField TownCity { get; private set; }
        public EditField PostCode { get; private set; }
        public EditField NumberOfItems { get; private set; }
        public EditField ItemRef { get; private set; }

        #endregion

        /// <summary>
        /// Reported to the tracking helper as the view being shown when this screen renders.
        /// </summary>
        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.Redelivery_DetailsFromCard;

        #region OnCreate / OnResume methods

        protected override void SetContentView()
        {
            // The layout has to be inflated first, because every FindViewById in the setup methods
            // below looks up views inside it.
            SetContentView(Resource.Layout.activity_redelivery_details_from_card);

            ll_root = FindViewById<LinearLayout>(Resource.Id.ll_root);
            ll_root.SetBackgroundColor(ColorHelper.White);

            // Runs before any field is built, so each new instance of this screen starts with an
            // empty RedeliveryModel and blank neighbour and contact values in the shared
            // base-class state.
            ResetTempVariables();

            // set up first section view
            SetUpFirstSection();

            // set up "the address on the card" views
            SetUpViewsAddressOnCard();

            // set up "your item" views
            SetUpViewsYourItem();

            // set up next button
            SetUpButtonNext();

            // Empty hook; it currently changes nothing.
            TestValues();
        }

        // Call the redelivery web service only when this screen shows for the first time.
        protected override void LoadDataPageFirstLoad()
        {
            // Gets a stream for the bundled json file at this path and hands it to the redelivery
            // request.
            var logInError = FileHelper.GetStream("json/json_scraper.json");

            // Passes this activity as the IRedeliveryStepOne receiver, so the dates the request
            // produces arrive in DatesOnCard below.
            httpClientRequestRedelivery.RedeliveryFirstLoad(logInError, (IRedeliveryStepOne)this);
        }

        protected override void OnResume()
        {
            // Set before base.OnResume so the flag is already in place when the base class runs
            // its resume logic.
            firstLoad = true;
            
            base.OnResume();
        }
        protected override void SetTopImage()
        {
            // Shows the step-one progress image for this first screen of the flow.
            image_view_redelivery_section.SetImageResource(Resource.Drawable.ic_redelivery_step_1);
            // Screen readers announce the progress step as "one" alongside the shared progress
            // text.
            image_view_redelivery_section.ContentDescription = AccessibilityString.progress_step + " one";
        }

        #endregion

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // Results for any other request code, and cancelled lookups, leave the form as it is.
            if (requestCode == FindPostcodeAddressRequestCode && resultCode == Result.Ok)
            {
                // Only the eight address fields are overwritten. Date, name and item details keep
                // whatever the user already entered.
                var selectedAddress = FindPostcodeAddressActivity.GetRetrieveModelFromResult(data);

                // Each box is assigned directly, so a part missing from the chosen address
                // replaces anything typed in that box before.
                CompanyName.Input.Text = selectedAddress.Company;
                FlatNumber.Input.Text = selectedAddress.SubBuilding;
                BuildingName.Input.Text = selectedAddress.BuildingName;
                BuildingNumber.Input.Text = selectedAddress.BuildingNumber;
                Street.Input.Text = selectedAddress.Street;
                StreetTwo.Input.Text = selectedAddress.SecondaryStreet;
                TownCity.Input.Text = selectedAddress.City;
                PostCode.Input.Text = selectedAddress.PostalCode;

                // Scroll to buttons for extra help
                ViewHelper.ScrollToView(scroll_view_main, button_find_address);
            }
        }

        #region Testing

        void TestValues()
        {
        }

        #endregion

        #region Setup Methods

        // Empty temporary variables when user comes from confirmation screen
        private void ResetTempVariables()
        {
            redeliveryModel = new RedeliveryModel();
            neighbourCompanyName = string.Empty;
            neighbourFlatNumber = string.Empty;
            neighbourBuildingName = string.Empty;
            neighbourBuildingNumber = string.Empty;
            neighbourStreet = string.Empty;
            neighbourStreetTwo = string.Empty;
            neighbourTownCity = string.Empty;
            neighbourPostcode = string.Empty;
            userEmailAddress = string.Empty;
            userPhoneNumber = string.Empty;
        }

        // Set up "first section" views
        private void SetUpFirstSection()
        {
            // Mandatory fields label
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_mandatory_fields), StringResource.denotes_mandatory_field, Library.SelveTor.Portable.Enums.FontSizeType.small, Library.SelveTor.Portable.Enums.FontFaceType.regular, ColorHelper.DarkGrey);

            // Labels are made important for accessibility and focusable so screen reader focus can
            // land on each one. The same pair of settings is repeated for the other labels below.
            FindViewById<TextviewPrimary>(Resource.Id.textview_mandatory_fields).ImportantForAccessibility = ImportantForAccessibility.Yes;
            FindViewById<TextviewPrimary>(Resource.Id.textview_mandatory_fields).Focusable = true;

            // Get text view from layout
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_section_details_card), StringResource.details_on_card, Library.SelveTor.Portable.Enums.FontSizeType.medium, Library.SelveTor.Portable.Enums.FontFaceType.bold, ColorHelper.DarkGrey);

            FindViewById<TextviewPrimary>(Resource.Id.textview_section_details_card).ImportantForAccessibility = ImportantForAccessibility.Yes;
            FindViewById<TextviewPrimary>(Resource.Id.textview_section_details_card).Focusable = true;

            // Date on card
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_date_on_card), StringResource.date_on_card + BaseActivity.MandatoryField, Library.SelveTor.Portable.Enums.FontSizeType.medium, Library.SelveTor.Portable.Enums.FontFaceType.bold, ColorHelper.DarkGrey);

            FindViewById<TextviewPrimary>(Resource.Id.textview_date_on_card).ImportantForAccessibility = ImportantForAccessibility.Yes;
            FindViewById<TextviewPrimary>(Resource.Id.textview_date_on_card).Focusable = true;

            // Date is mandatory. It starts as a picker showing only the "please select" prompt,
            // and its choices are added later by DatesOnCard.
            Date = new EditField(FindViewById<EditTextPrimary>(Resource.Id.edit_text_box), new StringNotEmptyValidator());
            Date.Input.SetPicker(StringResource.please_select);
            // Every field reports changes to EditFieldPropertyChanged, which redraws its error
            // state and recomputes whether the next button is enabled.
            Date.PropertyChanged += EditFieldPropertyChanged;
            Date.Input.ImportantForAccessibility = ImportantForAccessibility.Yes;
            Date.Input.ContentDescription = StringResource.please_select + " date";

            // Name on card
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_name_on_card), StringResource.name_on_card + BaseActivity.MandatoryField, Library.SelveTor.Portable.Enums.FontSizeType.medium, Library.SelveTor.Portable.Enums.FontFaceType.bold, ColorHelper.DarkGrey);

            FindViewById<TextviewPrimary>(Resource.Id.textview_name_on_card).ImportantForAccessibility = ImportantForAccessibility.Yes;
            FindViewById<TextviewPrimary>(Resource.Id.textview_name_on_card).Focusable = true;

            // Mandatory free-text name, validated as non-empty.
            Name = new EditField(FindViewById<EditTextPrimary>(Resource.Id.edit_text_normal_keyboard), new StringNotEmptyValidator());
            Name.Input.SetLineStyle();
            Name.PropertyChanged += EditFieldPropertyChanged;
            Name.Input.ImportantForAccessibility = ImportantForAccessibility.Yes;
            Name.Input.ContentDescription = "name on card edit box";
        }

        // Set up "address on card" views
        private void SetUpViewsAddressOnCard()
        {
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_address_on_card), StringResource.address_on_card, Library.SelveTor.Portable.Enums.FontSizeType.medium, Library.SelveTor.Portable.Enums.FontFaceType.bold, ColorHelper.DarkGrey);

            FindViewById<TextviewPrimary>(Resource.Id.textview_address_on_card).ImportantForAccessibility = ImportantForAccessibility.Yes;
            FindViewById<TextviewPrimary>(Resource.Id.textview_address_on_card).Focusable = true;

            // Message for the building group rule that ButtonNextClick enforces: at least one of
            // company, flat, building name or building number must be filled.
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_building_error), StringResource.error_please_enter_company_or_building_name, Library.SelveTor.Portable.Enums.FontSizeType.small, Library.SelveTor.Portable.Enums.FontFaceType.regular, ColorHelper.DarkGrey);

            FindViewById<TextviewPrimary>(Resource.Id.textview_building_error).ImportantForAccessibility = ImportantForAccessibility.Yes;
            FindViewById<TextviewPrimary>(Resource.Id.textview_building_error).Focusable = true;

            // Building
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_company_name), StringResource.company_name, Library.SelveTor.Portable.Enums.FontSizeType.medium, Library.SelveTor.Portable.Enums.FontFaceType.bold, ColorHelper.DarkGrey);

            FindViewById<TextviewPrimary>(Resource.Id.textview_company_name).ImportantForAccessibility = ImportantForAccessibility.Yes;
            FindViewById<TextviewPrimary>(Resource.Id.textview_company_name).Focusable = true;
            // The four building fields accept any value on their own. The rule that one of them
            // must be filled is checked only in ButtonNextClick.
            CompanyName = new EditField(FindViewById<EditTextPrimary>(Resource.Id.edittext_company_name), new AlwaysValidType<string>());
            CompanyName.Input.SetLineStyle();
            CompanyName.PropertyChanged += EditFieldPropertyChanged;
            // Focusing any one of the four building fields clears the group error that
            // ButtonNextClick puts on all of them.
            CompanyName.Input.FocusChange += BuildingInputFocusChange;

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_flat_number), StringResource.flat_number, Library.SelveTor.Portable.Enums.FontSizeType.medium, Library.SelveTor.Portable.Enums.FontFaceType.bold, ColorHelper.DarkGrey);

            FindViewById<TextviewPrimary>(Resource.Id.textview_flat_number).ImportantForAccessibility = ImportantForAccessibility.Yes;
            FindViewById<TextviewPrimary>(Resource.Id.textview_flat_number).Focusable = true;
            FlatNumber = new EditField(FindViewById<EditTextPrimary>(Resource.Id.edittext_flat_number), new AlwaysValidType<string>());
            FlatNumber.Input.SetLineStyle();
            FlatNumber.PropertyChanged += EditFieldPropertyChanged;
            FlatNumber.Input.FocusChange += BuildingInputFocusChange;

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_building_name), StringResource.building_name, Library.SelveTor.Portable.Enums.FontSizeType.medium, Library.SelveTor.Portable.Enums.FontFaceType.bold, ColorHelper.DarkGrey);

            FindViewById<TextviewPrimary>(Resource.Id.textview_building_name).ImportantForAccessibility = ImportantForAccessibility.Yes;
            FindViewById<TextviewPrimary>(Resource.Id.textview_building_name).Focusable = true;

            BuildingName = new EditField(FindViewById<EditTextPrimary>(Resource.Id.edittext_building_name), new AlwaysValidType<string>());
            BuildingName.Input.SetLineStyle();
            BuildingName.PropertyChanged += EditFieldPropertyChanged;
            BuildingName.Input.FocusChange += BuildingInputFocusChange;

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_building_number), StringResource.building_number, Library.SelveTor.Portable.Enums.FontSizeType.medium, Library.SelveTor.Portable.Enums.FontFaceType.bold, ColorHelper.DarkGrey);

            FindViewById<TextviewPrimary>(Resource.Id.textview_building_number).ImportantForAccessibility = ImportantForAccessibility.Yes;
            FindViewById<TextviewPrimary>(Resource.Id.textview_building_number).Focusable = true;
            BuildingNumber = new EditField(FindViewById<EditTextPrimary>(Resource.Id.edittext_building_number), new AlwaysValidType<string>());
            BuildingNumber.Input.SetLineStyle();
            BuildingNumber.PropertyChanged += EditFieldPropertyChanged;
            BuildingNumber.Input.FocusChange += BuildingInputFocusChange;

            // Street
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_street), StringResource.street + BaseActivity.MandatoryField, Library.SelveTor.Portable.Enums.FontSizeType.medium, Library.SelveTor.Portable.Enums.FontFaceType.bold, ColorHelper.DarkGrey);

            FindViewById<TextviewPrimary>(Resource.Id.textview_street).ImportantForAccessibility = ImportantForAccessibility.Yes;
            FindViewById<TextviewPrimary>(Resource.Id.textview_street).Focusable = true;
            // Street, town and postcode are the mandatory address fields. An empty value disables
            // the next button.
            Street = new EditField(FindViewById<EditTextPrimary>(Resource.Id.edittext_street), new StringNotEmptyValidator());
            Street.Input.SetLineStyle();
            Street.PropertyChanged += EditFieldPropertyChanged;

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_street_two), StringResource.street_two_optional, Library.SelveTor.Portable.Enums.FontSizeType.medium, Library.SelveTor.Portable.Enums.FontFaceType.bold, ColorHelper.DarkGrey);

            FindViewById<TextviewPrimary>(Resource.Id.textview_street_two).ImportantForAccessibility = ImportantForAccessibility.Yes;
            FindViewById<TextviewPrimary>(Resource.Id.textview_street_two).Focusable = true;
            // Second street line is optional and always valid.
            StreetTwo = new EditField(FindViewById<EditTextPrimary>(Resource.Id.edittext_street_two), new AlwaysValidType<string>());
            StreetTwo.Input.SetLineStyle();
            StreetTwo.PropertyChanged += EditFieldPropertyChanged;

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_city_town), StringResource.city_town + BaseActivity.MandatoryField, Library.SelveTor.Portable.Enums.FontSizeType.medium, Library.SelveTor.Portable.Enums.FontFaceType.bold, ColorHelper.DarkGrey);

            FindViewById<TextviewPrimary>(Resource.Id.textview_city_town).ImportantForAccessibility = ImportantForAccessibility.Yes;
            FindViewById<TextviewPrimary>(Resource.Id.textview_city_town).Focusable = true;
            TownCity = new EditField(FindViewById<EditTextPrimary>(Resource.Id.edittext_city_town), new StringNotEmptyValidator());
            TownCity.Input.SetLineStyle();
            TownCity.PropertyChanged += EditFieldPropertyChanged;

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_post_code), StringResource.postcode + BaseActivity.MandatoryField, Library.SelveTor.Portable.Enums.FontSizeType.medium, Library.SelveTor.Portable.Enums.FontFaceType.bold, ColorHelper.DarkGrey);

            FindViewById<TextviewPrimary>(Resource.Id.textview_post_code).ImportantForAccessibility = ImportantForAccessibility.Yes;
            FindViewById<TextviewPrimary>(Resource.Id.textview_post_code).Focusable = true;
            
            // Only emptiness is checked while the user types. Postcode format and location are
            // checked in ButtonNextClick.
            PostCode = new EditField(FindViewById<EditTextPrimary>(Resource.Id.edittext_post_code), new StringNotEmptyValidator());
            PostCode.Input.SetLineStyle();
            PostCode.PropertyChanged += EditFieldPropertyChanged;
            // Applies the helper's capital-letter setting to the postcode input.
            FontHelper.SetEditTextCapitalLetter(PostCode.Input);
        }

        // Setup "your items" views
        private void SetUpViewsYourItem()
        {
            button_find_address = FindViewById<ButtonTertiary>(Resource.Id.button_find_address);

            button_find_address.Text = StringResource.find_address;

            // Records a find-address event, then opens the postcode lookup screen for a result
            // that OnActivityResult consumes.
            button_find_address.Click += (a, c) =>
            {
                TorvarelHelper.TrackEvent(Application, TorvarelViewType.Redelivery_DetailsFromCard.FindAddressEvent);
                var intent = new Intent(this, typeof(FindPostcodeAddressActivity));
                // Passes the boolean extra with the intent to the lookup screen.
                intent.PutExtra("key_is_populate_address_tool", true);
                TransitionHelper.StartActivityForResult(this, intent, FindPostcodeAddressRequestCode, animType: TransitionAnimationType.SlideLeftRight);
            };

            // Set "your item" title text
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_your_item), StringResource.item_details, Library.SelveTor.Portable.Enums.FontSizeType.medium, Library.SelveTor.Portable.Enums.FontFaceType.bold, ColorHelper.DarkGrey);

            // Set "according to the card, your item is" text
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_according_to_card), StringResource.according_to_the_card_your_item_is, Library.SelveTor.Portable.Enums.FontSizeType.small, Library.SelveTor.Portable.Enums.FontFaceType.regular, ColorHelper.DarkGrey);

            // Each checkbox label is made focusable, but unlike the section labels it is not given
            // an explicit accessibility importance.
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_special_delivery_guaranteed), StringResource.special_delivery_guaranteed, Library.SelveTor.Portable.Enums.FontSizeType.small, Library.SelveTor.Portable.Enums.FontFaceType.regular, ColorHelper.DarkGrey);
            FindViewById<TextviewPrimary>(Resource.Id.textview_special_delivery_guaranteed).Focusable = true;

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_selvetor_tracked), StringResource.selvetor_tracked, Library.SelveTor.Portable.Enums.FontSizeType.small, Library.SelveTor.Portable.Enums.FontFaceType.regular, ColorHelper.DarkGrey);
            FindViewById<TextviewPrimary>(Resource.Id.textview_selvetor_tracked).Focusable = true;

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_selvetor_signed_for), StringResource.selvetor_signed_for, Library.SelveTor.Portable.Enums.FontSizeType.small, Library.SelveTor.Portable.Enums.FontFaceType.regular, ColorHelper.DarkGrey);
            FindViewById<TextviewPrimary>(Resource.Id.textview_selvetor_signed_for).Focusable = true;

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_international_item), StringResource.international_item, Library.SelveTor.Portable.Enums.FontSizeType.small, Library.SelveTor.Portable.Enums.FontFaceType.regular, ColorHelper.DarkGrey);
            FindViewById<TextviewPrimary>(Resource.Id.textview_international_item).Focusable = true;

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_letter), StringResource.letter, Library.SelveTor.Portable.Enums.FontSizeType.small, Library.SelveTor.Portable.Enums.FontFaceType.regular, ColorHelper.DarkGrey);
            FindViewById<TextviewPrimary>(Resource.Id.textview_letter).Focusable = true;

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_parcel), StringResource.parcel, Library.SelveTor.Portable.Enums.FontSizeType.small, Library.SelveTor.Portable.Enums.FontFaceType.regular, ColorHelper.DarkGrey);
            FindViewById<TextviewPrimary>(Resource.Id.textview_parcel).Focusable = true;

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_perishable_item), StringResource.perishable_item, Library.SelveTor.Portable.Enums.FontSizeType.small, Library.SelveTor.Portable.Enums.FontFaceType.regular, ColorHelper.DarkGrey);
            FindViewById<TextviewPrimary>(Resource.Id.textview_perishable_item).Focusable = true;

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_the_card_doesnt_say), StringResource.the_card_doesnt_say, Library.SelveTor.Portable.Enums.FontSizeType.small, Library.SelveTor.Portable.Enums.FontFaceType.regular, ColorHelper.DarkGrey);
            FindViewById<TextviewPrimary>(Resource.Id.textview_the_card_doesnt_say).Focusable = true;

            // Set up check boxes
            check_box_special_delivery_guaranteed = FindViewById<CheckboxPrimary>(Resource.Id.checkbox_special_delivery_guaranteed);
            check_box_selvetor_tracked = FindViewById<CheckboxPrimary>(Resource.Id.checkbox_selvetor_tracked);
            check_box_selvetor_signed_for = FindViewById<CheckboxPrimary>(Resource.Id.checkbox_selvetor_signed_for);
            check_box_international_item = FindViewById<CheckboxPrimary>(Resource.Id.checkbox_international_item);
            check_box_letter = FindViewById<CheckboxPrimary>(Resource.Id.checkbox_letter);
            check_box_parcel = FindViewById<CheckboxPrimary>(Resource.Id.checkbox_parcel);
            check_box_perishable_item = FindViewById<CheckboxPrimary>(Resource.Id.checkbox_perishable_item);
            check_box_the_card_doesnt_say = FindViewById<CheckboxPrimary>(Resource.Id.checkbox_the_card_doesnt_say);

            // The checkboxes themselves are exposed to accessibility and described with the same
            // text as their labels.
            check_box_special_delivery_guaranteed.ImportantForAccessibility = ImportantForAccessibility.Yes;
            check_box_selvetor_tracked.ImportantForAccessibility = ImportantForAccessibility.Yes;
            check_box_selvetor_signed_for.ImportantForAccessibility = ImportantForAccessibility.Yes;
            check_box_international_item.ImportantForAccessibility = ImportantForAccessibility.Yes;
            check_box_letter.ImportantForAccessibility = ImportantForAccessibility.Yes;
            check_box_parcel.ImportantForAccessibility = ImportantForAccessibility.Yes;
            check_box_perishable_item.ImportantForAccessibility = ImportantForAccessibility.Yes;
            check_box_the_card_doesnt_say.ImportantForAccessibility = ImportantForAccessibility.Yes;

            check_box_special_delivery_guaranteed.ContentDescription = StringResource.special_delivery_guaranteed;
            check_box_selvetor_tracked.ContentDescription = StringResource.selvetor_tracked;
            check_box_selvetor_signed_for.ContentDescription = StringResource.selvetor_signed_for;
            check_box_international_item.ContentDescription = StringResource.international_item;
            check_box_letter.ContentDescription = StringResource.letter;
            check_box_parcel.ContentDescription = StringResource.parcel;
            check_box_perishable_item.ContentDescription = StringResource.perishable_item;
            check_box_the_card_doesnt_say.ContentDescription = StringResource.the_card_doesnt_say;

            // item reference number section

            // Text view whether there is a reference number on the item
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_reference_number), StringResource.if_an_item_reference_number_is_written_, Library.SelveTor.Portable.Enums.FontSizeType.small, Library.SelveTor.Portable.Enums.FontFaceType.regular, ColorHelper.DarkGrey);

            // Text view "number of items in your parcel" text
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_number_of_items), StringResource.number_of_items, Library.SelveTor.Portable.Enums.FontSizeType.medium, Library.SelveTor.Portable.Enums.FontFaceType.bold, ColorHelper.DarkGrey);

            // number of items picker
            NumberOfItems = new EditField(FindViewById<EditTextPrimary>(Resource.Id.edittext_number_of_items), new AlwaysValidType<string>());
            NumberOfItems.Input.SetPicker(StringResource.please_select, RedeliveryListData.redeliveryNumberOfItems.ToArray());
            NumberOfItems.PropertyChanged += EditFieldPropertyChanged;

            // Text view item reference text
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_item_ref), StringResource.item_reference_number_if_provided, Library.SelveTor.Portable.Enums.FontSizeType.medium, Library.SelveTor.Portable.Enums.FontFaceType.bold, ColorHelper.DarkGrey);

            // Optional item reference. It is checked only when non-blank, and only on click,
            // through TrackingHelper.ValidateReferenceNumber.
            ItemRef = new EditField(FindViewById<EditTextPrimary>(Resource.Id.edittext_normal_keyboard), new AlwaysValidType<string>());
            ItemRef.Input.SetLineStyle();
            ItemRef.PropertyChanged += EditFieldPropertyChanged;
            FontHelper.SetEditTextCapitalLetter(ItemRef.Input);
            // When the reference input is finished, the keyboard is dismissed and focus is cleared
            // from the form.
            ItemRef.InputFinished += InputFinished;

            // set checkbox checked change
            check_box_special_delivery_guaranteed.SetOnCheckedChangeListener(this);
            check_box_selvetor_tracked.SetOnCheckedChangeListener(this);
            check_box_selvetor_signed_for.SetOnCheckedChangeListener(this);
            check_box_international_item.SetOnCheckedChangeListener(this);
            check_box_letter.SetOnCheckedChangeListener(this);
            check_box_parcel.SetOnCheckedChangeListener(this);
            check_box_perishable_item.SetOnCheckedChangeListener(this);
            check_box_the_card_doesnt_say.SetOnCheckedChangeListener(this);
        }

        // Setup "next" button
        private void SetUpButtonNext()
        {
            button_next = FindViewById<ButtonPrimary>(Resource.Id.button_next);

            // The next button carries the "when to deliver" text, naming the screen it opens.
            FontHelper.SetStyle(this, button_next, StringResource.when_to_deliver);

            // disable button until the fields are valid
            button_next.Enabled = false;

            // Lambda delegates to ButtonNextClick, which runs the cross-field checks before moving
            // on.
            button_next.Click += (a, c) =>
            {
                ButtonNextClick();
            };
        }
        #endregion

        #region Event Handler

        // "The card doesn't say" can't be checked together with any item type
        public void OnCheckedChanged(CompoundButton buttonView, bool isChecked)
        {
            // Unchecking a box needs no action. This also stops the loop: the boxes cleared below
            // call back here with isChecked false and are ignored. For example, ticking Parcel
            // while "card doesn't say" is ticked unchecks only "card doesn't say".
            if (isChecked)
            {
                switch (buttonView.Id)
                {
                    case Resource.Id.checkbox_special_delivery_guaranteed:
                    case Resource.Id.checkbox_selvetor_tracked:
                    case Resource.Id.checkbox_selvetor_signed_for:
                    case Resource.Id.checkbox_international_item:
                    case Resource.Id.checkbox_letter:
                    case Resource.Id.checkbox_parcel:
                    case Resource.Id.checkbox_perishable_item:
                        check_box_the_card_doesnt_say.Checked = false;
                        break;
                    // Ticking "card doesn't say" clears all seven item types, so the two kinds of
                    // answer never appear together.
                    case Resource.Id.checkbox_the_card_doesnt_say:
                        check_box_special_delivery_guaranteed.Checked = false;
                        check_box_selvetor_tracked.Checked = false;
                        check_box_selvetor_signed_for.Checked = false;
                        check_box_international_item.Checked = false;
                        check_box_letter.Checked = false;
                        check_box_parcel.Checked = false;
                        check_box_perishable_item.Checked = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Attached to the item reference field's finished event.
        /// </summary>
        protected void InputFinished(object sender, EventArgs e)
        {
            // Dismiss keyboard from screen
            KeyboardHelper.DismissKeyboard(this);

            // Clear focus from screen
            ll_root.ClearFocus();
        }

        protected void EditFieldPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (sender is EditField editField)
            {
                // The field's own validator decides its look: error styling when invalid, default
                // styling when valid.
                if (!editField.IsValid)
                {
                    editField.Input.SetErrorMode();
                }
                else
                {
                    editField.Input.SetDefaultMode();
                }

                // enable or disable button next
                button_next.Enabled = AreFieldsValid();
            }
        }

        private void BuildingInputFocusChange(object sender, View.FocusChangeEventArgs e)
        {
            // Only EditTextPrimary senders are handled. The check reads the view's own HasFocus,
            // so losing focus does nothing.
            if(sender is EditTextPrimary editText)
            {
                if (editText.HasFocus)
                {
                    // All four are reset together because ButtonNextClick marks all four as in
                    // error together.
                    CompanyName.Input.SetDefaultMode();
                    FlatNumber.Input.SetDefaultMode();
                    BuildingName.Input.SetDefaultMode();
                    BuildingNumber.Input.SetDefaultMode();
                }
            }   
        }

        private bool AreFieldsValid()
        {
            // Only the five non-empty-validated fields count here. The building group, postcode
            // format, postcode location and item reference rules are checked only when next is
            // clicked.
            return Date.IsValid && Name.IsValid && Street.IsValid && TownCity.IsValid && PostCode.IsValid;
        }

        #endregion

        #region Button Events

        private void ButtonNextClick()
        {
            // Records the button event before any validation, so it is logged even when a check
            // below stops the click.
            TorvarelHelper.TrackEvent(Application, TorvarelViewType.Redelivery_DetailsFromCard.WhenToDeliverEvent);

            // Dismiss keyboard from screen
            KeyboardHelper.DismissKeyboard(this);

            // Check company name OR building name OR flat name OR building number exists
            if(string.IsNullOrWhiteSpace(FlatNumber.Input.Text) &&
               string.IsNullOrWhiteSpace(BuildingNumber.Input.Text) && 
               string.IsNullOrWhiteSpace(BuildingName.Input.Text) && 
               string.IsNullOrWhiteSpace(CompanyName.Input.Text))
            {
                TorvarelHelper.TrackError(Application, TorvarelViewType.Redelivery.ErrorRequiredCompanyOrBuildingName);
                // The alert is anchored on the company field, and all four building inputs are
                // then put into error mode. BuildingInputFocusChange reverses that when one of
                // them gains focus.
                InvalidDataAlert(scroll_view_main, new EditTextPrimary[] { CompanyName.Input }, TorvarelViewType.Redelivery.ErrorRequiredCompanyOrBuildingName.Message);
                this.BuildingNumber.Input.SetErrorMode();
                this.CompanyName.Input.SetErrorMode();
                this.FlatNumber.Input.SetErrorMode();
                this.BuildingName.Input.SetErrorMode();
                return; // exit method on false data
            }
            else if (! Utilities.IsValidPostcode(PostCode.Value))
            {
                TorvarelHelper.TrackError(Application, TorvarelViewType.Redelivery.ErrorInvalidPostcode);
                InvalidDataAlert(scroll_view_main, (EditTextPrimary)PostCode.Input, TorvarelViewType.Redelivery.ErrorInvalidPostcode.Message);
                this.PostCode.Input.SetErrorMode();
                return; // exit method on false data
            }
            else if (!Utilities.IsPostcodeFromValidLocation(PostCode.Value))
            {
                TorvarelHelper.TrackError(Application, TorvarelViewType.Redelivery.ErrorCantRedeliverToIsleOfManOrChannelIslands);
                InvalidDataAlert(scroll_view_main, (EditTextPrimary)PostCode.Input, TorvarelViewType.Redelivery.ErrorCantRedeliverToIsleOfManOrChannelIslands.Message);
                this.PostCode.Input.SetErrorMode();
                return; // exit method on false data
            }
            else if (!string.IsNullOrWhiteSpace(ItemRef.Value) && !TrackingHelper.ValidateReferenceNumber(ItemRef.Value, false).IsValid)
            {
                TorvarelHelper.TrackError(Application, TorvarelViewType.Redelivery.ErrorRequiredItemReference);
                InvalidDataAlert(scroll_view_main, (EditTextPrimary)ItemRef.Input, TorvarelViewType.Redelivery.ErrorRequiredItemReference.Message);
                this.ItemRef.Input.SetErrorMode();
                return; // exit method on false data
            }

            // Reached only after every check has passed, so the shared model is never filled from
            // a form that failed a check.
            CreateModel();

            // Resets the helper's cookie container for the redelivery URL before the next screen
            // starts.
            HttpClientHelper.ResetScraperCookieContainer(Library.SelveTor.Portable.Network.ApiUrls.RedeliveryUrl.GetUrl());

            TransitionHelper.StartActivity<RedeliveryWhenToDeliverActivity>(this, animType: TransitionAnimationType.SlideLeftRight);
        }

        private void CreateModel()
        {
            // The date is stored exactly as the picker value the user chose.
            redeliveryModel.DateOnCardKeyValue = Date.Value;
            redeliveryModel.Name = Name.Value;
            redeliveryModel.AddressCompany = CompanyName.Value;
            redeliveryModel.AddressFlatNumber = FlatNumber.Value;
            redeliveryModel.AddressBuildingName = BuildingName.Value;
            redeliveryModel.AddressBuildingNumber = BuildingNumber.Value;
            redeliveryModel.AddressStreet = Street.Value;
            redeliveryModel.AddressStreetTwo = StreetTwo.Value;
            redeliveryModel.AddressTown = TownCity.Value;

            // The postcode is normalised and written back into the input, then read through
            // PostCode.Value, so the model and the screen hold the same cleaned text.
            PostCode.Input.Text = Utilities.FormatAndRemoveInvalidCharactersFromPostCode(PostCode.Value);

            redeliveryModel.AddressPostcode = PostCode.Value;

            // Fresh lists on each call, so pressing next again after going back does not duplicate
            // item types. Display holds user-facing text and ItemTypeNameList holds the
            // RedeliveryListData values, filled in the same order.
            redeliveryModel.ItemTypeNameList = new List<string>();
            redeliveryModel.ItemTypeNameListDisplay = new List<string>();

            if (check_box_special_delivery_guaranteed.Checked)
            {
                redeliveryModel.ItemTypeNameListDisplay.Add(StringResource.special_delivery_guaranteed);
                redeliveryModel.ItemTypeNameList.Add(RedeliveryListData.SpecialDeliveryGuaranteed);
            }

            if (check_box_selvetor_tracked.Checked)
            {
                redeliveryModel.ItemTypeNameListDisplay.Add(StringResource.selvetor_tracked);
                redeliveryModel.ItemTypeNameList.Add(RedeliveryListData.SelveTorTracked);
            }

            if (check_box_selvetor_signed_for.Checked)
            {
                redeliveryModel.ItemTypeNameListDisplay.Add(StringResource.selvetor_signed_for);
                // The signed-for checkbox maps to the RecordedSignedFor value in the list.
                redeliveryModel.ItemTypeNameList.Add(RedeliveryListData.RecordedSignedFor);
            }

            if (check_box_international_item.Checked)
            {
                redeliveryModel.ItemTypeNameListDisplay.Add(StringResource.international_item);
                redeliveryModel.ItemTypeNameList.Add(RedeliveryListData.InternationalItem);
            }

            if (check_box_letter.Checked)
            {
                redeliveryModel.ItemTypeNameListDisplay.Add(StringResource.letter);
                redeliveryModel.ItemTypeNameList.Add(RedeliveryListData.Letter);
            }

            if (check_box_parcel.Checked)
            {
                redeliveryModel.ItemTypeNameListDisplay.Add(StringResource.parcel);
                redeliveryModel.ItemTypeNameList.Add(RedeliveryListData.Parcel);
            }

            if (check_box_perishable_item.Checked)
            {
                redeliveryModel.ItemTypeNameListDisplay.Add(StringResource.perishable_item);
                redeliveryModel.ItemTypeNameList.Add(RedeliveryListData.PerishableItem);
            }
            // "Card doesn't say" is added only to the display list and never to ItemTypeNameList.
            // For example, when only that box is ticked, or no box at all, Display holds one entry
            // and ItemTypeNameList stays empty.
            if (redeliveryModel.ItemTypeNameListDisplay.Count < 1)
            {
                redeliveryModel.ItemTypeNameListDisplay.Add(StringResource.the_card_doesnt_say);
            }

            // A blank or whitespace selection falls back to the first entry of the number-of-items
            // list.
            redeliveryModel.NumberOfItems = string.IsNullOrWhiteSpace(NumberOfItems.Value) ? RedeliveryListData.redeliveryNumberOfItems[0] : NumberOfItems.Value;

            // As with the postcode, the reference is cleaned, written back to the input, then read
            // back for the model.
            ItemRef.Input.Text = TrackingHelper.RemoveInvalidCharactersFromReferenceNumber(ItemRef.Value);

            redeliveryModel.ItemNumber = ItemRef.Value;
        }

        #endregion

        private void ShowCantRedeliveryDialog()
        {
            // Warning dialog shown when the chosen date on the card is too old for redelivery.
            var dateOnCardDialog = AlertHelper.GetDialog(this, StringResource.redelivery_not_available_for_this_item, StringResource.items_are_held_for_a_maxium_of_18_, Resource.Style.AlertDialogStyleWarningTitle);
            AlertHelper.SetPositiveButton(dateOnCardDialog, StringResource.ok, () =>
            {
                // OK reopens the date picker so the user can choose again. Cancel just closes the
                // dialog and leaves the chosen value in place.
                Date.Input.PerformClick();
            });
            AlertHelper.SetNegativeButton(dateOnCardDialog, StringResource.cancel, null);
            AlertHelper.Show(this, dateOnCardDialog);
        }

        private void UpdateSelectedDate(string valueSelected)
        {            
            // The test is a case-sensitive substring match on the selected picker text. Any value
            // containing "earlier" opens the warning and any other value passes silently.
            if (valueSelected.Contains("earlier"))
            {
                ShowCantRedeliveryDialog();
            }
        }

        void IRedeliveryStepOne.DatesOnCard(string[] datesOnCard)
        {
            // An empty array leaves the picker with only its prompt, as SetUpFirstSection built
            // it. A non-empty one replaces the choices and adds the selection callback.
            if (datesOnCard.Length != 0)
            {
                dateOnCardPickerValues = datesOnCard;
                // Rebuilds the date picker with the received dates. Each selection goes through
                // UpdateSelectedDate, which decides whether to show the warning.
                Date.Input.SetPicker(StringResource.please_select, dateOnCardPickerValues, (selectedValue) =>
                {
                    UpdateSelectedDate(selectedValue);
                });
            }
        }
    }
}
