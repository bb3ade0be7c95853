/*
 * Draws one toggleable filter row and keeps its selected and enabled state in two fields whose
 * setters redraw the row. Selected only takes a new value while the row is enabled; otherwise it
 * redraws the unselected look. Clicks report the binding position only while enabled, so the
 * caller decides what the tap means and then sets Selected.
 */
using AndroidX.RecyclerView.Widget;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared.Helper;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class ServiceNearYouFilterViewHolder : RecyclerView.ViewHolder
    {
        private LinearLayout llFilter;
        private TextviewPrimary tvFilterTitle;
        private CheckboxPrimaryBlack ivSelectedTick;
        private bool enabled = true;
        private bool selected;

        /// <summary>
        /// Disabling a selected row goes through the Selected setter; because enabled is already
        /// false by then, that setter takes its Unselect branch. Enabling again redraws nothing.
        /// </summary>
        public bool Enabled
        {
            get => enabled; set
            {
                enabled = value;
                if (!enabled)
                {
                    if (selected)
                    {
                        Selected = false;
                    }
                }
            }
        }

        public bool Selected
        {
            get => selected;
            set
            {
                // Example: with enabled false, setting Selected to true leaves the field unchanged
                // and still draws the plain panel.
                if (enabled)
                {
                    selected = value;
                    if (selected)
                    {
                        Select();
                    }
                    else
                    {
                        Unselect();
                    }
                }
                else
                {
                    Unselect();
                }
            }
        }

        public string Title
        {
            get => tvFilterTitle.Text;

            set => tvFilterTitle.Text = value;
        }

        public ServiceNearYouFilterViewHolder(View itemView, System.Action<int> listener) : base(itemView)
        {
            llFilter = itemView.FindViewById<LinearLayout>(Resource.Id.ll_filter);
            tvFilterTitle = itemView.FindViewById<TextviewPrimary>(Resource.Id.textview_filter_title);

            FontHelper.SetStyle(itemView.Context, tvFilterTitle, string.Empty, FontSizeType.LargeBodyText, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D, null, false);

            ivSelectedTick = itemView.FindViewById<CheckboxPrimaryBlack>(Resource.Id.imageview_tick);
            // The tick only mirrors state and is made non-clickable, so it does not toggle itself;
            // only Select and Unselect change it.
            ivSelectedTick.Checked = false;
            ivSelectedTick.Clickable = false;

            llFilter.Click += (sender, e) =>
            {
                if (enabled)
                {
                    listener(this.BindingAdapterPosition);
                }
            };

            // Draws the initial unselected, enabled look before any binding.
            Unselect();
        }

        private void Select()
        {
            llFilter.SetBackgroundResource(Resource.Drawable.filter_panel_selected);
            tvFilterTitle.SetTextColor(ColorHelper.BlackHex2A2A2D);
            ivSelectedTick.Checked = true;
            ivSelectedTick.SetEnableTintColor(true);
        }

        private void Unselect()
        {
            llFilter.SetBackgroundResource(Resource.Drawable.filter_panel);
            // Title colour and tick tint follow the enabled flag, so a disabled row looks
            // different from an enabled unselected one.
            tvFilterTitle.SetTextColor(enabled ? ColorHelper.BlackHex2A2A2D : ColorHelper.RMGreyHexDADADA);
            ivSelectedTick.Checked = false;
            ivSelectedTick.SetEnableTintColor(Enabled);
        }
    }
}
