/*
 * Holder for a selectable weight option with a main layout, a categories container, a red bold
 * title and max weight, and a plain description. The views are exposed as read-only properties for
 * whoever binds the row. Unlike the other holders here, a tap asks
 * RecyclerviewHelper.GetAdapterPosition for the position of itemView instead of reading
 * BindingAdapterPosition.
 */
using System;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using Debug = System.Diagnostics.Debug;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class ConsumerCollectionsWeightViewHolder : RecyclerView.ViewHolder
    {
        public LinearLayout MainLayout { get; }
        public LinearLayout CategoriesLayout { get; }
        public TextviewPrimary Title { get; }
        public TextviewPrimary MaxWeight { get; }
        public TextviewPrimary Description { get; }
        
        public ConsumerCollectionsWeightViewHolder(Android.Views.View itemView, Action<int> action) : base(itemView)
        {
            MainLayout = itemView.FindViewById<LinearLayout>(Resource.Id.ll_weight);
            // CategoriesLayout is only looked up here, and this class adds no children to it.
            CategoriesLayout = itemView.FindViewById<LinearLayout>(Resource.Id.linear_categories);
            Title = itemView.FindViewById<TextviewPrimary>(Resource.Id.title);
            FontHelper.SetStyle(itemView.Context, Title, string.Empty, FontSizeType.Small14_16,
                FontFaceType.Bold, ColorHelper.RedHexD40918);

            MaxWeight = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_max_weight);
            FontHelper.SetStyle(itemView.Context, MaxWeight, string.Empty, FontSizeType.Small14_16,
                FontFaceType.Bold, ColorHelper.RedHexD40918);

            Description = itemView.FindViewById<TextviewPrimary>(Resource.Id.description);
            FontHelper.SetStyle(itemView.Context, Description, string.Empty, FontSizeType.Small14_16, 
                FontFaceType.Normal , ColorHelper.BlackHex2A2A2D);

            itemView.Click += (sender, e) =>
            {
                // The helper returns a nullable position. The action runs only when that position
                // is non-null, and the cast unwraps it to int.
                var pos = RecyclerviewHelper.GetAdapterPosition(itemView);
                if (pos!=null)
                {
                    action.Invoke((int) pos);
                }
            };
        }
    }
}
