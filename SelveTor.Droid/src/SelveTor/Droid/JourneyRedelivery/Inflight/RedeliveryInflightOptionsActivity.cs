using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.Login;
using Library.SelveTor.Portable.Models.RedeliveryInflight;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.Base;
using SelveTor.Droid.ConnectionManager;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.Adapter;

namespace SelveTor.Droid.JourneyRedelivery.Inflight
{
    /// <summary>
    /// Changes the delivery of an item in flight: the delivery postcode is checked first, then the
    /// options the item offers on the day chosen are listed. A neighbour, a safe place or another
    /// day is asked for here; a post office or delivery office is chosen on the office screen.
    /// Each ends on the thank-you screen.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class RedeliveryInflightOptionsActivity : BaseActivity,
        INetworkAndHttpClient<RedeliveryInflightOptionsAvailabilityModel>,
        INetworkAndHttpClient<RedeliveryInflightOptionsModel>,
        INetworkAndHttpClient<RedeliveryInflightOptionsNeighbourModel>,
        INetworkAndHttpClient<RedeliveryInflightOptionsPostModel>,
        INetworkAndHttpClient<AnonLoginResultModel>
    {
        public static string KeyReferenceNumber = "key_reference_number";

        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.RedeliveryInflight_PostcodeCheck;

        private string referenceNumber;
        private string postcode;
        private InflightMailPieces options;
        private DateTime chosenDay;
        private InflightTypes chosenOption;
        private string neighbourAddress;
        private InflightConnectionManager inflightConnectionManager;
        private RedeliveryInflightOptionAdapter adapter;

        private LinearLayout llPostcodeCheck;
        private EditTextPrimary editTextPostcode;
        private RecyclerView recyclerView;
        private LinearLayout llOptionDetails;
        private TextviewPrimary textViewDetailsTitle;
        private EditTextPrimary pickerSafePlace;
        private EditTextPrimary editTextInstructions;
        private EditTextPrimary editTextNeighbourName;
        private EditTextPrimary editTextNeighbourStreet;
        private EditTextPrimary editTextNeighbourPostcode;

        /// <summary>
        /// A null option or option type is never chosen. The suffix match ignores case.
        /// </summary>
        private bool IsChosen(RedeliveryOptionSuffixType suffix) => chosenOption?.OptionType?.EndsWith(suffix.ToString(), StringComparison.OrdinalIgnoreCase) == true;

        /// <summary>
        /// The updated notification email wins when it is not blank. Otherwise the original is
        /// used, which may be null.
        /// </summary>
        private string Email => string.IsNullOrWhiteSpace(options?.Details?.UpdatedNotificationEmail) ? options?.Details?.OriginalNotificationEmail : options.Details.UpdatedNotificationEmail;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_redelivery_inflight_options);

            referenceNumber = Intent.GetStringExtra(KeyReferenceNumber);

            new CustomToolbar(this, StringResource.change_delivery_options, referenceNumber);
            footer = new Footer(this, thisViewType);

            llPostcodeCheck = FindViewById<LinearLayout>(Resource.Id.ll_postcode_check);
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_title), StringResource.please_confirm_the_delivery_postcode, FontSizeType.Large, FontFaceType.Regular, Library.SelveTor.Shared.Helper.ColorHelper.DarkGreyHex6C6C6C);
            editTextPostcode = FindViewById<EditTextPrimary>(Resource.Id.edittext_postcode);
            editTextPostcode.Hint = StringResource.postcode + MandatoryField;
            var buttonNext = FindViewById<ButtonPrimary>(Resource.Id.button_next);
            buttonNext.Text = StringResource.confirm_postcode;
            buttonNext.Click += ButtonNextClick;

            recyclerView = FindViewById<RecyclerView>(Resource.Id.recycler_view_main);
            recyclerView.SetLayoutManager(new LinearLayoutManager(this));
            adapter = new RedeliveryInflightOptionAdapter(this, DayChosen, OptionChosen);
            recyclerView.SetAdapter(adapter);
            // The options list stays hidden until options load for a confirmed postcode.
            recyclerView.Visibility = ViewStates.Gone;

            llOptionDetails = FindViewById<LinearLayout>(Resource.Id.ll_option_details);
            textViewDetailsTitle = FindViewById<TextviewPrimary>(Resource.Id.textview_details_title);
            pickerSafePlace = FindViewById<EditTextPrimary>(Resource.Id.picker_safe_place);
            editTextInstructions = FindViewById<EditTextPrimary>(Resource.Id.edittext_instructions);
            editTextInstructions.Hint = StringResource.add_instructions;
            editTextNeighbourName = FindViewById<EditTextPrimary>(Resource.Id.edittext_neighbour_name);
            editTextNeighbourName.Hint = StringResource.flat_name_property_name_property_number + MandatoryField;
            editTextNeighbourStreet = FindViewById<EditTextPrimary>(Resource.Id.edittext_neighbour_street);
            editTextNeighbourStreet.Hint = StringResource.street + MandatoryField;
            editTextNeighbourPostcode = FindViewById<EditTextPrimary>(Resource.Id.edittext_neighbour_postcode);
            editTextNeighbourPostcode.Hint = StringResource.postcode + MandatoryField;
            var buttonConfirm = FindViewById<ButtonPrimary>(Resource.Id.button_confirm);
            buttonConfirm.Text = StringResource.confirm_change;
            buttonConfirm.Click += ButtonConfirmClick;

            inflightConnectionManager = new InflightConnectionManager(this, LoginTokenHelper.IsAnonymousUser);
            // Availability is checked first, and the postcode check waits for the user.
            _ = inflightConnectionManager.StartOptionsAvailabilityRequestAsync(referenceNumber);
        }

        private void ButtonNextClick(object sender, EventArgs e)
        {
            KeyboardHelper.DismissKeyboard(this);
            // The postcode is cleaned before checking. If nothing is left after cleaning, no
            // request is made.
            postcode = Utilities.FormatAndRemoveInvalidCharactersFromPostCode(editTextPostcode.Text);
            if (string.IsNullOrWhiteSpace(postcode))
            {
                InvalidDataAlert(null, editTextPostcode, StringResource.error_please_enter_a_postcode);
                return;
            }

            _ = inflightConnectionManager.StartOptionsGetRequestAsync(referenceNumber, postcode);
        }

        private void DayChosen(DateTime day)
        {
            // Changing the day clears the chosen option and hides its details, so an option from
            // another day cannot be confirmed.
            chosenDay = day;
            chosenOption = null;
            llOptionDetails.Visibility = ViewStates.Gone;
            adapter.Update(options, chosenDay);
        }

        /// <summary>
        /// A neighbour or a safe place is asked for below the options; an office is chosen on its
        /// own screen; any other option (the item's address on the day chosen) is asked for at once.
        /// </summary>
        private void OptionChosen(InflightTypes option)
        {
            chosenOption = option;
            // These are stored before branching because the office screen reads its fallback
            // option type and its delivery date from the progress model.
            RedeliveryInflightProgressModel.Instance.SetOptionType(option.OptionType);
            RedeliveryInflightProgressModel.Instance.SetDeliveryDate(chosenDay);

            if (IsChosen(RedeliveryOptionSuffixType.TryMyNeighbours))
            {
                TorvarelHelper.TrackView(Application, TorvarelViewType.RedeliveryInflight_TryMyNeighbour);
                ShowDetails(StringResource.preferred_neighbour, false);
            }
            else if (IsChosen(RedeliveryOptionSuffixType.ChooseASafePlace))
            {
                TorvarelHelper.TrackView(Application, TorvarelViewType.RedeliveryInflight_ChooseASafeplace);
                var places = options.SafePlaceDetails.Select(x => x.LocationText).ToArray();
                pickerSafePlace.SetPicker(StringResource.please_select_a_safeplace, places);
                // Clearing the text makes a safe place be picked again each time. Confirm only
                // accepts text that exactly matches a LocationText.
                pickerSafePlace.Text = string.Empty;
                ShowDetails(StringResource.choose_a_preferred_safe_place_, true);
                new RedeliveryInflightSafeplaceModalFragment().Show(SupportFragmentManager, nameof(RedeliveryInflightSafeplaceModalFragment));
            }
            else if (IsChosen(RedeliveryOptionSuffixType.CollectFromPostOffice) || IsChosen(RedeliveryOptionSuffixType.CollectFromDeliveryOffice))
            {
                llOptionDetails.Visibility = ViewStates.Gone;
                var intent = new Intent(this, typeof(RedeliveryInflightOfficeActivity));
                intent.PutExtra(RedeliveryInflightOfficeActivity.KeyReferenceNumber, referenceNumber);
                intent.PutExtra(RedeliveryInflightOfficeActivity.KeyPostcode, postcode);
                intent.PutExtra(RedeliveryInflightOfficeActivity.KeyOptionType, option.OptionType);
                intent.PutExtra(RedeliveryInflightOfficeActivity.KeyEmail, Email);
                TransitionHelper.StartActivity(this, intent, thisViewType, TransitionAnimationType.SlideLeftRight);
            }
            else
            {
                llOptionDetails.Visibility = ViewStates.Gone;
                // Any other option is submitted at once to the item's original address, with no
                // safe place.
                Submit(options.Details.OriginalAddress, null);
            }
        }

        /// <summary>
        /// The safe-place fields and the neighbour fields are never shown together.
        /// </summary>
        private void ShowDetails(string title, bool isSafePlace)
        {
            textViewDetailsTitle.Text = title;
            var safePlace = isSafePlace ? ViewStates.Visible : ViewStates.Gone;
            var neighbour = isSafePlace ? ViewStates.Gone : ViewStates.Visible;
            pickerSafePlace.Visibility = safePlace;
            editTextInstructions.Visibility = safePlace;
            editTextNeighbourName.Visibility = neighbour;
            editTextNeighbourStreet.Visibility = neighbour;
            editTextNeighbourPostcode.Visibility = neighbour;
            llOptionDetails.Visibility = ViewStates.Visible;
        }

        private void ButtonConfirmClick(object sender, EventArgs e)
        {
            KeyboardHelper.DismissKeyboard(this);
            if (IsChosen(RedeliveryOptionSuffixType.ChooseASafePlace))
            {
                // The picker text must match a safe place exactly. The empty text set when the
                // option was chosen matches none.
                var place = options.SafePlaceDetails.FirstOrDefault(x => x.LocationText == pickerSafePlace.Text);
                if (place == null)
                {
                    InvalidDataAlert(null, pickerSafePlace, StringResource.please_select_a_safeplace);
                    return;
                }
                Submit(options.Details.OriginalAddress, new RIOptionsPostSafeplaceDetails
                {
                    LocationCode = place.LocationCode,
                    LocationText = place.LocationText,
                    AdditionalDetails = editTextInstructions.Text ?? string.Empty
                });
            }
            else if (IsChosen(RedeliveryOptionSuffixType.TryMyNeighbours))
            {
                // All three neighbour fields are required, and every blank one is flagged
                // together.
                var missing = new[] { editTextNeighbourName, editTextNeighbourStreet, editTextNeighbourPostcode }.Where(x => string.IsNullOrWhiteSpace(x.Text)).ToArray();
                if (missing.Length > 0)
                {
                    InvalidDataAlert(null, missing, StringResource.please_enter_the_required_information);
                    return;
                }
                // The typed postcode is cleaned the same way as the delivery postcode and checked
                // against it. The submit happens in the neighbour Success callback.
                _ = inflightConnectionManager.StartNeighbourOptionRequestAsync(postcode, Utilities.FormatAndRemoveInvalidCharactersFromPostCode(editTextNeighbourPostcode.Text));
            }
        }

        private void Submit(InflightAddress address, RIOptionsPostSafeplaceDetails safePlace)
        {
            // This is only reached after an option is chosen, so chosenOption is set here.
            var optionDetails = new RIOptionsPostOptionDetails(DateTime.Now, chosenDay, chosenOption.OptionType, Email);
            var postAddress = new RIOptionsPostAddress(address.BuildingName, address.BuildingNumber, address.AddressLine1, address.AddressLine2, address.AddressLine3,
                address.AddressLine4, address.AddressLine5, address.StateOrProvince, address.PostTown, address.County, address.Postcode, address.Country);
            _ = inflightConnectionManager.StartOptionsSubmitRequestAsync(referenceNumber, postcode, optionDetails, postAddress, safePlace);
        }

        void INetworkAndHttpClient<RedeliveryInflightOptionsAvailabilityModel>.StartedNetwork() => RunOnMainThread(ShowLoadingDialog);

        void INetworkAndHttpClient<RedeliveryInflightOptionsAvailabilityModel>.FinishedNetwork() => RunOnMainThread(HideLoadingDialog);

        void INetworkAndHttpClient<RedeliveryInflightOptionsAvailabilityModel>.Success(RedeliveryInflightOptionsAvailabilityModel model)
        {
            // Only the availability flag is checked. When a change is available, the postcode
            // check simply stays on screen.
            if (!model.MailPieces.Details.IsDeliveryChangeAvailable)
            {
                RunOnMainThread(() => TooltipDialog.ShowOkDialog(this, StringResource.oops, StringResource.error_no_options_currently_available_for_parcel, Finish));
            }
        }

        void INetworkAndHttpClient<RedeliveryInflightOptionsAvailabilityModel>.FailedNetwork(NetworkError model)
        {
            // If availability cannot be fetched, the screen closes.
            RunOnMainThread(() => TooltipDialog.ShowOkDialog(this, StringResource.oops, model.Message, Finish));
        }

        void INetworkAndHttpClient<RedeliveryInflightOptionsModel>.StartedNetwork() => RunOnMainThread(ShowLoadingDialog);

        void INetworkAndHttpClient<RedeliveryInflightOptionsModel>.FinishedNetwork() => RunOnMainThread(HideLoadingDialog);

        void INetworkAndHttpClient<RedeliveryInflightOptionsModel>.Success(RedeliveryInflightOptionsModel model)
        {
            RunOnMainThread(() =>
            {
                options = model.MailPieces;
                // The last option request is null when none was made. It also decides which view
                // is tracked.
                RedeliveryInflightProgressModel.Instance.SetLastOption(options.LastOptionRequest?.OptionDetails);
                TorvarelHelper.TrackView(Application, options.LastOptionRequest == null ? TorvarelViewType.RedeliveryInflight_DisplayOptions : TorvarelViewType.RedeliveryInflight_DisplayOptions_AlreadySubmitted);

                llPostcodeCheck.Visibility = ViewStates.Gone;
                recyclerView.Visibility = ViewStates.Visible;
                // The earliest date that has options is shown first, so options on a Tuesday and a
                // Monday open on Monday. When there are no dates, today is used.
                DayChosen(options.DatewiseOptions.Select(x => x.OptDt.Date).DefaultIfEmpty(DateTime.Today).Min());
            });
        }

        void INetworkAndHttpClient<RedeliveryInflightOptionsModel>.FailedNetwork(NetworkError model)
        {
            RunOnMainThread(() =>
            {
                // The failure is shown on the postcode field, and the postcode check stays
                // visible.
                InvalidDataAlert(null, editTextPostcode, model.Message);
            });
        }

        void INetworkAndHttpClient<RedeliveryInflightOptionsNeighbourModel>.StartedNetwork() => RunOnMainThread(ShowLoadingDialog);

        void INetworkAndHttpClient<RedeliveryInflightOptionsNeighbourModel>.FinishedNetwork() => RunOnMainThread(HideLoadingDialog);

        /// <summary>
        /// A neighbour near enough gets the item at the address typed; one that is not is asked for
        /// again.
        /// </summary>
        void INetworkAndHttpClient<RedeliveryInflightOptionsNeighbourModel>.Success(RedeliveryInflightOptionsNeighbourModel model)
        {
            RunOnMainThread(() =>
            {
                if (!model.Matches)
                {
                    // A neighbour outside the delivery postcode leaves the form open so the
                    // address can be entered again.
                    InvalidDataAlert(null, editTextNeighbourPostcode, StringResource.sorry_this_address_isnt_in_your_postcode_);
                    return;
                }

                var original = options.Details.OriginalAddress;
                // The name and street are taken as typed. Town and country come from the original
                // address, and the postcode comes from the response rather than the field.
                var neighbour = new InflightAddress
                {
                    BuildingName = editTextNeighbourName.Text,
                    AddressLine1 = editTextNeighbourStreet.Text,
                    PostTown = original.PostTown,
                    Postcode = model.NeighbouringPostcode,
                    Country = original.Country
                };
                // The formatted address is kept for the thank-you screen.
                neighbourAddress = neighbour.GetAddressFormatted();
                Submit(neighbour, null);
            });
        }

        void INetworkAndHttpClient<RedeliveryInflightOptionsNeighbourModel>.FailedNetwork(NetworkError model)
        {
            RunOnMainThread(() => TooltipDialog.Show(this, StringResource.oops, model.Message));
        }

        void INetworkAndHttpClient<RedeliveryInflightOptionsPostModel>.StartedNetwork() => RunOnMainThread(ShowLoadingDialog);

        void INetworkAndHttpClient<RedeliveryInflightOptionsPostModel>.FinishedNetwork() => RunOnMainThread(HideLoadingDialog);

        void INetworkAndHttpClient<RedeliveryInflightOptionsPostModel>.Success(RedeliveryInflightOptionsPostModel model)
        {
            RunOnMainThread(() =>
            {
                var intent = new Intent(this, typeof(RedeliveryInflightThankYouActivity));
                intent.PutExtra(RedeliveryInflightThankYouActivity.KeyOptionType, chosenOption.OptionType);
                intent.PutExtra(RedeliveryInflightThankYouActivity.KeyEmail, Email);
                intent.PutExtra(RedeliveryInflightThankYouActivity.KeyReferenceNumber, referenceNumber);
                intent.PutExtra(RedeliveryInflightThankYouActivity.KeyChosenDate, JsonHelper.Serialize(chosenDay));
                // The neighbour address and the safe-place details are passed only for their own
                // option.
                if (IsChosen(RedeliveryOptionSuffixType.TryMyNeighbours))
                {
                    intent.PutExtra(RedeliveryInflightThankYouActivity.KeyAddress, neighbourAddress);
                }
                if (IsChosen(RedeliveryOptionSuffixType.ChooseASafePlace))
                {
                    intent.PutExtra(RedeliveryInflightThankYouActivity.KeySafePlaceLocation, pickerSafePlace.Text);
                    intent.PutExtra(RedeliveryInflightThankYouActivity.KeySafePlaceInstructions, editTextInstructions.Text);
                }
                TransitionHelper.StartActivity(this, intent, thisViewType, TransitionAnimationType.SlideLeftRight);
            });
        }

        void INetworkAndHttpClient<RedeliveryInflightOptionsPostModel>.FailedNetwork(NetworkError model)
        {
            RunOnMainThread(() => TooltipDialog.Show(this, StringResource.oops, model.Message));
        }

        void INetworkAndHttpClient<AnonLoginResultModel>.StartedNetwork()
        {
        }

        void INetworkAndHttpClient<AnonLoginResultModel>.FinishedNetwork()
        {
        }

        /// <summary>
        /// Token refresh results go back to the connection manager.
        /// </summary>
        void INetworkAndHttpClient<AnonLoginResultModel>.Success(AnonLoginResultModel model) => inflightConnectionManager?.RefreshToken_Success(model);

        void INetworkAndHttpClient<AnonLoginResultModel>.FailedNetwork(NetworkError model) => inflightConnectionManager?.RefreshToken_Failed();
    }
}
