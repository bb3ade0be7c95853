/*
 * Payment step of the send-an-item flow. On creation it sets up the web-view layout, toolbar and
 * footer, shows a loading dialog and starts web-view setup. A payment outcome is passed on to the
 * result activity as intent extras.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using SelveTor.Droid.Base;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperUI;
using Library.SelveTor.Portable;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using System.Security.Cryptography;

namespace SelveTor.Droid.JourneySendAnItem
{
    [Activity(WindowSoftInputMode = SoftInput.AdjustResize | SoftInput.StateHidden)]
    public partial class SendAnItemWorldPayActivity : SendAnItemBaseActivity
    {
        public override Library.SelveTor.Portable.Torvarel.TorvarelViewType ViewToTrackOnRender => Library.SelveTor.Portable.Torvarel.TorvarelViewType.SendAnItem_Payment;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.send_an_item_web_view_template);

            var toolbarTitle = StringResource.send_an_item;

            new CustomToolbar(this, toolbarTitle);

            footer = new Footer(this, thisViewType);

            loadingDialog = new Dialogs.LoadingDialog(this);
            // Shown before setup starts, and nothing in this method hides it again.
            loadingDialog.Show();

            // Not awaited, because OnCreate is synchronous: setup goes on after OnCreate returns.
            SetUpWebViewAsync();
        }

        /// <summary>
        /// The success flag and status text go under the result activity's own key constants, so
        /// that screen can read them back.
        /// </summary>
        private void CreatePaymentResult(bool isSuccess, string status, bool CanDisplayEmailNotify =  false)
        {
            var intent = new Intent(this, typeof(SendAnItemPaymentResultActivity));
            intent.PutExtra(SendAnItemPaymentResultActivity.KeySuccess, isSuccess);
            intent.PutExtra(SendAnItemPaymentResultActivity.KeyStatus, status);

            // Started with FooterViewType.None, so the transition carries no footer type.
            TransitionHelper.StartActivity(this, intent, FooterViewType.None);
        }
    }
}
