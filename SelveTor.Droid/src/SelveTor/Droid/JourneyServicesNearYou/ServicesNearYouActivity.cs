using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.ServicesNearYou;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Portable.Utils.DropOff;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Torvarel;
using Newtonsoft.Json;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.Interface;
using SelveTor.Droid.LocationServices;
using SelveTor.Droid.RecycleView.Adapter;

namespace SelveTor.Droid.JourneyServicesNearYou
{
    /// <summary>
    /// Finds post offices, postboxes, parcel lockers and delivery offices near a typed postcode,
    /// or near the phone's position (whose postcode is looked up first), and lists them nearest
    /// first; the filters narrow the list down without asking again. A pin of the current map
    /// competition in the searched postcode's district comes first. Opened from the drop-off
    /// screen for an item's service, it lists only the places where that service is dropped off.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class ServicesNearYouActivity : BaseActivity, INetworkAndHttpClient<ServicesNearYouModel>, INetworkAndHttpClient<AddressyModel>, ILocationManager
    {
        /// <summary>
        /// Tells this screen's location permission result apart from other results in
        /// OnRequestPermissionsResult.
        /// </summary>
        private const int LocationPermissionRequestCode = 126;

        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.ServicesNearYou;

        private ServicesNearYouFilterModel filterModel = new ServicesNearYouFilterModel();
        private ServicesNearYouModel locations;
        private ServicesNearYouAdapter adapter;
        private RecyclerView recyclerView;
        private EditTextPrimary editTextSearch;
        private TextviewPrimary textViewResults;
        private LocationManagerHelper locationManagerHelper;
        /// <summary>
        /// Set only when the search starts from the phone's position; a typed search clears it.
        /// </summary>
        private Location position;
        /// <summary>
        /// The postcode last sent to the service; its district picks which competition pins are
        /// shown.
        /// </summary>
        private string searchedPostcode;
        private List<OfficeLocation> competitionPins = new List<OfficeLocation>();
        /// <summary>
        /// Null keeps every type of place; it is set only when the screen is opened for an item's
        /// shipping service.
        /// </summary>
        private string[] dropOffTypes;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_services_near_you);

            new CustomToolbar(this, StringResource.services_near_you);
            footer = new Footer(this, thisViewType);

            editTextSearch = FindViewById<EditTextPrimary>(Resource.Id.edittext_search);
            editTextSearch.Hint = StringResource.enter_your_postcode_below_;
            editTextSearch.EditorAction += (sender, e) => Search();

            var buttonSearch = FindViewById<ButtonPrimary>(Resource.Id.button_search);
            buttonSearch.Text = StringResource.find_services_near_you;
            buttonSearch.Click += (sender, e) => Search();

            var buttonUseMyLocation = FindViewById<ButtonSecondary>(Resource.Id.button_use_my_location);
            buttonUseMyLocation.Text = StringResource.use_my_location;
            buttonUseMyLocation.Click += ButtonUseMyLocationClick;

            var buttonFilter = FindViewById<ButtonSecondary>(Resource.Id.button_filter);
            buttonFilter.Text = StringResource.filters;
            buttonFilter.Click += ButtonFilterClick;

            textViewResults = FindViewById<TextviewPrimary>(Resource.Id.textview_results);

            recyclerView = FindViewById<RecyclerView>(Resource.Id.recycler_view_main);
            recyclerView.SetLayoutManager(new LinearLayoutManager(this));
            adapter = new ServicesNearYouAdapter(this);
            recyclerView.SetAdapter(adapter);

            var shippingServiceIdentifier = Intent.GetStringExtra(DropOffActivity.ShippingServiceIdentifier);
            if (!string.IsNullOrEmpty(shippingServiceIdentifier))
            {
                // The subtypes of every drop-off location of the service. When the service is not
                // found this stays null and nothing is removed.
                dropOffTypes = DropOffLocationMapper.GetShippingServiceInfo(shippingServiceIdentifier)?.Locations.SelectMany(x => x.SubTypes).ToArray();
            }

            locationManagerHelper = new LocationManagerHelper(this, this);
            // Not awaited: until the file arrives, and for good if it fails, the pin list is
            // empty.
            LoadCompetitionPins();
        }

        protected override void OnDestroy()
        {
            locationManagerHelper?.StopLocation();
            base.OnDestroy();
        }

        /// <summary>
        /// Called by the filters when Apply is pressed.
        /// </summary>
        public void UpdateFilter(ServicesNearYouFilterModel filterModel)
        {
            this.filterModel = filterModel;
            ShowLocations();
        }

        private void ButtonFilterClick(object sender, System.EventArgs e)
        {
            TorvarelHelper.TrackView(Application, TorvarelViewType.ServicesNearYou_ResultsFilters);

            var filterFragment = new ServicesNearYouFilterFragment();
            // The fragment gets a new model built from the current one; the shown filter changes
            // only through UpdateFilter.
            filterFragment.GetFilters(new ServicesNearYouFilterModel(filterModel));
            filterFragment.Show(SupportFragmentManager, nameof(ServicesNearYouFilterFragment));
        }

        private void Search()
        {
            KeyboardHelper.DismissKeyboard(this);

            // An input left blank after invalid characters are removed gets the error and no
            // request.
            var postcode = Utilities.FormatAndRemoveInvalidCharactersFromPostCode(editTextSearch.Text);
            if (string.IsNullOrWhiteSpace(postcode))
            {
                InvalidDataAlert(null, editTextSearch, StringResource.error_please_enter_a_postcode);
                return;
            }

            TorvarelHelper.TrackEvent(Application, TorvarelViewType.ServicesNearYou.SearchEvent);
            position = null;
            // A typed postcode is sent with zero latitude and longitude.
            SearchNear(postcode, 0, 0);
        }

        private void SearchNear(string postcode, double latitude, double longitude)
        {
            searchedPostcode = postcode;
            new HttpClientRequestServicesNearYou(this, CreateHttpHelperModel()).StartServicesNearYou(postcode, latitude, longitude);
        }

        private void ButtonUseMyLocationClick(object sender, System.EventArgs e)
        {
            TorvarelHelper.TrackEvent(Application, TorvarelViewType.ServicesNearYou.UseMyLocationEvent);
            locationManagerHelper.StartLocation(LocationPermissionRequestCode);
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            if (requestCode == LocationPermissionRequestCode)
            {
                // An empty result, as from an interrupted request, counts as a refusal.
                if (grantResults.Length > 0 && grantResults.All(x => x == Permission.Granted))
                {
                    locationManagerHelper.StartLocationProviders();
                }
                else
                {
                    locationManagerHelper.FailedTogetLocationWarning();
                }
            }
        }

        public void LocationStarted()
        {
            ShowLoadingDialog();
        }

        /// <summary>
        /// The first position heard is looked up for its postcode, which the search then sends
        /// with the position; none heard in time gives the location error.
        /// </summary>
        public void LocationUpdated(Location location)
        {
            // Stopped at the first update, so only one reverse lookup is made per tap.
            locationManagerHelper.StopLocation();
            HideLoadingDialog();
            if (location == null)
            {
                TooltipDialog.Show(this, StringResource.oops, StringResource.error_we_cant_find_your_location);
                return;
            }

            position = location;
            // The reverse lookup uses the same key chain entry as the search request.
            new HttpClientRequestAddressy(this, CreateHttpHelperModel(), new KeyChainHelper().GetKeyChainValue("Services Near Me").Key).StartReverseGeocode(location.Latitude, location.Longitude);
        }

        public void LocationDenied(Intent resolveIntent, string title, string message)
        {
            TooltipDialog.Show(this, title, message);
        }

        /// <summary>
        /// The current map competition's pins, from its file; without one, no pin is shown.
        /// </summary>
        private async void LoadCompetitionPins()
        {
            try
            {
                var json = await HttpClientHelper.Instance.GetStringAsync(ServicesNearYouCompetitionManager.CurrentCompetitionJsonUrl);
                // Only entries of type "MP" are kept; a null document gives an empty list.
                competitionPins = JsonConvert.DeserializeObject<List<OfficeLocation>>(json)?.Where(x => x?.Type == "MP").ToList() ?? new List<OfficeLocation>();
            }
            catch (Exception)
            {
                competitionPins = new List<OfficeLocation>();
            }
        }

        private void ShowLocations()
        {
            // Nothing is shown before the first search returns. After that, filter changes re-read
            // the stored results without a new request.
            if (locations == null)
            {
                return;
            }

            var shown = filterModel.HasFilter() ? ServicesNearYouHelper.ApplyFilter(locations, filterModel) : locations;

            // The count is taken before the pins are added, so pins never count as results.
            textViewResults.Text = shown.OfficeLocations.Count > 0
                ? ServicesNearYouHelper.GetNumberOfShowingLocationsFormatted(shown.OfficeLocations.Count)
                : StringResource.error_no_results_after_filtering;

            // The competition's pins in the searched district are shown with the unfiltered list of
            // every kind of place.
            if (!filterModel.HasFilter() && dropOffTypes == null)
            {
                // The pins are added to a clone of the results rather than to locations itself,
                // which every filter change reads again.
                shown = shown.Clone();
                shown.OfficeLocations.InsertRange(0, competitionPins.Where(x => District(x.OfficeDetails?.Postcode) == District(searchedPostcode)));
            }
            adapter.UpdateTable(shown, false, recyclerView);
        }

        /// <summary>
        /// The outward code of a postcode, "EX1" for "EX1 1EZ".
        /// </summary>
        private static string District(string postcode)
        {
            // A postcode without a space is taken whole as its district.
            var formatted = Utilities.FormatAndRemoveInvalidCharactersFromPostCode(postcode) ?? string.Empty;
            var space = formatted.IndexOf(' ');
            return space < 0 ? formatted : formatted.Substring(0, space);
        }

        private HttpHelperModel CreateHttpHelperModel() => BaseHelper.CreateHttpHelperModel(this, new KeyChainHelper().GetKeyChainValue("Services Near Me").Key);

        void INetworkAndHttpClient<ServicesNearYouModel>.StartedNetwork() => RunOnMainThread(ShowLoadingDialog);

        void INetworkAndHttpClient<ServicesNearYouModel>.FinishedNetwork() => RunOnMainThread(HideLoadingDialog);

        void INetworkAndHttpClient<ServicesNearYouModel>.Success(ServicesNearYouModel model)
        {
            // Runs before locations is set, so filters and counts only ever see the service's own
            // drop-off types.
            model.OfficeLocations.RemoveAll(x => dropOffTypes != null && !dropOffTypes.Contains(x.Type));
            locations = model;
            RunOnMainThread(() =>
            {
                TorvarelHelper.TrackView(Application, TorvarelViewType.ServicesNearYou_ResultsList);
                ShowLocations();
            });
        }

        void INetworkAndHttpClient<AddressyModel>.StartedNetwork() => RunOnMainThread(ShowLoadingDialog);

        void INetworkAndHttpClient<AddressyModel>.FinishedNetwork() => RunOnMainThread(HideLoadingDialog);

        void INetworkAndHttpClient<AddressyModel>.Success(AddressyModel model)
        {
            // The first match's postcode is written into the search box, so the box shows what was
            // searched.
            var postcode = model.Items[0].Postcode;
            RunOnMainThread(() =>
            {
                editTextSearch.Text = postcode;
                // The coordinates sent are those of the position stored when the update arrived.
                SearchNear(postcode, position.Latitude, position.Longitude);
            });
        }

        /// <summary>
        /// One implementation serves the failures of both the search and the reverse lookup.
        /// </summary>
        public void FailedNetwork(NetworkError model)
        {
            RunOnMainThread(() => TooltipDialog.Show(this, StringResource.oops, model.Message));
        }
    }
}
