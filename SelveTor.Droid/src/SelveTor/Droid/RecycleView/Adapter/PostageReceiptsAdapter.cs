/*
 * Shows saved proof-of-posting receipts as rows, each with a name, a creation date and a spoken
 * description. Tapping a row logs an analytics event and opens PostageReceiptsResultActivity with
 * that receipt's Id under the "model_id_key" extra. The list starts empty and is replaced through
 * UpdateList or RemoveItemInList. GetItemIdToDelete returns the Id at a given position.
 */
using Android.App;
using Android.Content;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Models.SqlLite;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.Accessibility;
using SelveTor.Droid.Enums;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.JourneyMyHistory;
using SelveTor.Droid.RecycleView.Adapter.Base;
using SelveTor.Droid.RecycleView.ViewHolder;

namespace SelveTor.Droid.RecycleView.Adapter
{
    public class PostageReceiptsAdapter : RecyclerViewAdapterBase
    {
        /// <summary>
        /// Starts empty, so the list shows no rows until data is supplied.
        /// </summary>
        List<MyProofsOfPostingModel> list = new List<MyProofsOfPostingModel>();

        public PostageReceiptsAdapter(Activity activity)
        {
            this.activity = activity;
        }


        #region Overrides

        public override int ItemCount
        {
            get
            {
                return list?.Count ?? 0;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            //Create a new View
            var viewItem = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.postage_receipts_row_layout, parent, false);

            //Create the view holder
            var viewholder = new PostageReceiptsViewHolder(viewItem);
            
            // The accessibility flags are set only on holders created while the list already has
            // items. Holders created against an empty list keep the layout's own settings.
            if (list?.Count > 0)
            {
                viewholder.LinearLayoutPaperReceiptsResultsRoot.ImportantForAccessibility = ImportantForAccessibility.Yes;
                viewholder.LinearLayoutRoot.ImportantForAccessibility = ImportantForAccessibility.Yes;
            }

            // Reads the position at tap time, so the intent carries the Id of the receipt the
            // holder currently shows.
            viewholder.LinearLayoutRoot.Click += (a, b) =>
            {
                TorvarelHelper.TrackEvent(activity.Application, TorvarelViewType.PurchaseHistory.ReceiptDetailsEvent);

                Intent intent = new Intent(activity, typeof(PostageReceiptsResultActivity));
                intent.PutExtra("model_id_key", list[viewholder.BindingAdapterPosition].Id);

                // The activity is cast to BaseActivity for its view type, so the adapter must be
                // built with a BaseActivity.
                TransitionHelper.StartActivity(activity, intent, ((SelveTor.Droid.Base.BaseActivity)activity).thisViewType, TransitionAnimationType.None);
            };
            return viewholder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var vh = holder as PostageReceiptsViewHolder;
            if(vh != null)
            {
                var model = list[position];
                vh.TextviewName.Text = model.Name;
                // The stored timestamp is turned into display text by the history helper, and the
                // date is drawn in grey.
                vh.TextviewDateAdded.Text = MyHistoryHelper.GetDatePostageCreatedOn(model.TimeStamp);
                vh.TextviewDateAdded.SetTextColor(ColorHelper.RMGreyHex404044);
                
                //Talkback support.
                vh.LinearLayoutRoot.ContentDescription = TalkBackHelper.SuffixTalkbackPause(AccessibilityResource.receipt_name)
                    + TalkBackHelper.SuffixTalkbackPause(vh.TextviewName.Text) + vh.TextviewDateAdded.Text
                    + TalkBackHelper.SuffixTalkbackPause(AccessibilityResource.button)
                    + (position + 1).ToString() + TalkBackHelper.SuffixTalkbackPause(AccessibilityResource.of) + list.Count.ToString();
            }
        }
        #endregion

        /// <summary>
        /// The caller passes a list that already lacks the item. Only the removed row is notified,
        /// so the other rows' spoken "x of n" text refreshes only when they are bound again.
        /// </summary>
        public void RemoveItemInList(int position, List<MyProofsOfPostingModel> list)
        {
            this.list = list;
            NotifyItemRemoved(position);
        }

        public void UpdateList(List<MyProofsOfPostingModel> list)
        {
            this.list = list;
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Throws if the position is outside the current list.
        /// </summary>
        public int GetItemIdToDelete(int position)
        {
            return list[position].Id;
        }
    }
}
