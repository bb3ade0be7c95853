/*
 * Holds one mail card in a list. The constructor styles the background, the text and the chevron,
 * hides a bottom spacer, and forwards item taps with the current adapter position. Title reads and
 * writes the card text, and IsLast toggles the spacer so that it shows only on a card marked last.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared.Helper;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class MyMailCardViewHolder : RecyclerView.ViewHolder
    {
        LinearLayout llMyMailCardRoot;
        LinearLayout llMyMailCardContent;
        TextviewPrimary tvCardText;
        ImageView ivCardArrow;
        Space spaceLastBottomLine;

        public string Title
        {
            // Get tolerates a missing text view and returns null, while set assumes the view was
            // found.
            get => tvCardText?.Text;
            set => tvCardText.Text = value;
        }

        bool isLast = false;
        public bool IsLast
        {
            get => isLast;
            set
            {
                // Visibility changes only when the value differs. The spacer starts Gone to match
                // the initial false, so setting false on a fresh holder does nothing.
                if (isLast != value)
                {
                    isLast = value;
                    spaceLastBottomLine.Visibility = isLast ? ViewStates.Visible : ViewStates.Gone;
                }
            }
        }

        public MyMailCardViewHolder(View itemView, Action<int> listener) : base(itemView)
        {
            llMyMailCardRoot = (LinearLayout)itemView.FindViewById(Resource.Id.MyMailCardRoot);
            llMyMailCardRoot.SetBackgroundColor(ColorHelper.LightestGreyHexF1F1F1);

            llMyMailCardContent = (LinearLayout)itemView.FindViewById(Resource.Id.MyMailCardContent);

            tvCardText = itemView.FindViewById<TextviewPrimary>(Resource.Id.MyMailCardText);
            FontHelper.SetStyle(itemView.Context, tvCardText, string.Empty, FontSizeType.Level5, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D);

            ivCardArrow = itemView.FindViewById<ImageView>(Resource.Id.MyMailCardArrow);
            ImageviewHelper.SetImageResource(ivCardArrow, Resource.Mipmap.icon_arrow_chevron);
            ivCardArrow.TintIcon(ColorHelper.RedHexD40918);

            spaceLastBottomLine = itemView.FindViewById<Space>(Resource.Id.MyMailCardSpaceLastBottomLine);
            spaceLastBottomLine.SetBackgroundColor(ColorHelper.LightestGreyHexF1F1F1);
            spaceLastBottomLine.Visibility = ViewStates.Gone;

            // Taps anywhere on the item report BindingAdapterPosition at tap time, which stays
            // correct after the holder is recycled.
            itemView.Click += (sender, e) => listener(BindingAdapterPosition);
        }
    }
}
