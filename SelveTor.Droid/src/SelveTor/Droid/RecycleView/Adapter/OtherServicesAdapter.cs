/*
 * Turns a list of menu models into rows that together look like one rounded card. Each row shows
 * the model's title and description, and a tap runs the model's own click handler. A row's
 * position picks its outline and its inner-shadow corners: top for the first row, bottom for the
 * last, and none for rows in between. Update replaces the whole list and redraws every row.
 */
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Models.OtherServices;
using SelveTor.Droid.RecycleView.Adapter.Base;
using SelveTor.Droid.RecycleView.ViewHolder;

namespace SelveTor.Droid.RecycleView.Adapter
{
    public class OtherServicesAdapter : RecyclerViewAdapterBase
    {
        /// <summary>
        /// Held by reference and not copied. Update replaces it. A null list throws in ItemCount.
        /// </summary>
        private List<OtherServicesMenuModel> list;

        /// <summary>
        /// The activity is stored in the base class field so that OnCreateViewHolder can hand it to
        /// each view holder.
        /// </summary>
        public OtherServicesAdapter(Activity activity, List<OtherServicesMenuModel> menuModels)
        {
            this.activity = activity;
            list = menuModels;
        }

        #region Implementation

        public override int ItemCount
        {
            get
            {
                return list.Count;
            }
        }

        public override int GetItemViewType(int position)
        {
            // Every row uses the same layout, and this id is also the layout that
            // OnCreateViewHolder inflates.
            return Resource.Layout.book_stamps_text_and_desc_row_layout;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Create a new View
            var v = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);

            //Create the view holder
            var Vh = new OtherServicesRowViewHolder(v, activity);
            // Gives the inner-shadow frame the row's clickable layout as its viewBelow. This
            // happens once per holder, not on every bind.
            Vh.fl_innershadow.viewBelow = Vh.ll_RowClick;
            return Vh;
        }

        /// <summary>
        /// Sets the content of our ViewHolders - Called by the OS when it knows what os location these relate to
        /// </summary>
        /// <param name="viewHolder">Row Data</param>
        /// <param name="position">This rows position in the list</param>
        public override void OnBindViewHolder(RecyclerView.ViewHolder viewHolder, int position)
        {
            var model = list[position];

            var vh = viewHolder as OtherServicesRowViewHolder;
            if (vh != null)
            {
                LinearLayout.LayoutParams ll = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

                // With three rows, position 0 gets Top, 1 gets None and 2 gets Bottom. With a
                // single row, position 0 takes this first branch, so it gets top corners only.
                if (position == 0)
                {
                    vh.ll_RowClick.SetBackgroundResource(Resource.Drawable.other_services_row_rounded_corners_top_outline);
                    vh.fl_innershadow.SetRoundedCornersType(Enums.InnerShadowRoundedCornersType.Top);
                }
                else if (position < list.Count() - 1)
                {
                    vh.ll_RowClick.SetBackgroundResource(Resource.Drawable.other_services_row_rounded_corners_middle_outline);
                    vh.fl_innershadow.SetRoundedCornersType(Enums.InnerShadowRoundedCornersType.None);
                    ll.SetMargins(0, -1, 0, 0);
                }
                else
                {
                    vh.ll_RowClick.SetBackgroundResource(Resource.Drawable.other_services_row_rounded_corners_bottom_outline);
                    vh.fl_innershadow.SetRoundedCornersType(Enums.InnerShadowRoundedCornersType.Bottom);
                    ll.SetMargins(0, -1, 0, 0);
                }

                vh.serviceTitle.Text = model.Title;
                vh.serviceDescription.Text = model.Description;
                // Click is a plain field, so setting it replaces the handler of the row this
                // holder showed before.
                vh.ll_RowClick.Click = model.ClickEvent;
            }
        }
        #endregion

        /// <summary>
        /// The new list is used directly, and every row is rebound, so each row's outline is picked
        /// again for the new count.
        /// </summary>
        public void Update(List<OtherServicesMenuModel> menuModels)
        {
            list = menuModels;
            NotifyDataSetChanged();
        }
    }
}
