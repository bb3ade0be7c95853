/*
 * Shows CheckBoxItem entries as checkbox rows, each inflated from one layout and given the
 * checkBoxChecked callback through its holder. Binding copies the item's text and selection into
 * the row and picks the highlighted or grey border drawable to match. updateItemChanged changes
 * only the model, so the caller decides when to notify.
 */
using AndroidX.RecyclerView.Widget;
using Object = System.Object;
using View = Android.Views.View;
using ViewGroup = Android.Views.ViewGroup;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using SelveTor.Droid.Registration.Views;
using SelveTor.Droid.JourneyMyHistory;

namespace SelveTor.Droid.RecycleView.Adapter
{
    public class CheckboxListItemAdapter : RecyclerView.Adapter
    {
        private List<CheckBoxItem> data;

        private System.Action<int, bool> checkBoxChecked;

        public override int ItemCount => data.Count();

        public CheckboxListItemAdapter(List<CheckBoxItem> data, System.Action<int, bool> checkBoxChecked)
        {
            this.data = data;

            this.checkBoxChecked = checkBoxChecked;
        }       

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var viewHolder = holder as CheckBoxViewHolder;

            if (viewHolder is not null)
            {
                // Holders that are not CheckBoxViewHolder are skipped and keep whatever they
                // showed before.
                var item = data.ElementAt(position);

                viewHolder.CheckBoxText.Text = item.Text;
                viewHolder.CheckBox.Checked = item.IsSelected;
                viewHolder.ll_checkbox_row.SetBackgroundResource(item.IsSelected ? Resource.Drawable.rm_square_rectangle_white_with_routine_green_border_highlight : Resource.Drawable.rm_square_rectangle_white_with_grey_border);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context)
               .Inflate(Resource.Layout.control_profile_checkbox_list_item, parent, false);

            return new CheckBoxViewHolder(view, checkBoxChecked);
        }

        public void updateItemChanged(int position, bool isSelected)
        {
            // Positions at or past the end of the list are ignored.
            if (position < data.Count)
            {
                // The row's checkbox and border keep their old look until this position is bound
                // again.
                data.ElementAt(position).IsSelected = isSelected;
            }
        }
    }
}
