/*
 * Describes one row of a generic list as plain data: an id, a title, a right icon that defaults to
 * a chevron, and an action. Each subclass chooses the layout its row is inflated from by
 * overriding GetRowLayoutResourceId. Only the description subclass adds a field, and the others
 * differ in layout alone.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using SelveTor.Droid.RecycleView.ViewHolder;
using System;


namespace SelveTor.Droid.RecycleView.Adapter
{
    public class RecyclerViewRowTitleDescription
    {
        public virtual int GetRowLayoutResourceId()
        {
            return Resource.Layout.recyclerview_title_desc_text_view_layout;
        }

        public int Id { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// A row shows a chevron unless another drawable id is set.
        /// </summary>
        public int RightIconResourceId { get; set; } = Resource.Drawable.chevron_right;
        public Action Action { get; set; }
    }

    public class RecyclerViewTitleDescriptionRowDescription : RecyclerViewRowTitleDescription
    {
        public override int GetRowLayoutResourceId()
        {
            return Resource.Layout.recyclerview_title_description_layout;
        }
        public string Description { get; set; }
    }

    public class RecyclerViewTitleDescriptionTintedRed : RecyclerViewRowTitleDescription
    {
        public override int GetRowLayoutResourceId()
        {
            return Resource.Layout.recyclerview_a_z_list_tinted_red_layout;
        }
    }

    public class RecyclerViewHelpPageItemsTintedRed : RecyclerViewRowTitleDescription
    {
        public override int GetRowLayoutResourceId()
        {
            return Resource.Layout.recycle_view_help_page_container_layout;
        }
    }
}
