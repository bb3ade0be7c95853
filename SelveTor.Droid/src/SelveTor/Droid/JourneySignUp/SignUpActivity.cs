/*
 * Provides the shared base for the sign-up step screens, leaving each step to supply its layout,
 * title, section number, body and field validation. Construction fetches the sign-up model from
 * the Autofac container, and OnCreate then builds the screen in the fixed order header, body,
 * footer. Field edits go through EditFieldPropertyChanged, which restyles the field and enables
 * the next button based on the step's AreFieldsValid. Titles and countries requested by
 * LoadDataPageFirstLoad come back through IRegistration.PageFirstLoadResult, are stored on the
 * model and announced through ReceivedLookupData. A successful registration opens the confirmation
 * screen and clears the model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Http;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Autofac;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Interfaces.Redelivery;
using Library.SelveTor.Portable.Models;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.Interface;
using SelveTor.Droid.JourneyLogin;
using ColorHelper = Library.SelveTor.Shared.Helper.ColorHelper;

namespace SelveTor.Droid.JourneySignUp
{
    public abstract class SignUpActivity : BaseActivity, INetworkAndHttpClient<RegistrationModel>, IRegistration
    {
        public const string EmailAlreadyRegisteredErrorKeyName = "EmailAlreadyRegisteredError";

        public ISignUpModel SignUpModel;
        /// <summary>
        /// Static, so it is shared by every sign-up screen, and each call to LoadDataPageFirstLoad
        /// replaces it.
        /// </summary>
        public static HttpClientRequestRegistration HttpRegistration;
        /// <summary>
        /// Set to true once lookup data has arrived; nothing in this class sets it back to false.
        /// </summary>
        public bool dataFirstLoad;

        public ScrollviewPrimary scrollView;
        public ButtonPrimary nextBtn;
        private LinearLayout ll_root;
        protected abstract string PageTittle { get; }
        protected abstract int SectionNumber { get; }
        protected abstract int ContentViewId { get; }

        public event EventHandler ReceivedLookupData;

        protected SignUpActivity()
        {
            // Runs in the constructor, before OnCreate, so SignUpModel is already set when a
            // subclass's AddBody runs.
            ResolveSignUpModel();
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            AddHeader();
            AddBody();
            AddFooter();
        }

        protected virtual void AddHeader()
        {
            // Has to come first, because every FindViewById below, including ll_root, searches
            // this layout; an override that skips it leaves ll_root null for InputFinished.
            SetContentView(ContentViewId);

            var customToolbar = new CustomToolbar(this, StringResource.sign_up);
            ll_root = FindViewById<LinearLayout>(Resource.Id.ll_root);
            ll_root.SetBackgroundColor(ColorHelper.WhiteHexFFFFFF);

            var restrictedSeason = FindViewById<PageProgressBar>(Resource.Id.pbSeason);
            // Both progress widgets get the same SectionNumber and the length of the sign-up name
            // list, so the bar and its labels mark the same step.
            restrictedSeason.SetSections(ProgressBarNames.SignUp.Length, SectionNumber);

            var progressBarSeason = FindViewById<PageProgressName>(Resource.Id.pageProgressBarSeason);
            progressBarSeason.SetSections(ProgressBarNames.SignUp, SectionNumber);

            scrollView = FindViewById<ScrollviewPrimary>(Resource.Id.svLogin);

            var signUp = FindViewById<TextviewPrimary>(Resource.Id.tv_close);
            FontHelper.SetStyle(this, signUp, PageTittle, FontSizeType.Size_20, FontFaceType.Alternative1SemiBold,
                ColorHelper.DarkGreyHex6C6C6C);
        }

        protected abstract void AddBody();

        protected virtual void AddFooter()
        {
            var tvAlreadyHaveAnAccount = FindViewById<TextviewPrimary>(Resource.Id.tv_already_have_an_account);
            tvAlreadyHaveAnAccount.SetTextLink(StringResource.already_have_an_account_Log_in, ColorHelper.RedHexD40918, ColorHelper.LightRedHexE14D55, LogInClick);
        }

        protected abstract void SetDebugData();

        protected void EditFieldPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only EditField senders are handled; any other sender is ignored and leaves the
            // button state unchanged.
            if (sender is EditField editField)
            {
                if (!editField.IsValid)
                {
                    editField.Input.SetErrorMode();

                }
                else
                {
                    editField.Input.SetDefaultMode();
                }

                // Checks every field of the step, not just the sender, so nextBtn must be assigned
                // (normally in AddBody) before any field raises a change.
                nextBtn.Enabled = AreFieldsValid();
            }
        }

        protected abstract bool AreFieldsValid();

        protected void InputFinished(object sender, EventArgs e)
        {
            KeyboardHelper.DismissKeyboard(this);
            // Clearing focus on the root after hiding the keyboard stops the finished field from
            // keeping focus.
            ll_root.ClearFocus();
        }

        protected void ResetRegistrationContent()
        {
            SignUpModel.ResetValues();
        }

        protected void LoadDataPageFirstLoad()
        {
            // The activity is passed as both the network callback and the IRegistration target, so
            // results return to Success, FailedNetwork or PageFirstLoadResult here.
            HttpRegistration = new HttpClientRequestRegistration(this, BaseHelper.CreateHttpHelperModel(this), this);
            HttpRegistration.StartRequestFirstLoad(FileHelper.GetStream("json/json_scraper.json"));
        }

        protected void LogInClick()
        {
            // The model is cleared before leaving, so entered sign-up data does not carry over to
            // the login screen.
            ResetRegistrationContent();
            TransitionHelper.StartActivity<LoginActivity>(this, animType: TransitionAnimationType.SlideLeftRight);
            // Finishes the back step after the login screen starts, taking this sign-up screen off
            // the visible flow.
            OnBackPressed();
        }

        #region SignUp Interface Registration Event Handling

        #region Public event handling

        #region Lookup Data

        void IRegistration.PageFirstLoadResult(string[] titles, string[] countries)
        {
            // Flag and model fields are set before the event fires, so subscribers can read the
            // new titles and countries.
            dataFirstLoad = true;
            SignUpModel.LookUpData.Titles = titles;
            SignUpModel.LookUpData.Countries = countries;

            // Does nothing when no subscriber is attached.
            ReceivedLookupData?.Invoke(this, new EventArgs());
        }

        #endregion

        #endregion

        #endregion

        private void ResolveSignUpModel()
        {
            SignUpModel = App.Container.Resolve<ISignUpModel>();
        }

        #region INetworkAndHttpClientImplementation
        void INetworkAndHttpClient<RegistrationModel>.Success(RegistrationModel resultModel)
        {
            var intent = new Intent(this, typeof(RegisterConfirmationActivity));
            //Adding income object to intent
            intent.PutExtra("email", resultModel.Email);
            // The confirmation screen receives the email and password as intent extras under these
            // keys.
            intent.PutExtra("password", resultModel.Password);
            
            TorvarelHelper.TrackView(Application, TorvarelViewType.Signup_6_Confirmation, (Dictionary<string, object>)resultModel.UserMarketingPreferences);
            TransitionHelper.StartActivity(this, intent, animType: TransitionAnimationType.SlideLeftRight);
            // Reset only after the confirmation screen has been started, because the extras were
            // already copied from resultModel.
            SignUpModel.ResetValues();
        }

        HttpClient INetworkAndHttpClient<RegistrationModel>.GetHttpClient()
        {
            // Registration requests use the shared scraper client instead of a new HttpClient.
            return HttpClientHelper.ScrapperInstance;
        }

        void INetworkAndHttpClient<RegistrationModel>.FailedNetwork(NetworkError model)
        {
            // Shows the dialog on the UI thread, falling back to the default title and message
            // when the error model or either field is null.
            RunOnUiThread(() => TooltipDialog.Show(this, model?.Title ?? StringResource.oops, model?.Message ?? StringResource.something_went_wrong_please_));
        }
        #endregion
    }
}
