/*
 * Abstract base holder for main menu cards. It looks up the card, title, description, notification
 * count, background image, icon and arrows once in the constructor, so subclasses and binding code
 * reach them through properties. The private setters mean these references are only assigned
 * during construction.
 */
using AndroidX.RecyclerView.Widget;
using Android.Widget;
using Google.Android.Material.Card;
using SelveTor.Droid.CustomWidgets;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
	public abstract class MainMenuCardViewHolder : RecyclerView.ViewHolder
	{
        public LinearLayout card_container { get; private set; }
        public FrameLayoutInnerShadow fl_innershadow { get; private set; }
        public MaterialCardView Card { get; private set; }
		public TextviewPrimary Title { get; private set; }
		public TextviewPrimary Description { get; private set; }
		public TextviewPrimary NotificationCount { get; private set; }
		public ImageView Layout { get; private set; }
		public ImageView CardIcon { get; private set; }
		public ImageView Arrow { get; private set; }
        public ImageView SmallBlackArrow { get; private set; }

        /// <summary>
        /// Each view is found by id in itemView. A layout that lacks one of these ids leaves that
        /// property null, because FindViewById returns null when nothing matches.
        /// </summary>
        public MainMenuCardViewHolder(Android.Views.View itemView) : base(itemView)
		{
			Card = itemView.FindViewById<MaterialCardView>(Resource.Id.mc_card_view);
			Title = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_card_title);
			Description = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_card_desc);
            NotificationCount = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_card_count);
            // Although named Layout, this is an ImageView found by the ll_card_top_layout id.
            Layout = itemView.FindViewById<ImageView>(Resource.Id.ll_card_top_layout);
            CardIcon = itemView.FindViewById<ImageView>(Resource.Id.iv_card_icon);
            Arrow = itemView.FindViewById<ImageView>(Resource.Id.iv_card_arrow);
            SmallBlackArrow = itemView.FindViewById<ImageView>(Resource.Id.iv_small_arrow);
			card_container = itemView.FindViewById<LinearLayout>(Resource.Id.card_container);
			fl_innershadow = itemView.FindViewById<FrameLayoutInnerShadow>(Resource.Id.fl_innershadow);
        }
	}
}
