using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.SharedResources;
using SelveTor.Droid.Base;
using SelveTor.Droid.Dialogs;

namespace SelveTor.Droid.JourneyMyAccount
{
    /// <summary>
    /// Runs a delivery preference request of the account service behind the loading dialog.
    /// </summary>
    public static class DeliveryPreferencesRequest
    {
        /// <summary>
        /// The request's answer, or null once the user is told why it failed; a sign-in that
        /// can't be renewed signs the user out.
        /// </summary>
        public static async Task<T> CallAsync<T>(this BaseActivity activity, Task<ApiResponse<T>> request) where T : class
        {
            activity.ShowLoadingDialog();
            try
            {
                var response = await request;
                if (response.IsSuccess)
                {
                    return response.ResponseBody;
                }
                TooltipDialog.Show(activity, StringResource.oops, string.IsNullOrWhiteSpace(response.ErrorMessage) ? StringResource.something_went_wrong_please_ : response.ErrorMessage);
                return null;
            }
            catch (UnauthorisedException)
            {
                activity.TokenExpired();
                return null;
            }
            finally
            {
                activity.HideLoadingDialog();
            }
        }
    }
}
