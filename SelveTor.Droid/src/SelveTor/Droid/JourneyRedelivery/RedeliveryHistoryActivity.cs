using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Shared.SqlLite;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.Base;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.Adapter;

namespace SelveTor.Droid.JourneyRedelivery
{
    /// <summary>
    /// The redeliveries booked on this device, newest first, each of which can be deleted; below
    /// them a button books another.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class RedeliveryHistoryActivity : BaseActivity
    {
        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.Redelivery_History;

        private readonly SqlRedeliveryHistory sqlRedeliveryHistory = new SqlRedeliveryHistory();
        private RedeliveryHistoryAdapter adapter;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_redelivery_history);

            new CustomToolbar(this, StringResource.redelivery_history);
            footer = new Footer(this, thisViewType);

            var recyclerView = FindViewById<RecyclerView>(Resource.Id.recycler_view_main);
            recyclerView.SetLayoutManager(new LinearLayoutManager(this));
            // The list is read from local storage here. DeleteItem reads it again after each
            // delete.
            adapter = new RedeliveryHistoryAdapter(this, sqlRedeliveryHistory.GetItemsOrdered(this), DeleteItem);
            recyclerView.SetAdapter(adapter);
        }

        /// <summary>
        /// The event is tracked before leaving, so it is recorded even if the next screen fails to
        /// open.
        /// </summary>
        public void BookAnotherRedeliveryClick(object sender, System.EventArgs args)
        {
            TorvarelHelper.TrackEvent(Application, TorvarelViewType.Redelivery_History.ArrangeAnotherRedeliveryEvent);
            TransitionHelper.StartActivity<RedeliveryActivity>(this, thisViewType, TransitionAnimationType.SlideLeftRight);
        }

        /// <summary>
        /// The item is deleted by its database id, not its list position. The whole list is then
        /// reloaded, so the screen matches what is stored.
        /// </summary>
        private void DeleteItem(int position, int id)
        {
            sqlRedeliveryHistory.DeleteSqlLiteItem(id);
            adapter.UpdateList(sqlRedeliveryHistory.GetItemsOrdered(this));
        }
    }
}
