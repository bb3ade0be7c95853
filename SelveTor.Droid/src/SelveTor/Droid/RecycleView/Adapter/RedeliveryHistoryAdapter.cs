using Android.App;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Models.SqlLite;
using SelveTor.Droid.RecycleView.Adapter.Base;
using SelveTor.Droid.RecycleView.ViewHolder;

namespace SelveTor.Droid.RecycleView.Adapter
{
    /// <summary>
    /// Lists redelivery history entries plus one static row after them.
    /// </summary>
    public class RedeliveryHistoryAdapter : RecyclerViewAdapterBase
    {
        private List<RedeliveryHistoryModel> list;
        private Action<int, int> onDeleteAction;
        /// <summary>
        /// Always one extra row. With entries it is a blank spacer at the end. With no entries it
        /// is the new-redelivery row.
        /// </summary>
        private readonly int numberOfStaticRows = 1;


        public RedeliveryHistoryAdapter(Activity activity, List<RedeliveryHistoryModel> list, Action<int, int> onDeleteAction)
        {
            this.activity = activity;
            this.list = list;
            this.onDeleteAction = onDeleteAction;
        }

        #region Implementation

        /// <summary>
        /// Retrieves the item count of our recyclerView
        /// the item count is based on the amount of items we return in our list as well as the static rows added for certain cases
        /// For example: we are adding a row for the buttons layout on the last position, so ItemCount += 1
        /// </summary>
        public override int ItemCount
        {
            get
            {
                if (list.Count <= 0)
                {
                    return numberOfStaticRows;
                }

                return list.Count + numberOfStaticRows;
            }
        }

        public override int GetItemViewType(int position)
        {
            // With 3 entries, positions 0–2 are history rows and 3 is blank. With none, position 0
            // is the new-redelivery row.
            if (position == list.Count && list.Count == 0)
                return Resource.Layout.new_redelivery_row_layout;
            else if (position == list.Count)
                return Resource.Layout.blank_recyclerview_row_layout;
            return Resource.Layout.redelivery_history_row_layout;
        }

        /// <summary>
        /// Instantiates our ViewHolders - This is automatically called by OS
        /// </summary>
        /// <param name="parent">Parent View that will host this Recycler View</param>
        /// <param name="viewType">Layout resource id of the row</param>
        /// <returns>Instance of our ViewHolder</returns>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Create a new View
            var v = LayoutInflater.From(parent.Context)
                                  .Inflate(viewType, parent, false);

            switch (viewType)
            {
                case Resource.Layout.blank_recyclerview_row_layout:
                    return new BlankViewHolder(v);
                case Resource.Layout.redelivery_history_row_layout:
                    return new RedeliveryHistoryViewHolder(activity, v, onDeleteAction);
                case Resource.Layout.new_redelivery_row_layout:
                    return new RedeliveryHistoryButtonsViewHolder(activity, v);
                default: break;
            }
            // Returns null for a view type not listed above. GetItemViewType only produces the
            // three that are listed.
            return null;
        }

        /// <summary>
        /// Sets the content of our ViewHolders - Called by the OS when it knows what os location these relate to
        /// </summary>
        /// <param name="viewHolder">Row Data</param>
        /// <param name="position">This rows position in the list</param>
        public override void OnBindViewHolder(RecyclerView.ViewHolder viewHolder, int position)
        {
            // Only history rows need binding. The blank row and the new-redelivery row keep their
            // layout content.
            if (viewHolder.ItemViewType == Resource.Layout.redelivery_history_row_layout)
            {
                var vh = viewHolder as RedeliveryHistoryViewHolder;
                if (vh != null)
                {
                    var redelivery = list[position];
                    vh.ModelId = redelivery.Id;
                    // A blank value shows "-".
                    vh.tv_reference_number_value.Text = string.IsNullOrWhiteSpace(redelivery.ReferenceNumber) ? "-" : redelivery.ReferenceNumber;
                    vh.tv_date_value.Text = redelivery.Date;
                    vh.tv_address_value.Text = Library.SelveTor.Portable.Utils.RedeliveryHelper.GetAddressDisplayNewLine(redelivery.Address);
                    vh.tv_option_value.Text = redelivery.RedeliveryWhereType;
                    vh.tv_email_value.Text = string.IsNullOrWhiteSpace(redelivery.EmailAddress) ? "-" : redelivery.EmailAddress;

                    // The reference number is read one digit at a time for TalkBack.
                    vh.ll_reference_number.ContentDescription = Library.SelveTor.Portable.SharedResources.StringResource.redelivery_reference + "," + Accessibility.TalkBackHelper.ReadNumbersByOne(vh.tv_reference_number_value.Text);
                    vh.ll_date.ContentDescription = Library.SelveTor.Portable.SharedResources.StringResource.due_to_be_delivered + "," + vh.tv_date_value.Text;
                    vh.ll_address.ContentDescription = Library.SelveTor.Portable.SharedResources.StringResource.your_chosen_location + "," + vh.tv_address_value.Text;
                    if (string.IsNullOrWhiteSpace(redelivery.EmailAddress))
                    {
                        // An empty email is read as "not provided" instead of "-".
                        vh.ll_email.ContentDescription = Library.SelveTor.Portable.SharedResources.StringResource.email + "," + Library.SelveTor.Portable.SharedResources.StringResource.not_provided;
                    }
                    else
                    {
                        vh.ll_email.ContentDescription = Library.SelveTor.Portable.SharedResources.StringResource.email + "," + Accessibility.TalkBackHelper.ReadNumbersByOne(vh.tv_email_value.Text);
                    }
                }
            }

        }

        internal void UpdateList(List<RedeliveryHistoryModel> list)
        {
            this.list = list;
            this.NotifyDataSetChanged();
        }

        public string GetItemReferenceNumberAtPosition(int position)
        {
            return list[position].ReferenceNumber;
        }

        /// <summary>
        /// Removes from the list passed in at construction or at the last UpdateList, which is
        /// shared with the caller. The static row's position moves up by one as a result, and
        /// becomes the new-redelivery row once the list is empty.
        /// </summary>
        public void RemoveItemAtPostion(int position)
        {
            list.RemoveAt(position);
            this.NotifyItemRemoved(position);
            if (list.Count == 0)
                this.NotifyItemChanged(0);
        }

        #endregion
    }
}
