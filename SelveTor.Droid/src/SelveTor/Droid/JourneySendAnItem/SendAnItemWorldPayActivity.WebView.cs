using Android.Webkit;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using SelveTor.Droid.Base;

namespace SelveTor.Droid.JourneySendAnItem
{
    /// <summary>
    /// The hosted payment page of the send-an-item journey: the page whose address the caller
    /// passes is loaded, and its client reports the outcome to CreatePaymentResult.
    /// </summary>
    public partial class SendAnItemWorldPayActivity
    {
        public static string WorldPayUri = "worldPayUri";

        private void SetUpWebViewAsync()
        {
            var paymentWebView = FindViewById<WebView>(Resource.Id.worldpay_webview);
            paymentWebView.Settings.JavaScriptEnabled = true;
            paymentWebView.WebViewClient = new WorldPayWebViewClient(this, loadingDialog, CreatePaymentResult,
                TorvarelViewType.SendAnItem_PaymentSuccess,
                NetworkError.BuildErrorForSpecificView(TorvarelViewType.SendAnItem_PaymentFailure, TorvarelViewType.SendAnItem_PaymentFailure.PageApplicationName, 1, StringResource.payment_refused, TorvarelErrorTypeCategory.SystemError),
                NetworkError.BuildErrorForSpecificView(TorvarelViewType.SendAnItem_PaymentCancelled, TorvarelViewType.SendAnItem_PaymentCancelled.PageApplicationName, 2, StringResource.payment_cancelled, TorvarelErrorTypeCategory.SystemError));

            paymentWebView.LoadUrl(Intent.GetStringExtra(WorldPayUri) ?? string.Empty);
        }
    }
}
