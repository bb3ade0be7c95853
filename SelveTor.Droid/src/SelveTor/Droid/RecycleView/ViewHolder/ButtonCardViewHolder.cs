/*
 * Abstract card holder that adds a styled call-to-action button to the shared card lookups from
 * CardViewHolder. The constructor restyles the inherited Title, then finds the button and gives it
 * a selector text color, a selector background and a fixed label. Its clicks are forwarded to the
 * listener as the row's current adapter position.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using Debug = System.Diagnostics.Debug;
using TextView = Android.Widget.TextView;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public abstract class ButtonCardViewHolder : CardViewHolder
    {
        public ButtonCardViewHolder(View itemView, System.Action<int> listener) : base(itemView, listener)
        {
            FontHelper.SetStyle(itemView.Context, Title, string.Empty, FontSizeType.Large20_22, FontFaceType.Bold,
                ColorHelper.WhiteHexFFFFFF);

            ButtonSecondary button = itemView.FindViewById<ButtonSecondary>(Resource.Id.button);
            button.SetTextColor(ResourcesHelper.GetColorStateList(itemView.Context, Resource.Color.selector_text_button_secondary_red));
            button.SetBackgroundResource(Resource.Drawable.selector_button_secondary_white);
            button.Text = "Search now";

            // BindingAdapterPosition is read when the click happens, not captured in the
            // constructor, so a recycled holder reports the row it currently shows.
            button.Click += delegate (object? sender, EventArgs e) { listener.Invoke(BindingAdapterPosition); };
        }
    }
}
