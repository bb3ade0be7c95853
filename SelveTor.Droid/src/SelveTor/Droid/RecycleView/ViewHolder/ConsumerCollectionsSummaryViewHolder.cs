/*
 * Holder for a summary card with a green header and a body layout below it. The header carries a
 * title and an action label. The constructor sets the action label to the localized edit text,
 * styles the header text in large bold white, and keeps itemView as MainView. A tap anywhere on
 * the card, not only on the action label, calls the listener with the current binding adapter
 * position.
 */
using System;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using Debug = System.Diagnostics.Debug;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class ConsumerCollectionsSummaryViewHolder : RecyclerView.ViewHolder
    {
        public TextviewPrimary Title { get; set; }
        public LinearLayout Body { get; set; }
        public TextviewPrimary ActionName { get; set; }
        public  Android.Views.View MainView { get; set; }
    
        public ConsumerCollectionsSummaryViewHolder(Android.Views.View itemView, Action<int> listener) : base(itemView)
        {
            MainView = itemView;
            
            LinearLayout linear = itemView.FindViewById<LinearLayout>(Resource.Id.ll_header);
            linear.SetBackgroundColor(ColorHelper.GreenHex47831E);

            ActionName = itemView.FindViewById<TextviewPrimary>(Resource.Id.button_header_name);
            FontHelper.SetStyle(itemView.Context, ActionName, StringResource.edit , FontSizeType.Large18
                , FontFaceType.Bold, ColorHelper.WhiteHexFFFFFF);

            Title = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_title);
            FontHelper.SetStyle(itemView.Context, Title, string.Empty , FontSizeType.Large18, 
                FontFaceType.Bold, ColorHelper.WhiteHexFFFFFF);

            // Body is a plain layout and this class adds no content to it.
            Body = itemView.FindViewById<LinearLayout>(Resource.Id.ll_body);
                
            itemView.Click += (sender, e) => { listener.Invoke(BindingAdapterPosition); };
        }
    }
}
