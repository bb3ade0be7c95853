/*
 * Feeds onboarding entries to a carousel in the guest modal. The constructor copies the entries
 * into an owned list, and GetItemViewType sends the delivery-preferences entry to a tile layout
 * and every other entry to a list layout. OnCreateViewHolder maps those layout IDs to three holder
 * classes, and OnBindViewHolder styles title, message, image and colours per holder type, with
 * special cases for particular titles, messages and images. All text is styled through the
 * activity's application context, so the activity must be set before binding.
 */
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
using SelveTor.Droid.JourneyAnonymous;
using System;
using System.Collections.Generic;

namespace SelveTor.Droid.RecycleView.Adapter;

class GuestModalAdapter : RecyclerView.Adapter
{
    GuestModalActivity activity;
    /// <summary>
    /// The adapter-owned list; the constructor adds the caller's entries to it instead of keeping
    /// the caller's list.
    /// </summary>
    List<OnboardingModel> carouselData = new List<OnboardingModel>();

    public GuestModalAdapter(List<OnboardingModel> carouselData, GuestModalActivity activity)
    {
        // AddRange copies the entries, not the list, so later adds or removes on the caller's list
        // don't reach the carousel. List.AddRange throws ArgumentNullException on a null argument.
        this.carouselData?.AddRange(carouselData);
        this.activity = activity;
    }

    public override int GetItemViewType(int position)
    {
        // The position wraps by the entry count. For example, with 4 entries position 5 reads
        // entry 1.
        int count = position % carouselData.Count;
        // If the wrapped index falls outside the list, the adapter logs an analytics event and
        // returns the plain list layout.
        if (count < 0 || count >= carouselData.Count)
        {
            MsAppCentreAnalyticsHelper.TrackEvent(GetType(), "'pos' is out of range of 'carouselData' list.");
            return Resource.Layout.content_guest_modal_carousel_view_list;
        }
        if (carouselData[count].Title == StringResource.personalised_tracking)
        {
            return Resource.Layout.content_guest_modal_carousel_view_list;
        }
        else if (carouselData[count].Title == StringResource.send_all_your_items)
        {
            return Resource.Layout.content_guest_modal_carousel_view_list;
        }
        else if (carouselData[count].Title == StringResource.find_local_selvetor_)
        {
            return Resource.Layout.content_guest_modal_carousel_view_list;
        }
        else if (carouselData[count].Title == StringResource.tell_us_your_delivery_preferences)
        {
            return Resource.Layout.content_guest_modal_carousel_view_list_tile;
        }
        else
        {
            return Resource.Layout.content_guest_modal_carousel_view_list;
        }
    }

    public override int ItemCount => carouselData.Count;

    public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
    {
        // View types are layout resource IDs. The two known IDs get holders one and two; any other
        // value inflates the last-tile layout with holder three.
        if (viewType == Resource.Layout.content_guest_modal_carousel_view_list)
        {
            return new GuestModalCarouselLayoutOneViewHolder(LayoutInflater.From(parent?.Context)?.Inflate(Resource.Layout.content_guest_modal_carousel_view_list, parent, false));
        }
        else if (viewType == Resource.Layout.content_guest_modal_carousel_view_list_tile)
        {
            return new GuestModalCarouselLayoutTwoViewHolder(LayoutInflater.From(parent?.Context)?.Inflate(Resource.Layout.content_guest_modal_carousel_view_list_tile, parent, false));
        }
        return new GuestModalCarouselLayoutThreeViewHolder(LayoutInflater.From(parent?.Context)?.Inflate(Resource.Layout.content_guest_modal_carousel_view_last_tile_list, parent, false));
    }

    public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
    {
        // The same wrap and range check as GetItemViewType. An out-of-range index is logged and
        // the holder is left unbound.
        int count = position % carouselData.Count;

        if (count < 0 || count >= carouselData.Count)
        {
            MsAppCentreAnalyticsHelper.TrackEvent(GetType(), "'pos' is out of range of 'carouselData' list.");
            return;
        }

        OnboardingModel item = carouselData[count];

        // The find-local title is matched ignoring case and replaced with the services wording on
        // the item before any holder styles it. The later checks and text therefore see the
        // replaced title.
        if (item.Title.Equals(StringResource.find_local_selvetor_, StringComparison.OrdinalIgnoreCase))
        {
            item.Title = StringResource.find_local_selvetor_services;
        }

        GuestModalCarouselLayoutOneViewHolder? holderView1 = holder as GuestModalCarouselLayoutOneViewHolder;
        if (holderView1 != null)
        {
            // The parcel-collection entry shows different wording from a separate resource and
            // skips HTML parsing. Every other title is styled and then re-set as HTML so markup in
            // it renders.
            if (item.Title == StringResource.arrange_a_parcel_collection)
            {
                holderView1.Title.SetStyle(activity.ApplicationContext, StringResource.arrange_a_collection_from_, FontSizeType.Size26, FontFaceType.Medium, ColorHelper.WhiteHexFFFFFF);
            }
            else
            {
                holderView1.Title.SetStyle(activity.ApplicationContext, item.Title, FontSizeType.Size26, FontFaceType.Medium, ColorHelper.WhiteHexFFFFFF);
                holderView1.Title.TextFormatted = Html.FromHtml(item.Title, FromHtmlOptions.ModeLegacy);
            }
            holderView1.Message.SetStyle(activity.ApplicationContext, item.Message, FontSizeType.Size14, FontFaceType.Regular, ColorHelper.WhiteHexFFFFFF);

            // Only this one message is parsed as HTML. Every other message keeps the plain text
            // set by SetStyle.
            if (item.Message == (StringResource.you_read_that_right_android))
            {
                holderView1.Message.TextFormatted = Html.FromHtml(item.Message, FromHtmlOptions.ModeLegacy);
            }
            holderView1.ImageView.SetImageResource(item.ImageLarge);

            // The personal-tracking image is pushed to the right with a 15-unit right margin, but
            // only when it sits in a LinearLayout. Every other image is scaled to fit against the
            // end of its view instead.
            if (item.ImageLarge == Resource.Drawable.image_personal_tracking)
            {
                if (holderView1.ImageView.LayoutParameters is LinearLayout.LayoutParams layout)
                {
                    layout.SetMargins(0, 0, 15, 0);
                    layout.Gravity = GravityFlags.Right;
                }
            }
            else
            {
                holderView1.ImageView.SetScaleType(ImageView.ScaleType.FitEnd);
            }
            // The top band takes the entry's own colour, while the bottom band is always the same
            // red for every holder type.
            holderView1.LinearLayoutTop.SetBackgroundColor(item.BackgroundColor);
            holderView1.LinearLayoutBottom.SetBackgroundColor(ColorHelper.RedHexD40918);
            return;
        }

        // Tile holder: title and message are both parsed as HTML, and the image keeps the scale
        // type from its layout.
        GuestModalCarouselLayoutTwoViewHolder? holderView2 = holder as GuestModalCarouselLayoutTwoViewHolder;
        if (holderView2 != null)
        {
            holderView2.Title.SetStyle(activity.ApplicationContext, item.Title, FontSizeType.Size26, FontFaceType.Medium, ColorHelper.WhiteHexFFFFFF);
            holderView2.Title.TextFormatted = Html.FromHtml(item.Title, FromHtmlOptions.ModeLegacy);
            holderView2.Message.SetStyle(activity.ApplicationContext, item.Message, FontSizeType.Size14, FontFaceType.Regular, ColorHelper.WhiteHexFFFFFF);
            holderView2.Message.TextFormatted = Html.FromHtml(item.Message, FromHtmlOptions.ModeLegacy);

            holderView2.ImageView.SetImageResource(item.ImageLarge);
            holderView2.LinearLayoutTop.SetBackgroundColor(item.BackgroundColor);
            holderView2.LinearLayoutBottom.SetBackgroundColor(ColorHelper.RedHexD40918);
            return;
        }
        // Last-tile holder: same as the tile holder except that the image always scales to fit the
        // end of its view.
        GuestModalCarouselLayoutThreeViewHolder? holderView3 = holder as GuestModalCarouselLayoutThreeViewHolder;
        if (holderView3 != null)
        {
            holderView3.Title.SetStyle(activity.ApplicationContext, item.Title, FontSizeType.Size26, FontFaceType.Medium, ColorHelper.WhiteHexFFFFFF);
            holderView3.Title.TextFormatted = Html.FromHtml(item.Title, FromHtmlOptions.ModeLegacy);
            holderView3.Message.SetStyle(activity.ApplicationContext, item.Message, FontSizeType.Size14, FontFaceType.Regular, ColorHelper.WhiteHexFFFFFF);
            holderView3.Message.TextFormatted = Html.FromHtml(item.Message, FromHtmlOptions.ModeLegacy);

            holderView3.ImageView.SetImageResource(item.ImageLarge);
            holderView3.ImageView.SetScaleType(ImageView.ScaleType.FitEnd);
            holderView3.LinearLayoutTop.SetBackgroundColor(item.BackgroundColor);
            holderView3.LinearLayoutBottom.SetBackgroundColor(ColorHelper.RedHexD40918);
        }
    }
}

/// <summary>
/// Looks up the list layout's views once by ID so binding doesn't search the view tree each time. A
/// view missing from the inflated layout leaves its property null.
/// </summary>
public class GuestModalCarouselLayoutOneViewHolder : RecyclerView.ViewHolder
{
    public SelveTor.Droid.CustomWidgets.TextviewPrimary Title { get; private set; }
    public SelveTor.Droid.CustomWidgets.TextviewPrimary Message { get; private set; }
    public ImageView ImageView { get; private set; }

    public LinearLayout LinearLayout { get; set; }
    public LinearLayout LinearLayoutTop { get; set; }
    public LinearLayout LinearLayoutBottom { get; set; }

    public GuestModalCarouselLayoutOneViewHolder(View itemView) : base(itemView)
    {
        LinearLayout = itemView.FindViewById<LinearLayout>(Resource.Id.linear_layout);
        LinearLayoutTop = itemView.FindViewById<LinearLayout>(Resource.Id.linear_layout_top);
        LinearLayoutBottom = itemView.FindViewById<LinearLayout>(Resource.Id.linear_layout_bottom);
        Title = itemView.FindViewById<SelveTor.Droid.CustomWidgets.TextviewPrimary>(Resource.Id.text_title);
        Message = itemView.FindViewById<SelveTor.Droid.CustomWidgets.TextviewPrimary>(Resource.Id.textview_message);
        ImageView = itemView.FindViewById<ImageView>(Resource.Id.image_view);
    }
}
/// <summary>
/// Like the list holder, but the top container is looked up as a RelativeLayout, so the last-tile
/// layout's linear_layout_top must be one.
/// </summary>
public class GuestModalCarouselLayoutThreeViewHolder : RecyclerView.ViewHolder
{
    public SelveTor.Droid.CustomWidgets.TextviewPrimary Title { get; private set; }
    public SelveTor.Droid.CustomWidgets.TextviewPrimary Message { get; private set; }
    public ImageView ImageView { get; private set; }
    public LinearLayout LinearLayout { get; set; }
    public RelativeLayout LinearLayoutTop { get; set; }
    public LinearLayout LinearLayoutBottom { get; set; }

    public GuestModalCarouselLayoutThreeViewHolder(View itemView) : base(itemView)
    {
        LinearLayout = itemView.FindViewById<LinearLayout>(Resource.Id.linear_layout);
        LinearLayoutTop = itemView.FindViewById<RelativeLayout>(Resource.Id.linear_layout_top);
        LinearLayoutBottom = itemView.FindViewById<LinearLayout>(Resource.Id.linear_layout_bottom);
        Title = itemView.FindViewById<SelveTor.Droid.CustomWidgets.TextviewPrimary>(Resource.Id.text_title);
        Message = itemView.FindViewById<SelveTor.Droid.CustomWidgets.TextviewPrimary>(Resource.Id.textview_message);
        ImageView = itemView.FindViewById<ImageView>(Resource.Id.image_view);
    }
}
/// <summary>
/// Holder for the tile layout; its linear_layout_top view must also be a RelativeLayout.
/// </summary>
public class GuestModalCarouselLayoutTwoViewHolder : RecyclerView.ViewHolder
{
    public SelveTor.Droid.CustomWidgets.TextviewPrimary Title { get; private set; }
    public SelveTor.Droid.CustomWidgets.TextviewPrimary Message { get; private set; }
    public ImageView ImageView { get; private set; }
    public LinearLayout LinearLayout { get; set; }
    public RelativeLayout LinearLayoutTop { get; set; }
    public LinearLayout LinearLayoutBottom { get; set; }

    public GuestModalCarouselLayoutTwoViewHolder(View itemView) : base(itemView)
    {
        LinearLayout = itemView.FindViewById<LinearLayout>(Resource.Id.linear_layout);
        LinearLayoutTop = itemView.FindViewById<RelativeLayout>(Resource.Id.linear_layout_top);
        LinearLayoutBottom = itemView.FindViewById<LinearLayout>(Resource.Id.linear_layout_bottom);
        Title = itemView.FindViewById<SelveTor.Droid.CustomWidgets.TextviewPrimary>(Resource.Id.text_title);
        Message = itemView.FindViewById<SelveTor.Droid.CustomWidgets.TextviewPrimary>(Resource.Id.textview_message);
        ImageView = itemView.FindViewById<ImageView>(Resource.Id.image_view);
    }
}
