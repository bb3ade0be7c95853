/*
 * Binds views from the host activity to a panel that SendingRestrictionsAnimations slides open and
 * closed, using the grey overlay's visibility as the open flag. Three text links start
 * ParcelSizesActivity or ProhibitedActivity through StartActivity. StartActivity passes the
 * toolbar title, the footer type id and, when enabled, the journey type as intent extras. The
 * journeyType field picks the Torvarel event for each action, and the lookup methods give null for
 * journey types other than CollectOnADate and SendAnItem.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Application = Android.App.Application;
using Resource = SelveTor.Droid.Resource;
using Library.SelveTor.Portable.SharedResources;
using SelveTor.Droid.Activities;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Models.WebService.AppConfig;

namespace SelveTor.Droid.General
{
    /// <summary>
    /// Drives the slide-up sending-restrictions panel on the host activity. It also opens the item
    /// sizes and goods screens and logs a Torvarel event for each action. The activity's layout must
    /// contain every view id looked up in the constructor.
    /// </summary>
    public class RestrictionMenu
    {
        private readonly Android.App.Activity activity;
        private FrameLayout frame_layout_check_sending_restrictions;
        private ButtonNoBorder button_check_sending_restrictions;
        private ImageView image_view_restrictions_arrow;
        private View view_grey_sending_restrictions;
        private Space space_sending_restrictions;
        private LinearLayout linear_layout_sending_restrictions_content;
        private readonly string toolBarTitle;
        /// <summary>
        /// Stays 0 unless one of the constructors that take a footer id is used.
        /// </summary>
        private readonly int footerViewTypeId;
        private readonly JourneyType journeyType;
        /// <summary>
        /// Stays false unless a constructor that takes the flag is used.
        /// </summary>
        private readonly bool setNavigateAwayWarning;

        /// <summary>
        /// Chains through the four-argument constructor to the three-argument one, so the view
        /// lookups run before the footer id and flag are stored.
        /// </summary>
        public RestrictionMenu(Android.App.Activity activity, JourneyType journeyType, string toolBarTitle, int footerViewTypeId, bool setNavigateAwayWarning):
            this(activity, journeyType, toolBarTitle, footerViewTypeId)
        {
            this.setNavigateAwayWarning = setNavigateAwayWarning;
        }

        public RestrictionMenu(Android.App.Activity activity, JourneyType journeyType, string toolBarTitle, int footerViewTypeId) :
            this(activity, journeyType, toolBarTitle)
        {
            this.footerViewTypeId = footerViewTypeId;
        }

        public RestrictionMenu(Android.App.Activity activity, JourneyType journeyType, string toolBarTitle, bool setNavigateAwayWarning) :
            this(activity, journeyType, toolBarTitle)
        {
            this.setNavigateAwayWarning = setNavigateAwayWarning;
        }

        /// <summary>
        /// Every other constructor ends here, so the view lookups and click wiring happen once per
        /// instance.
        /// </summary>
        public RestrictionMenu(Android.App.Activity activity, JourneyType journeyType,  string toolBarTitle)
        {
            this.activity = activity;
            this.journeyType = journeyType;
            this.toolBarTitle = toolBarTitle;

            frame_layout_check_sending_restrictions = activity.FindViewById<FrameLayout>(Resource.Id.frame_layout_check_sending_restrictions);
            image_view_restrictions_arrow = activity.FindViewById<ImageView>(Resource.Id.image_view_restrictions_arrow);
            button_check_sending_restrictions = activity.FindViewById<ButtonNoBorder>(Resource.Id.button_check_sending_restrictions);

            FontHelper.SetStyle(activity, button_check_sending_restrictions, StringResource.check_sending_restrictions);
            // Each tap on the button toggles the panel, open or closed, depending on its current
            // state.
            button_check_sending_restrictions.Click += (a, c) => SendingRestrictionsAnimations();

            view_grey_sending_restrictions = activity.FindViewById<View>(Resource.Id.view_grey_sending_restrictions);
            // An empty Click handler makes the view clickable, so taps on the overlay and the
            // content are consumed instead of reaching the views behind them.
            view_grey_sending_restrictions.Click += (a, c) => { };

            linear_layout_sending_restrictions_content = activity.FindViewById<LinearLayout>(Resource.Id.linear_layout_sending_restrictions_content);
            linear_layout_sending_restrictions_content.Click += (a, c) => { };

            space_sending_restrictions = activity.FindViewById<Space>(Resource.Id.space_sending_restrictions);

            var item_sizes = activity.FindViewById<TextviewPrimary>(Resource.Id.textview_display_ite_sizes);
            // Tapping the link runs DisplayItemSizes, and the content description adds the link
            // suffix for screen readers. The two links below follow the same pattern.
            item_sizes.SetTextLink(StringResource.item_sizes, Library.SelveTor.Shared.Helper.ColorHelper.RedHexD40918, Library.SelveTor.Shared.Helper.ColorHelper.WarmRedHexB70D12, new Action(DisplayItemSizes), linkTextIsTruncated:true);
            item_sizes.ContentDescription = StringResource.item_sizes + AccessibilityResource.link;

            var restricted_goods = activity.FindViewById<TextviewPrimary>(Resource.Id.textview_display_restricted_goods);
            restricted_goods.SetTextLink(StringResource.restricted_goods, Library.SelveTor.Shared.Helper.ColorHelper.RedHexD40918, Library.SelveTor.Shared.Helper.ColorHelper.WarmRedHexB70D12, new Action(DisplayRestrictedGoods), linkTextIsTruncated:true);
            restricted_goods.ContentDescription = StringResource.restricted_goods + AccessibilityResource.link;

            var prohibited_goods = activity.FindViewById<TextviewPrimary>(Resource.Id.textview_display_prohibited_goods);
            prohibited_goods.SetTextLink(StringResource.prohibited_goods, Library.SelveTor.Shared.Helper.ColorHelper.RedHexD40918, Library.SelveTor.Shared.Helper.ColorHelper.WarmRedHexB70D12, new Action(DisplayProhibitedGoods), linkTextIsTruncated:true);
            prohibited_goods.ContentDescription = StringResource.prohibited_goods + AccessibilityResource.link;
        }

        private void SendingRestrictionsAnimations()
        {
            // Duration in milliseconds, used for both the open and close slides.
            var duration = 150;

            int height = (int)activity.Resources.GetDimension(Resource.Dimension.restriction_panel_height);

            // A visible grey overlay means the panel is open, so this branch closes it.
            if (view_grey_sending_restrictions.Visibility == ViewStates.Visible)
            {
                // Slides down from the laid-out position by the panel height, for example from
                // offset 0 to 300 when the dimension is 300 px. With FillAfter false, the views
                // snap back afterwards, by which time the end handler has hidden the content.
                var animation_close = new TranslateAnimation(0, 0, 0, height) { Duration = duration, FillAfter = false };

                animation_close.AnimationEnd += (a, c) =>
                {
                    image_view_restrictions_arrow.SetImageResource(Resource.Drawable.up_arrow);
                    view_grey_sending_restrictions.Visibility = ViewStates.Gone;
                    linear_layout_sending_restrictions_content.Visibility = ViewStates.Gone;
                    space_sending_restrictions.Visibility = ViewStates.Visible;
                };
                // The overlay goes invisible as the slide starts, so the dimming vanishes before
                // the panel moves.
                animation_close.AnimationStart += (a, c) => { view_grey_sending_restrictions.Visibility = ViewStates.Invisible; };

                // The same animation object is started on both the frame and the content so that
                // they move together.
                frame_layout_check_sending_restrictions.StartAnimation(animation_close);
                linear_layout_sending_restrictions_content.StartAnimation(animation_close);
                return;
            }
            
            // An event is logged only when opening, never when closing.
            Library.SelveTor.Shared.Torvarel.TorvarelHelper.TrackEvent(activity.Application, GetSendingRestrictionTorvarelType());

            // Starts one panel height below the final position and slides up into place.
            var animation_open = new TranslateAnimation(0, 0, height, 0) { Duration = duration, FillAfter = false };
            animation_open.AnimationEnd += (a, c) =>
            {
                image_view_restrictions_arrow.SetImageResource(Resource.Drawable.down_arrow);
                view_grey_sending_restrictions.Visibility = ViewStates.Visible;
                // Once the panel is open, the overlay is kept out of accessibility so that screen
                // readers skip it.
                view_grey_sending_restrictions.ImportantForAccessibility = ImportantForAccessibility.No;
                space_sending_restrictions.Visibility = ViewStates.Gone;
            };
            // The content is made visible as the slide starts, so it can be seen while moving in.
            animation_open.AnimationStart += (a, c) => { linear_layout_sending_restrictions_content.Visibility = ViewStates.Visible; };

            linear_layout_sending_restrictions_content.StartAnimation(animation_open);
            frame_layout_check_sending_restrictions.StartAnimation(animation_open);
        }

        private TorvarelEventType GetSendingRestrictionTorvarelType()
        {
            return journeyType switch
            {
                JourneyType.CollectOnADate => TorvarelViewType.ConsumerCollectionsBookCollectionSummary.CheckSendingRestrictionsEvent,
                JourneyType.SendAnItem => TorvarelViewType.SendAnItem_ItemDetails_ItemWeight.CheckSendingRestrictionsEvent,
                _ => null,
            };
        }

        private void DisplayItemSizes()
        {
            Library.SelveTor.Shared.Torvarel.TorvarelHelper.TrackEvent(activity.Application, GetDisplaySizeTorvarelType());
            // Opens the item sizes screen, carrying the extras that StartActivity adds.
            StartActivity(typeof(ParcelSizesActivity));
        }

        private TorvarelEventType GetDisplaySizeTorvarelType()
        {
            return journeyType switch
            {
                JourneyType.CollectOnADate => TorvarelViewType.ConsumerCollectionsBookCollectionSummary.ItemSizesEvent,
                JourneyType.SendAnItem => TorvarelViewType.SendAnItem_ItemDetails_ItemWeight.ItemSizesEvent,
                _ => null,
            };
        }

        private void DisplayRestrictedGoods()
        {
            Library.SelveTor.Shared.Torvarel.TorvarelHelper.TrackEvent(activity.Application, GetDisplayRestrictedGoodsTorvarelType());
            // Restricted and prohibited goods open the same activity. Only the Torvarel event
            // differs.
            StartActivity(typeof(ProhibitedActivity));
        }

        private TorvarelEventType GetDisplayRestrictedGoodsTorvarelType()
        {
            return journeyType switch
            {
                JourneyType.CollectOnADate => TorvarelViewType.ConsumerCollectionsBookCollectionSummary.RestrictedGoodsEvent,
                JourneyType.SendAnItem => TorvarelViewType.SendAnItem_ItemDetails_ItemWeight.RestrictedGoodsEvent,
                _ => null,
            };
        }

        private void DisplayProhibitedGoods()
        {
            Library.SelveTor.Shared.Torvarel.TorvarelHelper.TrackEvent(activity.Application, GetDisplayProhibitedGoodsTorvarelType());
            StartActivity(typeof(ProhibitedActivity));
        }

        private TorvarelEventType GetDisplayProhibitedGoodsTorvarelType()
        {
            return journeyType switch
            {
                JourneyType.CollectOnADate => TorvarelViewType.ConsumerCollectionsBookCollectionSummary.ProhibitedGoodsEvent,
                JourneyType.SendAnItem => TorvarelViewType.SendAnItem_ItemDetails_ItemWeight.ProhibitedGoodsEvent,
                _ => null,
            };
        }

        private void StartActivity(Type activityType)
        {
            var intent = new Intent(activity, activityType);
            // The started activity reads these extras by key. The footer id is 0 when no
            // constructor supplied it.
            intent.PutExtra("tv_title", toolBarTitle);
            intent.PutExtra("footer_type_id", footerViewTypeId);

            if (setNavigateAwayWarning)
            {
                // The journey type is sent as its int value, and only when setNavigateAwayWarning
                // is true, so without the flag the key is absent from the intent.
                intent.PutExtra("web_navigate_away_jpurney_type", (int)journeyType);
            }

            activity.StartActivity(intent);
        }
    }
}
