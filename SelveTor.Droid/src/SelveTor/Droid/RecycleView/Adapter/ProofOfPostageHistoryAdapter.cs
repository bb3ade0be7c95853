/*
 * Binds proof-of-postage history entries to rows. Binding only assigns the entry to the holder,
 * and each holder also gets the click and delete callbacks to invoke itself. UpdateList swaps in a
 * new list, while DeleteItem removes from the current list in place. Both redraw every row.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Models.WebService;
using SelveTor.Droid.RecycleView.ViewHolder;

namespace SelveTor.Droid.RecycleView.Adapter
{
    public class ProofOfPostageHistoryAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// The empty initial list is always replaced by the constructor's argument.
        /// </summary>
        private List<ProofsOfPostageHistoryEntryModel> history = new List<ProofsOfPostageHistoryEntryModel>();
        private Action<ProofsOfPostageHistoryEntryModel> onClickAction;
        private Action<ProofsOfPostageHistoryEntryModel, int> onDeleteAction;

        public ProofOfPostageHistoryAdapter(List<ProofsOfPostageHistoryEntryModel> history, Action<ProofsOfPostageHistoryEntryModel> onClickAction, Action<ProofsOfPostageHistoryEntryModel, int> onDeleteAction)
        {
            // The caller's list is used directly, so DeleteItem also removes the entry from the
            // caller's copy.
            this.history = history;
            this.onClickAction = onClickAction;
            this.onDeleteAction = onDeleteAction;
        }

        #region Implementation

        public override int ItemCount
        {
            get
            {
                return history.Count;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Create a new View
            var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.my_proofs_of_postage_history_item_layout, parent, false);

            //Create the view holder
            return new ProofOfPostageHistoryEntryViewHolder(view, onClickAction, onDeleteAction);
        }

        /// <summary>
        /// Sets the content of our Viewholders - Called by the OS when it knows what os location these relate to
        /// </summary>
        /// <param name="viewHolder">Row Data</param>
        /// <param name="position">This rows position in the list</param>
        public override void OnBindViewHolder(RecyclerView.ViewHolder viewHolder, int position)
        {
           ((ProofOfPostageHistoryEntryViewHolder)viewHolder).ProofsOfPostageHistoryEntry = history[position];
        }

        public void UpdateList(List<ProofsOfPostageHistoryEntryModel> history)
        {
            this.history = history;
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Every entry after the position moves down by one index. Redrawing every row updates
        /// every holder to match. An out-of-range position throws.
        /// </summary>
        public void DeleteItem(int position)
        {
            history.RemoveAt(position);
            NotifyDataSetChanged();
        }

        #endregion

    }
}
