using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.ServicesNearYou;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.Adapter;

namespace SelveTor.Droid.JourneyServicesNearYou
{
    /// <summary>
    /// Finds post offices, postboxes, parcel lockers and delivery offices near a postcode and
    /// lists them nearest first; the filters narrow the list down without asking again.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class ServicesNearYouActivity : BaseActivity, INetworkAndHttpClient<ServicesNearYouModel>
    {
        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.ServicesNearYou;

        private ServicesNearYouFilterModel filterModel = new ServicesNearYouFilterModel();
        private ServicesNearYouModel locations;
        private ServicesNearYouAdapter adapter;
        private RecyclerView recyclerView;
        private EditTextPrimary editTextSearch;
        private TextviewPrimary textViewResults;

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

            var buttonFilter = FindViewById<ButtonSecondary>(Resource.Id.button_filter);
            buttonFilter.Text = StringResource.filters;
            buttonFilter.Click += ButtonFilterClick;

            textViewResults = FindViewById<TextviewPrimary>(Resource.Id.textview_results);

            recyclerView = FindViewById<RecyclerView>(Resource.Id.recycler_view_main);
            recyclerView.SetLayoutManager(new LinearLayoutManager(this));
            adapter = new ServicesNearYouAdapter(this);
            recyclerView.SetAdapter(adapter);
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
            filterFragment.GetFilters(new ServicesNearYouFilterModel(filterModel));
            filterFragment.Show(SupportFragmentManager, nameof(ServicesNearYouFilterFragment));
        }

        private void Search()
        {
            KeyboardHelper.DismissKeyboard(this);

            var postcode = Utilities.FormatAndRemoveInvalidCharactersFromPostCode(editTextSearch.Text);
            if (string.IsNullOrWhiteSpace(postcode))
            {
                InvalidDataAlert(null, editTextSearch, StringResource.error_please_enter_a_postcode);
                return;
            }

            var clientId = new KeyChainHelper().GetKeyChainValue("Services Near Me").Key;
            new HttpClientRequestServicesNearYou(this, BaseHelper.CreateHttpHelperModel(this, clientId)).StartServicesNearYou(postcode, 0, 0);
        }

        private void ShowLocations()
        {
            if (locations == null)
            {
                return;
            }

            var shown = filterModel.HasFilter() ? ServicesNearYouHelper.ApplyFilter(locations, filterModel) : locations;

            textViewResults.Text = shown.OfficeLocations.Count > 0
                ? ServicesNearYouHelper.GetNumberOfShowingLocationsFormatted(shown.OfficeLocations.Count)
                : StringResource.error_no_results_after_filtering;
            adapter.UpdateTable(shown, false, recyclerView);
        }

        void INetworkAndHttpClient<ServicesNearYouModel>.StartedNetwork() => RunOnMainThread(ShowLoadingDialog);

        void INetworkAndHttpClient<ServicesNearYouModel>.FinishedNetwork() => RunOnMainThread(HideLoadingDialog);

        void INetworkAndHttpClient<ServicesNearYouModel>.Success(ServicesNearYouModel model)
        {
            locations = model;
            RunOnMainThread(() =>
            {
                TorvarelHelper.TrackView(Application, TorvarelViewType.ServicesNearYou_ResultsList);
                ShowLocations();
            });
        }

        void INetworkAndHttpClient<ServicesNearYouModel>.FailedNetwork(NetworkError model)
        {
            RunOnMainThread(() => TooltipDialog.Show(this, StringResource.oops, model.Message));
        }
    }
}
