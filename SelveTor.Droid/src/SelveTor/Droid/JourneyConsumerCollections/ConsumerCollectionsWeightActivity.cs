/*
 * Runs the screen where a parcel reference is typed or scanned, checked for collection eligibility
 * by a web request, and then given a weight range and package format before it is stored in the
 * shared collection request. OnCreate reads the intent extras that choose between adding a new
 * item and editing an existing one, wires the views, and may restore or search a barcode straight
 * away. StartBarcodeSearch cleans and checks the reference, then sends the request; the answer
 * comes back through Success or FailedNetwork on this same activity. Success fills the item's
 * service fields and shows the weight section. The picker and the format adapter then fill its
 * weight fields and enable Continue, and NextClick writes the item into ProgressModelInstance
 * before opening the summary screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using SelveTor.Droid.Accessibility;
using SelveTor.Droid.Activities;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.Adapter;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.ConsumerCollection;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Models.WebService.ConsumerCollection;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Torvarel;
using Library.SelveTor.Shared.Helper;
using View = Android.Views.View;

namespace SelveTor.Droid.JourneyConsumerCollections
{
    /// <summary>
    /// Portrait only. AdjustPan pans the window rather than resizing it when the keyboard opens,
    /// and StateHidden keeps the keyboard closed when the screen first appears.
    /// </summary>
    [Activity(ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan | SoftInput.StateHidden)]
    public class ConsumerCollectionsWeightActivity : ConsumerCollectionsBaseActivity, INetworkAndHttpClient<ConsumerCollectionsBarcodeResponseModel>
    {
        /// <summary>
        /// Intent extra key for a tracking number or indicia id handed in from another screen.
        /// OnCreate reads it, and a non-empty value starts a search at once.
        /// </summary>
        public const string TrackingNumberOrIndiciaId = "TrackingNumberOrIndiciaId";
        /// <summary>
        /// Request code given to StartActivityForResult for the camera scanner. OnActivityResult
        /// acts only on a result carrying this code together with Result.Ok.
        /// </summary>
        private const int BarcodeCameraResultCode = 123;
        private LinearLayout llRoot;
        private LinearLayout llWeightCategories;
        private LinearLayout buttonScanBarcode;
        private LinearLayout llPositiveResult;
        private LinearLayout llScanMenu;
        private ImageView ivSuccess, ivBarcode;
        private ButtonPrimary buttonSearchBarcode;
        private ButtonPrimary buttonContinue;
        private ConsumerCollectionsWeightViewAdapter weightFormatsAdapter;
        private SearchBar etSearchBarcode;
        private FrameLayout frameSearchBarcodeAndScanMenu;
        private TextView tvBarcode, tvErrorMessage, tvCollectionPrice;
        private EditTextPrimary etWeightPicker;
        /// <summary>
        /// The item being built. The barcode response fills its barcode, price, service and
        /// safe-place fields, and the weight picker and format list fill its weight and format
        /// fields. NextClick then adds it to Items or puts it in place of the edited entry.
        /// </summary>
        private Item item;
        /// <summary>
        /// Set only when the summary screen passes an item index. It makes NextClick replace
        /// Items[editItemIndex] instead of appending.
        /// </summary>
        private bool isInEditMode;
        private int editItemIndex;
        private RecyclerView rvWeightItems;
        private Android.Widget.ImageView ivHelp, ivHelpWeight;
        private Android.Widget.Button btn_acc_camera;
        // If user clicks the 'Paid' button of a posted parcel that has not had an attachment collection booked yet. 
        // It means the trackingNumberOrIndiciaId retrieved from the retail app would need to be set/read as the item barcode in this activity. 
        private string paidTrackingNumberOrIndiciaId = "";

        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.ConsumerCollectionsBookCollectionEnterReference;

        protected override int ContentViewId => Resource.Layout.layout_cc_weight_activity;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // When the user clicks on the barcode listed on the item summary page.
            if (IntentHelper.ContainsKey(Intent, EditCollectionItemId))
            {
                isInEditMode = true;
                editItemIndex = Intent.GetIntExtra(EditCollectionItemId, 0);
                // ElementAt throws if the index passed from the summary is outside Items. A
                // missing extra defaults to index 0. A copy is edited, which Continue puts in the
                // item's place.
                item = Item.Copy(ProgressModelInstance.ConsumerCollectionsRequestModel.Items.ElementAt(editItemIndex));
                IntentHelper.ClearKey(Intent, EditCollectionItemId);
            }
            // With no edit extra, a fresh item is started.
            if (item == null)
                item = new Item();
            if (IntentHelper.ContainsKey(Intent, TrackingNumberOrIndiciaId))
            {
                var trackingNumberOrIndiciaId = Intent.GetStringExtra(TrackingNumberOrIndiciaId);
                // A null or empty extra leaves paidTrackingNumberOrIndiciaId empty, so no
                // automatic search happens.
                if (!string.IsNullOrEmpty(trackingNumberOrIndiciaId))
                    paidTrackingNumberOrIndiciaId = trackingNumberOrIndiciaId;
                IntentHelper.ClearKey(Intent, TrackingNumberOrIndiciaId);
            }

            new CustomToolbar(this, StringResource.book_a_collection);

            llRoot = FindViewById<LinearLayout>(Resource.Id.ll_root);
            llRoot.SetBackgroundColor(ColorHelper.WhiteHexFFFFFF);
            // Touching the page background closes the scan menu, dismisses the keyboard and clears
            // focus, through ClearFocus.
            llRoot.Touch += Ll_root_Touch;

            var tvNote = FindViewById<TextviewPrimary>(Resource.Id.tv_note);
            FontHelper.SetStyle(this, tvNote, StringResource.we_add_a_working_day_to_, FontSizeType.Medium, FontFaceType.Book, ColorHelper.DarkGreyHex6C6C6C);
            var tvSearchBarTitle = FindViewById<TextviewPrimary>(Resource.Id.tv_search_bar_title);
            FontHelper.SetStyle(this, tvSearchBarTitle, StringResource.enter_your_reference_number, FontSizeType.Large, FontFaceType.Book, ColorHelper.DarkGreyHex6C6C6C);
            ivHelp = FindViewById<ImageView>(Resource.Id.iv_help);
            ImageviewHelper.SetImageResource(ivHelp, Resource.Drawable.icon_help_android, null, () => ShowTooltip());
            ivHelp.ContentDescription = AccessibilityResource.help;
            etSearchBarcode = FindViewById<SearchBar>(Resource.Id.et_search_barcode);
            etSearchBarcode.Set(Resource.Drawable.icon_search_text_box, StringResource.eg_xh545554533GB);
            etSearchBarcode.FocusChange += SearchBar_FocusChange;
            etSearchBarcode.TextChanged += SearchBarTextChanged;
            etSearchBarcode.EditorAction += Searchbar_EditorAction;
            // With ImeAction.Go, the keyboard action key raises EditorAction, and
            // Searchbar_EditorAction starts the same search as the Continue button next to the
            // field.
            etSearchBarcode.ImeOptions = ImeAction.Go;
            // The search bar's icon shows or hides the scan menu instead of searching.
            etSearchBarcode.IconAction = ToogleScanMenu;
            FontHelper.SetEditTextCapitalLetter(etSearchBarcode);
            etSearchBarcode.SetAccRequired();

            frameSearchBarcodeAndScanMenu = FindViewById<FrameLayout>(Resource.Id.frame_search_barcode_and_scan_menu);
            llScanMenu = FindViewById<LinearLayout>(Resource.Id.ll_scan_menu);
            buttonScanBarcode = FindViewById<LinearLayout>(Resource.Id.button_scan_barcode);
            buttonScanBarcode.Click += StartScanMenu;
            ivBarcode = FindViewById<ImageView>(Resource.Id.iv_barcode);
            ivBarcode.SetImageResource(Resource.Drawable.icon_bluebarcode);
            ivBarcode.Focusable = true;
            tvBarcode = FindViewById<TextView>(Resource.Id.tv_barcode);
            FontHelper.SetStyle(this, tvBarcode, StringResource.barcode_scanner, FontSizeType.Small, FontFaceType.Book, ColorHelper.GetColorSelector(Resource.Color.blueTxtHexViolet));

            btn_acc_camera = FindViewById<Button>(Resource.Id.btn_open_acc_camera);
            btn_acc_camera.ContentDescription = AccessibilityResource.scan_barcode_using_camera;
            btn_acc_camera.Click += StartScanMenu;

            buttonSearchBarcode = FindViewById<ButtonPrimary>(Resource.Id.button_search_barcode);
            buttonSearchBarcode.Text = StringResource.continue_;
            // Kept disabled until SearchBarTextChanged sees text that is not only whitespace.
            buttonSearchBarcode.Enabled = false;
            buttonSearchBarcode.Click += BarcodeSearchClick;
            buttonSearchBarcode.ContentDescription = AccessibilityResource.check_eligibility;

            ivSuccess = FindViewById<ImageView>(Resource.Id.iv_success);
            llPositiveResult = FindViewById<LinearLayout>(Resource.Id.ll_positive_result);
            tvErrorMessage = FindViewById<TextviewPrimary>(Resource.Id.tv_error_message);
            tvCollectionPrice = FindViewById<TextviewPrimary>(Resource.Id.tv_collection_price);
            FontHelper.SetStyle(this, tvCollectionPrice, string.Empty, FontSizeType.Medium, FontFaceType.Bold, ColorHelper.GreenHex47831E);

            // Weight
            llWeightCategories = FindViewById<LinearLayout>(Resource.Id.ll_weight_categories);
            // The weight section stays hidden until a search finds an eligible item or edit mode
            // restores one.
            llWeightCategories.Visibility = ViewStates.Gone;
            var tvEnterWeight = FindViewById<TextviewPrimary>(Resource.Id.tv_enter_weight);
            FontHelper.SetStyle(this, tvEnterWeight, StringResource.enter_your_item_weight, FontSizeType.Large, FontFaceType.Book, ColorHelper.DarkGreyHex6C6C6C);

            ivHelpWeight = FindViewById<ImageView>(Resource.Id.iv_help_weight);
            ImageviewHelper.SetImageResource(ivHelpWeight, Resource.Drawable.icon_help_android, ColorHelper.ClearHex00FFFFFF, () => ShowWeightTooltip());
            ivHelpWeight.ContentDescription = AccessibilityResource.help;

            etWeightPicker = FindViewById<EditTextPrimary>(Resource.Id.et_weight_picker);
            // Picking a range rebuilds the format list with position -1, so no format is
            // preselected and Continue waits for a new format choice. TalkBack focus then returns
            // to the picker.
            etWeightPicker.SetPicker(StringResource.select_your_item_weight, ConsumerCollectionsHelper.GetWeightRangeList().ToArray(), (selectedValue) =>
            {
                UpdateWeightResults(selectedValue, -1);
                TalkBackHelper.SendFocus(etWeightPicker);
            }, application: Application, viewType: TorvarelViewType.ConsumerCollectionsBookCollectionItemWeight);

            rvWeightItems = FindViewById<RecyclerView>(Resource.Id.rv_weight_items);
            // The adapter calls GetSelectedWeightFormat when the user chooses a format, and that
            // is how the choice reaches the item.
            weightFormatsAdapter = new ConsumerCollectionsWeightViewAdapter(GetSelectedWeightFormat);
            var llm = new LinearLayoutManager(this);
            rvWeightItems.SetLayoutManager(llm);
            rvWeightItems.SetAdapter(weightFormatsAdapter);

            buttonContinue = FindViewById<ButtonPrimary>(Resource.Id.button_continue);
            buttonContinue.Text = StringResource.continue_;
            // Continue depends only on whether the adapter reports a selected format.
            buttonContinue.Enabled = AreFieldsValid();
            buttonContinue.Click += NextClick;

            // Edit mode is restored first. A paid tracking number then takes priority over a
            // remembered barcode. The paid number is searched at once, while a remembered barcode
            // is only put back in the text field, so the user has to search again.
            CheckEditMode();
            if (!string.IsNullOrEmpty(paidTrackingNumberOrIndiciaId))
            {
                SetPaidTrackingNumberOrIndiciaBarcode();
            }
            else if (!string.IsNullOrEmpty(ProgressModelInstance.WeightPagePreviousSuccessfulScanItemBarcodeId))
            {
                SetPreviousSuccessfulScanItemBarcode();
            }
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // The scanner returns its raw text in "BarcodeResultString". TrackingHelper turns that
            // into a reference number, which is shown in the field and searched just as if it had
            // been typed.
            if (requestCode == BarcodeCameraResultCode && resultCode == Result.Ok)
            {
                var barcode = TrackingHelper.GetReferenceNumberFromBarcode(data.GetStringExtra("BarcodeResultString"));
                etSearchBarcode.Text = barcode;
                StartBarcodeSearch(barcode);
            }
        }

        /// <summary>
        /// After the search starts, both stored values are cleared so neither is restored again by
        /// a later OnCreate. An eligible response sets the remembered barcode once more.
        /// </summary>
        private void SetPaidTrackingNumberOrIndiciaBarcode()
        {
            etSearchBarcode.Text = paidTrackingNumberOrIndiciaId;
            StartBarcodeSearch(paidTrackingNumberOrIndiciaId);
            paidTrackingNumberOrIndiciaId = "";
            ProgressModelInstance.WeightPagePreviousSuccessfulScanItemBarcodeId = null;
        }

        private void SetPreviousSuccessfulScanItemBarcode()
        {
            etSearchBarcode.Text = ProgressModelInstance.WeightPagePreviousSuccessfulScanItemBarcodeId;
        }

        /// <summary>
        /// Rebuilds the page from the copied item: the eligible result, the price, the barcode text
        /// and the weight range key worked out from WeightInGrams. The format list for that range
        /// is searched for the item's PackageFormatIdentifier. If it is not there, Find gives null
        /// and IndexOf gives -1 unless the list holds a null entry, so no format is preselected.
        /// </summary>
        private void CheckEditMode()
        {
            if (isInEditMode && item != null)
            {
                SetPositiveResult(item.CollectionTypeDescription, item.ItemPrice);
                llWeightCategories.Visibility = ViewStates.Visible;

                tvCollectionPrice.Text = ConsumerCollectionsHelper.GetDisplayPrice(item.ItemPrice);
                etSearchBarcode.Text = item.ItemBarcodeId;
                etWeightPicker.Text = ConsumerCollectionsHelper.GetWeightKey(item.WeightInGrams);

                var weightList = ConsumerCollectionsHelper.GetConsumerWeightList(etWeightPicker.Text);
                var selectedWeight = weightList.Find(x => x.PackageFormatIdentifierKey == item.PackageFormatIdentifier);
                var position = weightList.IndexOf(selectedWeight);

                UpdateWeightResults(etWeightPicker.Text, position);
            }
        }

        /// <summary>
        /// Adapter callback. It copies the chosen format's key and maximum weight description onto
        /// the item, then rechecks whether Continue can be pressed.
        /// </summary>
        private void GetSelectedWeightFormat(ConsumerCollectionWeightModel weight)
        {
            item.PackageFormatIdentifier = weight.PackageFormatIdentifierKey;
            item.MaxWeightDesc = weight.MaxWeight;
            ValidatePage();
        }

        /// <summary>
        /// selectedValue is a weight range key from the picker, and position is the format to
        /// preselect, with -1 meaning none. The view is tracked on every call, both from the picker
        /// and from edit mode. WeightInGrams is set from the range key, not from a measured weight.
        /// </summary>
        private void UpdateWeightResults(string selectedValue, int position)
        {
            TorvarelHelper.TrackView(this.Application, TorvarelViewType.ConsumerCollectionsBookCollectionWhatSizeIsYourItem);

            item.WeightInGrams = ConsumerCollectionsHelper.GetWeightValue(selectedValue);
            var weightList = ConsumerCollectionsHelper.GetConsumerWeightList(selectedValue);
            weightFormatsAdapter.UpdateModelList(weightList, position);
            ValidatePage();
        }

        private void ValidatePage()
        {
            buttonContinue.Enabled = AreFieldsValid();
        }

        /// <summary>
        /// Barcode eligibility is not checked here. It only decides whether the weight section is
        /// shown.
        /// </summary>
        private bool AreFieldsValid()
        {
            return weightFormatsAdapter.HasItemSelected();
        }

        /// <summary>
        /// Empties the picker text and gives the adapter an empty list with no position, then
        /// updates Continue for that emptied list.
        /// </summary>
        private void ResetWeightData()
        {
            etWeightPicker.Text = string.Empty;
            weightFormatsAdapter.UpdateModelList(new List<ConsumerCollectionWeightModel>(), -1);
            ValidatePage();
        }

        /// <summary>
        /// Used before each search and on background touches, so the scan menu and keyboard are out
        /// of the way when results or errors appear.
        /// </summary>
        private void ClearFocus()
        {
            HideScanMenu();
            KeyboardHelper.DismissKeyboard(this);
            llRoot.ClearFocus();
        }

        private void ShowTooltip()
        {
            TooltipDialog.Show(this, title: null, message: StringResource.you_need_a_tracking_number_or_postage_item_, viewType: null, FontSizeType.Large);
            AccView = ivHelp;
        }

        private void ShowWeightTooltip()
        {
            TooltipDialog.Show(this, title: null, message: StringResource.our_collection_service_is_only_available_for_items_up_to_20kg_, viewType: null, FontSizeType.Large);
            AccView = ivHelpWeight;
        }

        private void HideWeightCategoriesMenu()
        {
            if (llWeightCategories.Visibility == ViewStates.Visible)
            {
                llWeightCategories.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// The reference is upper-cased and trimmed before the duplicate check and the request, so
        /// " xh123gb " becomes "XH123GB". The duplicate test compares it with ItemBarcodeId of
        /// every stored item using case-sensitive Equals. The format check uses the text as
        /// entered. An invalid reference shows an error and hides the weight section without
        /// clearing its data.
        /// </summary>
        private void StartBarcodeSearch(string barcode)
        {
            ClearFocus();

            var cleanBarcode = barcode.ToUpper().Trim();

            // Check if barcode has already been included
            if (ProgressModelInstance.ConsumerCollectionsRequestModel.Items.Where(x => x.ItemBarcodeId.Equals(cleanBarcode)).Any())
            {
                DisplayErrorMessage(StringResource.this_item_has_already_been_included_);
                return;
            }

            var result = TrackingHelper.ValidateReferenceNumber(barcode);
            if (result.IsValid)
            {
                // The activity is passed as the callback receiver, so the response arrives in the
                // explicit INetworkAndHttpClient Success or FailedNetwork methods below. The HTTP
                // helper model carries a key read from the key chain by name.
                HttpClientRequestConsumerCollectionsBarcode barcodeRequest = new HttpClientRequestConsumerCollectionsBarcode(this,
                    BaseHelper.CreateHttpHelperModel(this, new KeyChainHelper().GetKeyChainValue("Consumer Collections").Key));
                barcodeRequest.StartRequest_GetBarcodes(cleanBarcode);
            }
            else
            {
                DisplayErrorMessage(StringResource.sorry_dont_recognise_that_number_please_check_);
                HideWeightCategoriesMenu();
            }
        }

        /// <summary>
        /// The scan menu and the search button swap visibility. Hiding the menu also puts back the
        /// frame's translucent background.
        /// </summary>
        private void HideScanMenu()
        {
            if (llScanMenu.Visibility == ViewStates.Visible)
            {
                frameSearchBarcodeAndScanMenu.SetBackgroundColor(ResourcesHelper.GetColor(this, Resource.Color.whiteTranslucentHexFFFFFF00));
                llScanMenu.Visibility = ViewStates.Gone;
                buttonSearchBarcode.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Opening the menu hides the search button, and HideScanMenu shows it again.
        /// </summary>
        private void ToogleScanMenu()
        {
            if (llScanMenu.Visibility == ViewStates.Visible)
            {
                HideScanMenu();
            }
            else
            {
                buttonSearchBarcode.Visibility = ViewStates.Gone;
                llScanMenu.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Clears any error text and shows the eligible result with its description and formatted
        /// price. It also builds one TalkBack description for the result block. A price of zero
        /// ends that text with "this item is free of charge". Any other price gives the formatted
        /// price followed by " collection cost". Focus then moves to the block so the description
        /// is read aloud.
        /// </summary>
        private void SetPositiveResult(string collectionTypeDesc, decimal price)
        {
            tvErrorMessage.Text = string.Empty;
            llPositiveResult.Visibility = ViewStates.Visible;
            llPositiveResult.Focusable = true;
            ivSuccess.SetBackgroundResource(Resource.Drawable.rounded_rect_circle_eligibledark);
            ivSuccess.SetImageResource(Resource.Drawable.icon_swipe_right);

            var labelCollection = FindViewById<TextviewPrimary>(Resource.Id.label_collection);
            FontHelper.SetStyle(this, labelCollection, collectionTypeDesc, FontSizeType.Medium, FontFaceType.Book, ColorHelper.GreenHex47831E);
            tvCollectionPrice.Text = ConsumerCollectionsHelper.GetDisplayPrice(price);
            var accMsg = "This item is eligible for collection, " + collectionTypeDesc + ",";
            if (price == Decimal.Zero)
                accMsg = accMsg + "this item is free of charge";
            else
                accMsg = accMsg + ConsumerCollectionsHelper.GetDisplayPrice(price) + " collection cost";
            llPositiveResult.ImportantForAccessibility = ImportantForAccessibility.Yes;
            llPositiveResult.ContentDescription = accMsg;
            TalkBackHelper.SendFocus(llPositiveResult);
        }

        /// <summary>
        /// Hides the eligible result and styles tvErrorMessage with the given text. An empty string
        /// just clears the message, as the test-kit branch of Success does, and TalkBack focus
        /// moves only when there is text to read.
        /// </summary>
        private void DisplayErrorMessage(string error)
        {
            llPositiveResult.Visibility = ViewStates.Gone;
            tvErrorMessage = FindViewById<TextviewPrimary>(Resource.Id.tv_error_message);
            FontHelper.SetStyle(this, tvErrorMessage, error, FontSizeType.Medium, FontFaceType.Bold, ColorHelper.RedHexD40918);
            if (!string.IsNullOrEmpty(error))
            {
                TalkBackHelper.SendFocus(tvErrorMessage);
            }
        }

        /// <summary>
        /// Enables the search button for any text that is not only whitespace. Whether the
        /// reference is valid is checked only when a search starts.
        /// </summary>
        private void SearchBarTextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            var searchBar = sender as SearchBar;
            if (searchBar != null)
            {
                if (string.IsNullOrWhiteSpace(searchBar.Text))
                {
                    buttonSearchBarcode.Enabled = false;
                }
                else
                {
                    buttonSearchBarcode.Enabled = true;
                }
            }
        }

        /// <summary>
        /// The OK button has no action and simply closes the dialog. The negative button opens the
        /// page describing the return types that can be collected.
        /// </summary>
        private void DisplayTestKitsCollectionDialog()
        {
            var dialog = AlertHelper.GetDialog(this, StringResource.returning_a_covid19_home_test_kit,
                StringResource.we_re_sorry_but_our_, Resource.Style.AlertDialogStyle);
            AlertHelper.SetPositiveButton(dialog, StringResource.ok, null);
            AlertHelper.SetNegativeButton(dialog, StringResource.find_out_more, OpenTestKitsCollectionLink);
            AlertHelper.Show(context: this, dialog: dialog);
        }

        //Event Handlers
        private void SearchBar_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            HideScanMenu();
        }

        private void Ll_root_Touch(object sender, View.TouchEventArgs e)
        {
            ClearFocus();
        }

        private void OpenTestKitsCollectionLink()
        {
            LinkHelper.OpenUrl(this, UrlStringResource.consumer_collection_return_types);
        }

        private void Searchbar_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            StartBarcodeSearch(etSearchBarcode.Text);
        }

        private void StartScanMenu(object sender, EventArgs e)
        {
            StartActivityForResult(new Intent(this, typeof(CameraBarcodeScannerActivity)), BarcodeCameraResultCode);
            AccView = btn_acc_camera;
        }

        /// <summary>
        /// Edit mode overwrites the entry at the original index with the edited copy, and otherwise
        /// the item is appended. The edit flag and the remembered barcode are then cleared, so
        /// coming back to this screen does not refill the field or replace the same entry again.
        /// </summary>
        private void NextClick(object sender, EventArgs e)
        {
            if (isInEditMode)
            {
                ProgressModelInstance.ConsumerCollectionsRequestModel.Items[editItemIndex] = item;
            }
            else
            {
                ProgressModelInstance.ConsumerCollectionsRequestModel.Items.Add(item);
            }

            isInEditMode = false;
            ProgressModelInstance.WeightPagePreviousSuccessfulScanItemBarcodeId = null;
            TransitionHelper.StartActivity<ConsumerCollectionsItemsSummaryActivity>(this, thisViewType, TransitionAnimationType.None);
        }

        private void BarcodeSearchClick(object sender, EventArgs e)
        {
            StartBarcodeSearch(etSearchBarcode.Text);
        }

        /// <summary>
        /// The response takes one of three branches. A test kit clears the error text, hides and
        /// empties the weight section and shows the explanatory dialog, leaving the item untouched.
        /// An eligible item copies the response fields onto the item and shows the result and
        /// weight section. Anything else shows the not-eligible error.
        /// </summary>
        void INetworkAndHttpClient<ConsumerCollectionsBarcodeResponseModel>.Success(ConsumerCollectionsBarcodeResponseModel model)
        {
            if (model.IsCovidKit)
            {
                DisplayErrorMessage(string.Empty);
                HideWeightCategoriesMenu();
                ResetWeightData();
                DisplayTestKitsCollectionDialog();
            }
            else if (model.IsEligibleForCollection)
            {
                item.ItemBarcodeId = model.ItemBarcodeId;
                item.ItemPrice = model.ItemCollectionPrice;
                item.ItemServiceName = model.ProductFamilyName;
                item.CollectionTypeDescription = model.CollectionTypeDescription;
                item.IsEligibleForSafePlace = model.IsEligibleForSafePlace;

                SetPositiveResult(model.CollectionTypeDescription, model.ItemCollectionPrice);
                llWeightCategories.Visibility = ViewStates.Visible;

                // To store previous collection item in case user comes back from the next screen
                ProgressModelInstance.WeightPagePreviousSuccessfulScanItemBarcodeId = model.ItemBarcodeId;

                // Clears any range or format left over from an earlier search, so a new weight and
                // format must be chosen for this barcode before Continue is enabled.
                ResetWeightData();
            }
            else
            {
                // The weight section is hidden and cleared, so Continue cannot be pressed with
                // data from an earlier eligible search.
                DisplayErrorMessage(StringResource.sorry_this_item_is_not_eligible_for_collection);
                HideWeightCategoriesMenu();
                ResetWeightData();
            }
        }

        /// <summary>
        /// On a network failure the weight section is hidden and emptied, and the error's own title
        /// and message are shown in an OK dialog.
        /// </summary>
        void INetworkAndHttpClient<ConsumerCollectionsBarcodeResponseModel>.FailedNetwork(NetworkError model)
        {
            HideWeightCategoriesMenu();
            ResetWeightData();

            AlertHelper.ShowOkDialog(this, model.Title, model.Message);
        }
    }
}
