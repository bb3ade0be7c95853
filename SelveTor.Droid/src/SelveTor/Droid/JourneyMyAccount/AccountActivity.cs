using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using SelveTor.Droid.Base;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.Adapter;

namespace SelveTor.Droid.JourneyMyAccount
{
    /// <summary>
    /// My account: the account, its addresses and delivery preferences, other services and logging
    /// out.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class AccountActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_account);

            new CustomToolbar(this, StringResource.account_manage_account);
            footer = new Footer(this, thisViewType);

            // The list order is the order on screen, with logging out last.
            var rows = new List<MyAccountSlideOutMenu>
            {
                Row(StringResource.account_manage_account, () => TransitionHelper.StartActivity<ManageAccountActivity>(this, thisViewType, TransitionAnimationType.SlideLeftRight)),
                Row(StringResource.address_and_delivery_preferences, () => TransitionHelper.StartActivity<MyAccountAddressActivity>(this, thisViewType, TransitionAnimationType.SlideLeftRight)),
                Row(StringResource.services, () => TransitionHelper.StartActivity<OtherServicesActivity>(this, thisViewType, TransitionAnimationType.SlideLeftRight)),
                Row(StringResource.logout, ConfirmLogOut)
            };

            var recyclerView = FindViewById<RecyclerView>(Resource.Id.recycler_view);
            recyclerView.SetLayoutManager(new LinearLayoutManager(this));
            recyclerView.SetAdapter(new MyAccountSlideOutMenuAdapter(this, rows));
        }

        /// <summary>
        /// Every row gets the same chevron; only the title and the action differ.
        /// </summary>
        private static MyAccountSlideOutMenu Row(string title, Action action)
        {
            return new MyAccountSlideOutMenu
            {
                Title = title,
                Action = action,
                RightIconResourceId = Resource.Drawable.chevron_right
            };
        }

        /// <summary>
        /// Logging out only runs from the dialog's positive button.
        /// </summary>
        private void ConfirmLogOut()
        {
            // The dialog has no title, only the question.
            var dialogBuilder = AlertHelper.GetDialog(this, null, StringResource.are_you_sure_you_want_to_logout);
            AlertHelper.SetPositiveButton(dialogBuilder, StringResource.logout, LogUserOut);
            // Cancel has no action of its own.
            AlertHelper.SetNegativeButton(dialogBuilder, StringResource.cancel, null);
            AlertHelper.Show(this, dialogBuilder);
        }
    }
}
