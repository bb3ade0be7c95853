/*
 * Card holder for carousel items that reuses CardViewHolder's view lookups and restyles the
 * inherited title in bold white at a larger size range than ButtonCardViewHolder. It makes the
 * whole card clickable: a tap calls the listener with the holder's binding adapter position, read
 * when the tap happens.
 */
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Portable.Enums;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.CustomWidgets;
using System;
using Debug = System.Diagnostics.Debug;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class CarouselViewHolder : CardViewHolder
    {
        public ButtonSecondary Button { get; private set; }
        public ConstraintLayout ConstaintWrapper { get; private set; }
        public Guideline Guideline_25 { get; private set; }
        public Guideline Guideline_30 { get; private set; }
        public Guideline Guideline_40 { get; private set; }
        public Guideline Guideline_45 { get; private set; }
        public Guideline Guideline_55 { get; private set; }
        public Guideline Guideline_60 { get; private set; }
        public Guideline Guideline_70 { get; private set; }
        public Guideline Guideline_75 { get; private set; }
        public ImageView Logo { get; private set; }

        public CarouselViewHolder(Android.Views.View itemView, System.Action<int> listener) : base(itemView, listener)
        {
            FontHelper.SetStyle(itemView.Context, Title, string.Empty, FontSizeType.Large20_22_24, FontFaceType.Bold,
                ColorHelper.WhiteHexFFFFFF);

            // The handler is attached once per holder. Because the position is read inside the
            // lambda, rebinding the holder to another row needs no new handler.
            itemView.Click += (sender, e) => { listener.Invoke(BindingAdapterPosition); };
        }
    }
}
