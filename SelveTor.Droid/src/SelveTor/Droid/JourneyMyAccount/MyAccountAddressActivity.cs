using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.Lifecycle;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.MyAccount;
using Library.SelveTor.Portable.Models.MyAccount.DeliveryPreferenceModels;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Torvarel.ViewTypes.MyAccount.DeliveryPreferences;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.RmAppGateway;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.Activities;
using SelveTor.Droid.Base;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.JourneyMyAccount.ViewModels;
using SelveTor.Droid.RecycleView.Adapter;
using SelveTor.Droid.Registration.ViewModels;

namespace SelveTor.Droid.JourneyMyAccount
{
    /// <summary>
    /// The signed-in user's addresses. Tapping one looks up its replacement with the address
    /// finder and saves it in its place. Below them, when the app config shows delivery
    /// preferences, the account's safe place, preferred neighbour and accessibility needs; a safe
    /// place is offered only where the primary address's delivery point allows one.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class MyAccountAddressActivity : BaseActivity
    {
        /// <summary>
        /// OnActivityResult acts only on this code, so a result from anything else started by this
        /// screen is ignored.
        /// </summary>
        private const int FindPostcodeAddressRequestCode = 333;

        private AddressSearchAccountViewModel viewModel;
        private MyAccountAddressAdapter adapter;
        private RecyclerView recyclerView;

        private static readonly TorvarelViewTypeDeliveryPreferencesAddressUpdateDialog AddressUpdateDialog = new TorvarelViewTypeDeliveryPreferencesAddressUpdateDialog();
        private readonly MyAccountService myAccountService = new MyAccountService(HttpClientHelper.Instance, BaseHelper.CreateHttpHelperModel(null, null, null, false));
        private MyAccountDeliveryPreferencesAdapter deliveryPreferencesAdapter;
        private RecyclerView deliveryPreferencesView;
        private List<UserAddressModel> addresses = new List<UserAddressModel>();
        private List<DeliveryPreferenceModel> deliveryPreferences = new List<DeliveryPreferenceModel>();

        /// <summary>
        /// While delivery preferences are hidden, this screen names no view to track.
        /// </summary>
        public override TorvarelViewType ViewToTrackOnRender => deliveryPreferencesAdapter != null ? TorvarelViewType.DeliveryPreferencesAndAddress : null;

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

            deliveryPreferencesView = FindViewById<RecyclerView>(Resource.Id.recycler_view_delivery_preferences);
            // The setting is read once, on create. A null deliveryPreferencesAdapter then marks
            // the preferences as hidden for LoadDeliveryPreferencesAsync and ViewToTrackOnRender.
            if (RmAppGatewayGeneralSettingsManager.Instance.ShowDeliveryPreferencesMenuOption)
            {
                deliveryPreferencesAdapter = new MyAccountDeliveryPreferencesAdapter(OpenDeliveryPreference, this);
                deliveryPreferencesView.SetLayoutManager(new LinearLayoutManager(this));
                deliveryPreferencesView.SetAdapter(deliveryPreferencesAdapter);
            }
            else
            {
                deliveryPreferencesView.Visibility = ViewStates.Gone;
            }
        }

        protected override async void OnResume()
        {
            base.OnResume();
            // This runs on every resume, so coming back from the address finder or a preference
            // screen reloads both lists. The addresses load first because OpenDeliveryPreference
            // picks the primary address from them.
            await LoadAddressesAsync();
            await LoadDeliveryPreferencesAsync();
        }

        private async Task LoadAddressesAsync()
        {
            ShowLoadingDialog();
            var response = await viewModel.GetUserAddressAsync();
            HideLoadingDialog();

            if (response.IsSuccess)
            {
                // The list is kept for OpenDeliveryPreference. After a failed load the previous
                // list stays.
                addresses = response.ResponseBody;
                adapter.UpdateTable(response.ResponseBody, recyclerView);
            }
            else
            {
                TooltipDialog.Show(this, StringResource.oops, response.ErrorMessage ?? StringResource.something_went_wrong_please_);
            }
        }

        /// <summary>
        /// The account's preferences; one that has set none is shown the preferences to set.
        /// </summary>
        private async Task LoadDeliveryPreferencesAsync()
        {
            if (deliveryPreferencesAdapter == null)
            {
                return;
            }

            ShowLoadingDialog();
            try
            {
                var response = await myAccountService.GetDeliveryPreferencesAsync();
                // The "not set" error code is taken as success with no body. The list is then
                // empty, so every row asks to be set.
                if (response.IsSuccess || response.ErrorCode == DeliveryPreferenceHelper.PreferenceNotSetErrorCode)
                {
                    deliveryPreferences = response.ResponseBody?.DeliveryPreferenceModel ?? new List<DeliveryPreferenceModel>();
                    deliveryPreferencesAdapter.UpdateTable(DeliveryPreferenceRows(), deliveryPreferencesView);
                }
                else
                {
                    TooltipDialog.Show(this, StringResource.oops, response.ErrorMessage ?? StringResource.something_went_wrong_please_);
                }
            }
            catch (UnauthorisedException)
            {
                TokenExpired();
            }
            finally
            {
                HideLoadingDialog();
            }
        }

        /// <summary>
        /// A row for each preference the account may set (accessibility needs only when the app
        /// config shows them): the one set, else the helper's row asking to set it. The
        /// accessibility needs set share one row.
        /// </summary>
        private List<DeliveryPreferenceModel> DeliveryPreferenceRows()
        {
            // The helper's template, not the account, decides which rows appear and in what order.
            // A preference of a type missing from it is not shown.
            var notSet = RmAppGatewayGeneralSettingsManager.Instance.ShowDeliveryPreferencesAccessibility
                ? DeliveryPreferenceHelper.PreferenceNotSet
                : DeliveryPreferenceHelper.PreferenceNotSetToggleOff;
            var accessibility = deliveryPreferences.Where(DeliveryPreferenceHelper.IsAccessibilityPreference).ToList();

            return notSet.DeliveryPreferenceModel.Select(row =>
            {
                if (DeliveryPreferenceHelper.IsAccessibilityPreference(row))
                {
                    // Max would throw on an empty list, so the template row is used when no need
                    // is set. Example: needs "A" (consented d1) and "B" (consented d2, d2 later
                    // than d1) give one row reading "A, B" dated d2.
                    return accessibility.Count == 0 ? row : new DeliveryPreferenceModel
                    {
                        Type = row.Type,
                        Value = string.Join(", ", accessibility.Select(x => x.Value)),
                        ConsentDate = accessibility.Max(x => x.ConsentDate)
                    };
                }
                // A neighbour row takes the account's neighbour preference and any other row its
                // safe place, the first match winning. With no match the template row is shown.
                return deliveryPreferences.FirstOrDefault(x => !DeliveryPreferenceHelper.IsAccessibilityPreference(x) && (DeliveryPreferenceHelper.IsNeighbourPreference(row)
                    ? DeliveryPreferenceHelper.IsNeighbourPreference(x)
                    : DeliveryPreferenceHelper.IsSafeplacePreference(x))) ?? row;
            }).ToList();
        }

        /// <summary>
        /// Accessibility needs open their switches. A safe place opens when the primary address's
        /// delivery point allows one; else the user is told why, or asked to update the address.
        /// </summary>
        private void OpenDeliveryPreference(DeliveryPreferenceModel row)
        {
            if (DeliveryPreferenceHelper.IsAccessibilityPreference(row))
            {
                var accessibilityIntent = new Intent(this, typeof(DeliveryPreferencesAccessibilityActivity));
                // Only the accessibility preferences go to the switches screen, as JSON under
                // KeyPreferences.
                accessibilityIntent.PutExtra(DeliveryPreferencesAccessibilityActivity.KeyPreferences, JsonHelper.Serialize(deliveryPreferences.Where(DeliveryPreferenceHelper.IsAccessibilityPreference).ToList()));
                TransitionHelper.StartActivity(this, accessibilityIntent, thisViewType, TransitionAnimationType.SlideLeftRight);
                return;
            }

            // The primary address is used, else the first one. With no addresses this is null, so
            // the status is worked out from a null Dps and a false flag.
            var address = addresses.FirstOrDefault(x => x.IsPrimary) ?? addresses.FirstOrDefault();
            switch (DeliveryPreferenceHelper.GetSafeplaceStatus(address?.Dps, address?.DpsFlag ?? false))
            {
                case SafePlaceStatus.DpsNotSet:
                    TorvarelHelper.TrackView(Application, AddressUpdateDialog);
                    var dialog = new TooltipDialog(this, StringResource.safeplace, StringResource.please_update_your_address_to_set_a_safeplace, canClose: true, useClickableUrl: false);
                    dialog.AddPositiveButton(this, StringResource.edit, () =>
                    {
                        TorvarelHelper.TrackEvent(Application, AddressUpdateDialog.UpdateEvent);
                        // With no address there is nothing to edit, so the tap is only tracked.
                        if (address != null)
                        {
                            EditAddress(address);
                        }
                    });
                    dialog.AddNegativeButton(this, StringResource.cancel, () => TorvarelHelper.TrackEvent(Application, AddressUpdateDialog.CancelEvent));
                    dialog.Show();
                    break;
                case SafePlaceStatus.SafeplaceNotAvailableReasonMultiOccupancy:
                    TooltipDialog.Show(this, StringResource.safeplace, StringResource.a_safeplace_is_not_available_where_households_share_an_address, new TorvarelViewTypeDeliveryPreferencesNotAvailable2DialogMultiOccupancy(), FontSizeType.Medium);
                    break;
                case SafePlaceStatus.SafeplaceNotAvailableReasonOther:
                    TooltipDialog.Show(this, StringResource.safeplace, StringResource.a_safeplace_is_not_available_for_your_address, new TorvarelViewTypeDeliveryPreferencesNotAvailable1Dialog(), FontSizeType.Medium);
                    break;
                default:
                    var safeplaceIntent = new Intent(this, typeof(DeliveryPreferencesSafeplaceActivity));
                    // A preference already set is passed in for editing. An unset template row
                    // opens the safe place screen empty.
                    if (DeliveryPreferenceHelper.IsPreferenceSet(row))
                    {
                        safeplaceIntent.PutExtra(DeliveryPreferencesSafeplaceActivity.KeySafeplace, JsonHelper.Serialize(row));
                    }
                    TransitionHelper.StartActivity(this, safeplaceIntent, thisViewType, TransitionAnimationType.SlideLeftRight);
                    break;
            }
        }

        private void EditAddress(UserAddressModel address)
        {
            // The whole address, ID and type included, goes to the view model as the current
            // address. OnActivityResult keeps its display name and country.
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
            // This key has to match the one FindPostcodeAddressActivity reads.
            intent.PutExtra("key_is_populate_address_tool", true);
            TransitionHelper.StartActivityForResult(this, intent, FindPostcodeAddressRequestCode, thisViewType, TransitionAnimationType.SlideLeftRight);
        }

        protected override async void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // If the finder is left without choosing, the address is left as it was.
            if (requestCode != FindPostcodeAddressRequestCode || resultCode != Result.Ok)
            {
                return;
            }

            var found = FindPostcodeAddressActivity.GetRetrieveModelFromResult(data);
            var content = viewModel.Content;
            // The display name and country come from the address being replaced, the rest from the
            // one found. Province goes into County and SubBuilding into FlatName.
            content.SetDisplayName(content.CurrentAddress.DisplayName);
            content.SetFlatName(found.SubBuilding);
            content.SetNewPropertyName(found.BuildingName);
            content.SetPropertyNumber(found.BuildingNumber);
            content.SetStreet(found.Street);
            content.SetCity(found.City);
            content.SetCounty(found.Province);
            content.SetCountry(content.CurrentAddress.Country);
            content.SetPostCode(found.PostalCode);
            content.SetNewAddressDpsFields(found.Dps, found.DpsFlag, found.Latitude, found.Longitude);

            ShowLoadingDialog();
            var response = await viewModel.UpdateUserAddressAsync(false);
            HideLoadingDialog();

            if (!response.IsSuccess)
            {
                TooltipDialog.Show(this, StringResource.oops, response.ErrorMessage ?? StringResource.something_went_wrong_please_);
                return;
            }

            // The list that OnResume asks for may be answered before the change is saved.
            await LoadAddressesAsync();
        }
    }
}
