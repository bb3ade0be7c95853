/*
 * Binds onboarding cards to horizontally scrolling menu cards for the guest main menu.
 * GetItemViewType picks a card's layout from its title and returns that layout's resource ID as
 * the view type. OnCreateViewHolder then inflates the matching layout and attaches one click
 * handler per holder, and OnBindViewHolder fills the holder from the card at the wrapped position.
 * Every card background comes from CreateRoundedDrawable, which uses the activity's context for
 * its corner size. UpdateList swaps the backing list and redraws every card.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Models;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.Interface;
using SelveTor.Droid.JourneyAnonymous;
using SelveTor.Droid.RecycleView.ViewHolder;
using System.Collections.Generic;
using System.Linq;
using Android.Content;

namespace SelveTor.Droid.RecycleView.Adapter;

public class GuestMenuHorizontalCardViewAdapter : RecyclerView.Adapter
{
    /// <summary>
    /// The list the adapter reads from; UpdateList replaces it with the caller's list rather than
    /// copying it.
    /// </summary>
    List<OnboardingModel> cards;

    GuestMainMenuActivity activity;
    private IGuestMainMenu iGuestMainMenuHome;

    public GuestMenuHorizontalCardViewAdapter(List<OnboardingModel> cards, GuestMainMenuActivity activity, IGuestMainMenu iGuestMainMenuHome)
    {
        this.cards             = cards;
        this.activity          = activity;
        this.iGuestMainMenuHome = iGuestMainMenuHome;
    }

    /// <summary>
    /// The card count. Every bound position maps one-to-one onto a card, with no extra or repeated
    /// slots.
    /// </summary>
    public override int ItemCount => cards.Count();

    public override int GetItemViewType(int position)
    {
        // The index wraps by the card count, so with 5 cards position 7 would read card 2.
        // Positions below ItemCount map to themselves.
        int count = position % cards.Count();
        // If the wrapped index falls outside the list, the adapter logs an analytics event and
        // falls back to the one-list layout instead of indexing the list.
        if (count < 0 || count >= cards.Count)
        {
            MsAppCentreAnalyticsHelper.TrackEvent(GetType(), "'pos' is out of range of 'cards' list.");
            return Resource.Layout.content_guest_card_view_layout_one_list;
        }
        // Titles are compared by exact string equality against shared string resources. A title
        // that matches none of them falls through to the one-list layout.
        if (cards[count].Title == StringResource.personalised_tracking)
        {
            return Resource.Layout.content_guest_card_view_layout_one_list;
        }
        else if (cards[count].Title == StringResource.send_all_your_items)
        {
            return Resource.Layout.content_guest_card_view_layout_one_list;
        }
        else if (cards[count].Title == StringResource.arrange_a_parcel_collection)
        {
            // The parcel-collection card is the only title that gets the two-list layout.
            return Resource.Layout.content_guest_card_view_layout_two_list;
        }
        else if (cards[count].Title == StringResource.find_local_selvetor_)
        {
            return Resource.Layout.content_guest_card_view_layout_one_list;
        }
        else if (cards[count].Title == StringResource.tell_us_your_delivery_preferences)
        {
            // The delivery-preferences card gets the help-and-support layout. It is still bound
            // through GuestCardLayoutOneViewHolder in OnCreateViewHolder.
            return Resource.Layout.content_guest_card_view_layout_one_help_support_list;
        }
        else
        {
            return Resource.Layout.content_guest_card_view_layout_one_list;
        }
    }

    public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
    {
        // The view type is the layout resource ID returned by GetItemViewType, so each comparison
        // here must use the same Resource.Layout constants.
        if (viewType == Resource.Layout.content_guest_card_view_layout_one_list)
        {
            View v = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.content_guest_card_view_layout_one_list, parent, false);
            GuestCardLayoutOneViewHolder layoutOneHolder = new GuestCardLayoutOneViewHolder(v);
            // The handler is attached once per holder. It reads BindingAdapterPosition and the
            // title text at click time, so a recycled holder reports the card it currently shows.
            // If no listener was given, the click does nothing.
            layoutOneHolder.LinearLayout.Click += (s, e) =>
            {
                iGuestMainMenuHome?.RowClicked(layoutOneHolder.BindingAdapterPosition, layoutOneHolder.Title.Text);
            };
            return layoutOneHolder;
        }
        else if(viewType == Resource.Layout.content_guest_card_view_layout_one_help_support_list)
        {
            View v = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.content_guest_card_view_layout_one_help_support_list, parent, false);
            GuestCardLayoutOneViewHolder layoutOneHolder = new GuestCardLayoutOneViewHolder(v);
            layoutOneHolder.LinearLayout.Click += (s, e) =>
            {
                iGuestMainMenuHome?.RowClicked(layoutOneHolder.BindingAdapterPosition, layoutOneHolder.Title.Text);
            };
            return layoutOneHolder;
        }
         // Any view type not matched above gets the two-list layout with its own holder type.
         View v2 = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.content_guest_card_view_layout_two_list, parent, false);
        GuestCardLayoutTwoViewHolder layoutTwoHolder = new GuestCardLayoutTwoViewHolder(v2);
        layoutTwoHolder.LinearLayout.Click += (s, e) =>
        {
            iGuestMainMenuHome?.RowClicked(layoutTwoHolder.BindingAdapterPosition, layoutTwoHolder.Title.Text);
        };
        return layoutTwoHolder;
    }

    public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
    {
        int count = position % cards.Count();
        OnboardingModel onboardingItem = cards[count];

        if (holder is GuestCardLayoutOneViewHolder holderView)
        {
            // SetStyle applies font, size and colour, and the next line replaces the text with the
            // HTML-parsed title. That lets titles carry markup such as line breaks.
            holderView.Title.SetStyle(activity.ApplicationContext, onboardingItem.Title, FontSizeType.Size24, FontFaceType.Medium, onboardingItem.TextColor);
            holderView.Title.TextFormatted = Html.FromHtml(onboardingItem.Title, FromHtmlOptions.ModeLegacy);
            holderView.ImageView.SetImageResource(onboardingItem.Image);

            // The post-office image is pulled up by clearing its top margin. This works only when
            // the image sits in a LinearLayout; otherwise the margin is left alone.
            if (onboardingItem.Image == Resource.Drawable.local_post_office_access)
            {
                if (holderView.ImageView.LayoutParameters is LinearLayout.LayoutParams layoutParams)
                {
                    layoutParams.TopMargin = 0;
                    holderView.ImageView.LayoutParameters = layoutParams;
                }
            }

            holderView.Title.RemoveBasicStyle();
            var backgroundDrawable = CreateRoundedDrawable(onboardingItem.BackgroundColor);
            holderView.LinearLayout.Background = backgroundDrawable;
        }
        else if (holder is GuestCardLayoutTwoViewHolder holderView2)
        {
            holderView2.Title.SetStyle(activity.ApplicationContext, onboardingItem.Title, FontSizeType.Size24, FontFaceType.Medium, onboardingItem.TextColor);
            holderView2.Title.TextFormatted = Html.FromHtml(onboardingItem.Title, FromHtmlOptions.ModeLegacy);
            holderView2.Title.RemoveBasicStyle();
            // The two-list layout has two image slots. The personalised-tracking image goes in
            // ImageView2 and the first slot is hidden; every other image goes in the first slot.
            if(onboardingItem.Image == Resource.Drawable.personalised_tracking_image)
            {
                holderView2.ImageView.Visibility  = ViewStates.Gone;
                holderView2.ImageView2.Visibility = ViewStates.Visible;
                holderView2.ImageView2.SetImageResource(onboardingItem.Image);
            }
            else
            {
                holderView2.ImageView.Visibility  = ViewStates.Visible;
                holderView2.ImageView2.Visibility = ViewStates.Gone;
                holderView2.ImageView.SetImageResource(onboardingItem.Image);
                // Outline clipping makes the image follow the container's rounded background in
                // this branch.
                holderView2.LinearLayout.ClipToOutline = true;
            }
           
            // A new drawable is built for each bind, so each card gets its own background colour
            // and cards don't share one drawable instance.
            var backgroundDrawable = CreateRoundedDrawable(onboardingItem.BackgroundColor);
            holderView2.LinearLayout.Background = backgroundDrawable;
        }
    }

    public void UpdateList(List<OnboardingModel> cards)
    {
        // The adapter keeps the caller's list itself. Changes the caller makes to it later show up
        // only after a notify call.
        this.cards = cards;
        NotifyDataSetChanged();
    }

    /// <summary>
    /// Builds a rectangle with a 1-pixel grey border, the given fill colour, and a corner radius of
    /// 12 converted by ConvertionHelper.DensityToPixels. If the activity is null, a null context is
    /// passed to that conversion.
    /// </summary>
    private Drawable CreateRoundedDrawable(Android.Graphics.Color backgroundColor)
    {
        var shape = new GradientDrawable();
        shape.SetShape(ShapeType.Rectangle);
        shape.SetStroke(1, ColorHelper.RMGreyHexDADADA);
        shape.SetCornerRadius(ConvertionHelper.DensityToPixels(activity?.ApplicationContext, 12f));
        shape.SetColor(backgroundColor);
        return shape;
    }
}
