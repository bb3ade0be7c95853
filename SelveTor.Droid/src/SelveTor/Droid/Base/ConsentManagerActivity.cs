using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.ConsentManager;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.HelperGeneral;

namespace SelveTor.Droid.Base
{
    /// <summary>
    /// A screen from which the user can change the analytics consent given earlier and sign out.
    /// </summary>
    public abstract class ConsentManagerActivity : BaseActivity
    {
        private const string ConsentDialogTag = "consent_dialog";

        /// <summary>
        /// Fetches the consent pages and shows them over the screen.
        /// </summary>
        protected async void ChangeConsentPrefences()
        {
            ShowLoadingDialog();

            var clientId = new KeyChainHelper().GetKeyChainValue("Gateway ClientId").Key;
            var response = await new ConsentManagerService(HttpClientHelper.Instance, BaseHelper.CreateHttpHelperModel(this, clientId)).GetConsentManager();

            HideLoadingDialog();

            if (response == null || !response.IsSuccess || response.ResponseBody == null)
            {
                TooltipDialog.Show(this, StringResource.oops, StringResource.sorry_unfortunately_something_went_wrong_please_try_again);
                return;
            }

            new ConsentDialogContainerFragment(response.ResponseBody, Application).Show(SupportFragmentManager, ConsentDialogTag);
        }
    }
}
