using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.HelperGeneral;

namespace SelveTor.Droid.Base
{
    /// <summary>
    /// Base of the three redelivery-form steps (details from the card, when to deliver, check
    /// details). The booking and the values typed for a neighbour or for contact are static, so
    /// each step reads what the one before it filled in. The step's page is fetched on the first
    /// resume only, unless the step sets firstLoad again.
    /// </summary>
    public abstract class RedeliveryBaseActivity : BaseActivity, INetworkAndHttpClient<RedeliveryModel>
    {
        protected static RedeliveryModel redeliveryModel = new RedeliveryModel();

        public static string neighbourCompanyName = string.Empty;
        public static string neighbourFlatNumber = string.Empty;
        public static string neighbourBuildingName = string.Empty;
        public static string neighbourBuildingNumber = string.Empty;
        public static string neighbourStreet = string.Empty;
        public static string neighbourStreetTwo = string.Empty;
        public static string neighbourTownCity = string.Empty;
        public static string neighbourPostcode = string.Empty;
        public static string userEmailAddress = string.Empty;
        public static string userPhoneNumber = string.Empty;

        protected HttpClientRequestRedelivery httpClientRequestRedelivery;
        protected ScrollView scroll_view_main;
        protected ImageView image_view_redelivery_section;
        protected bool firstLoad = true;

        /// <summary>
        /// Sets the step's layout and its views.
        /// </summary>
        protected abstract void SetContentView();

        /// <summary>
        /// Sends the step's request.
        /// </summary>
        protected abstract void LoadDataPageFirstLoad();

        /// <summary>
        /// Shows which step of the form this is.
        /// </summary>
        protected abstract void SetTopImage();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            httpClientRequestRedelivery = new HttpClientRequestRedelivery(this, BaseHelper.CreateHttpHelperModel(this));

            SetContentView();

            scroll_view_main = FindViewById<ScrollView>(Resource.Id.scroll_view_main);
            image_view_redelivery_section = FindViewById<ImageView>(Resource.Id.image_view_redelivery_section);

            SetTopImage();
        }

        protected override void OnResume()
        {
            base.OnResume();

            if (firstLoad)
            {
                firstLoad = false;
                LoadDataPageFirstLoad();
            }
        }

        protected void ShowSomethingWentWrongDialog()
        {
            RunOnUiThread(() => TooltipDialog.Show(this, StringResource.oops, StringResource.sorry_unfortunately_something_went_wrong_please_try_again));
        }

        /// <summary>
        /// Each step hears of its own results through its step interface; the request reports
        /// nothing else here.
        /// </summary>
        public virtual void Success(RedeliveryModel model)
        {
        }

        /// <summary>
        /// The form's pages go through the scraper's client, whose cookies keep the site's session
        /// from one step to the next.
        /// </summary>
        HttpClient INetworkAndHttpClient<RedeliveryModel>.GetHttpClient()
        {
            return HttpClientHelper.ScrapperInstance;
        }

        /// <summary>
        /// The redelivery site refused the step; its message is shown, and OK goes back to the step
        /// before to correct what it was sent.
        /// </summary>
        public void DisplayReturnedErrorMessage(string errMessage)
        {
            RunOnUiThread(() => TooltipDialog.ShowOkDialog(this, StringResource.oops, errMessage, Finish));
        }
    }
}
