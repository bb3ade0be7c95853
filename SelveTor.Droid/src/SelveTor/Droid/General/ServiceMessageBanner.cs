using Android.Views;
using Android.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.AlertMessages;
using Library.SelveTor.Portable.Models.Login;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.SqlLite;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperGeneral;

namespace SelveTor.Droid.General
{
    /// <summary>
    /// The service message banner under a page's toolbar: the page's messages are fetched quietly
    /// and the first one not shown before appears, once; Close slides it away.
    /// </summary>
    public class ServiceMessageBanner : INetworkAndHttpClient<AlertMessagesModel>
    {
        private readonly BaseActivity activity;
        /// <summary>
        /// This store of shown message ids is what limits each message to a single appearance.
        /// </summary>
        private readonly SqlInformationMessagesAlreadyDisplayed displayedMessages = new SqlInformationMessagesAlreadyDisplayed();

        public ServiceMessageBanner(BaseActivity activity)
        {
            this.activity = activity;
        }

        public void Show(InformationMessagePageIds page)
        {
            var clientId = new KeyChainHelper().GetKeyChainValue("Gateway ClientId").Key;
            // The page id is sent as its int value; the answer arrives later through Success or
            // FailedNetwork, not as a return value.
            new HttpClientRequestServiceMessage(this, BaseHelper.CreateHttpHelperModel(activity, clientId)).StartAlertMessages((int)page);
        }

        public void Success(AlertMessagesModel model)
        {
            // The first message the store still allows is picked; ones shown before are skipped,
            // so a later message can appear on a later visit.
            var message = model?.AlertMessages?.FirstOrDefault(x => displayedMessages.MessageToBeShown(x.ServiceMessageId));
            if (message == null)
            {
                return;
            }

            // Marked as shown before it is drawn, so even when this page has no banner view the
            // message does not come back.
            displayedMessages.InsertUpdateEntry(message.ServiceMessageId, dontShowAgain: true);
            // The views are touched only inside RunOnUiThread, so Success can be called from any
            // thread.
            activity.RunOnUiThread(() => ShowMessage(message));
        }

        private void ShowMessage(AlertMessage message)
        {
            // A page without the banner layout shows nothing.
            var banner = activity.FindViewById<LinearLayout>(Resource.Id.ll_service_message);
            if (banner == null)
            {
                return;
            }

            banner.FindViewById<TextviewPrimary>(Resource.Id.tv_service_message_title).Text = message.Title;
            banner.FindViewById<TextviewPrimary>(Resource.Id.tv_service_message_body).Text = message.Body;
            // The more-information link is made visible only for a non-blank url; otherwise that
            // view keeps the visibility the layout gave it.
            if (!string.IsNullOrWhiteSpace(message.MoreInformationUrl))
            {
                var more = banner.FindViewById<TextviewPrimary>(Resource.Id.tv_service_message_more);
                more.Visibility = ViewStates.Visible;
                more.SetTextLink(StringResource.more_information, () => LinkHelper.OpenUrl(activity, message.MoreInformationUrl));
            }

            var close = banner.FindViewById<ButtonNoBackground>(Resource.Id.btn_service_message_close);
            close.Text = StringResource.close;
            close.Click += (s, e) =>
            {
                // banner.Height is read at tap time, after layout, so the slide covers the
                // banner's full height.
                var slideUp = new NotificationSlideUpAnimation(banner, activity.FindViewById<FrameLayout>(Resource.Id.fl_toolbar), banner.Height);
                slideUp.SetAnimationListener(new CollapseNotificationListener(banner));
                banner.StartAnimation(slideUp);
            };
            banner.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Without its messages the page shows no banner.
        /// </summary>
        public void FailedNetwork(NetworkError model)
        {
        }

        /// <summary>
        /// Requests reuse the activity's client and its network check.
        /// </summary>
        public HttpClient GetHttpClient() => activity.GetHttpClient();

        public Task<bool> DoesDeviceHaveActiveNetwork() => activity.DoesDeviceHaveActiveNetwork();

        /// <summary>
        /// The fetch runs quietly and needs no sign-in, so the progress, login and token callbacks
        /// below do nothing.
        /// </summary>
        public void StartedNetwork()
        {
        }

        public void FinishedNetwork()
        {
        }

        public void LoggedIn(LoginResultModel model)
        {
        }

        public void TokenRefreshed(RefreshTokenResultModel model)
        {
        }

        public void UnauthorisedRequest(string responseString = null)
        {
        }

        public void TokenExpired()
        {
        }
    }
}
