/*
 * Drives one tracking card embedded in a parent view, outside any RecyclerView. The constructor
 * looks up the card's child views once and sets their single-line and ellipsis behaviour.
 * CreateWidget can be called repeatedly to fill the card in one of two modes: a tracked mail piece
 * (ID, product name, status and sender logo) or an empty prompt to add a first item. Each call
 * also stores the action a tap should run. _activity and _widgetAction are replaced on each call,
 * and the click handler reads the latest action when the card is tapped.
 */
#nullable disable
using System;
using System.Runtime;
using Android.Content;
using Android.Views;
using Android.Widget;
using Google.Android.Material.Card;
using Library.SelveTor.Portable.Enums;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Utils;
using SelveTor.Droid.Activities;
using Library.SelveTor.Shared.Helper;
using Java.Lang;
using Android.App;
using Android.Animation;
using Library.SelveTor.Portable.SharedResources;

namespace SelveTor.Droid.SharedViews
{
    public class TrackingWidgetView
    {
        LinearLayoutSingleClick _llCardContainer;
        FrameLayoutInnerShadow _flInnerShadow;
        ImageviewPrimary _no_tracking_icon;
        TextviewPrimary _tvTitle;
        TextviewPrimary _tvSubtitle;
        TextviewPrimary _tvStatus;
        TextviewPrimary _tvLink;
        ImageView _ivIcon;
        /// <summary>
        /// The sender logo block is public and is shown or hidden by CreateWidget depending on the
        /// mode.
        /// </summary>
        public RelativeLayout RlSenderLogo;       
        System.Action _widgetAction;
        Activity _activity;

        public TrackingWidgetView(Activity activity, View parentView)
        {
            _activity = activity;

            // All child views are looked up under my_tracking_card_container, so the parent view
            // must contain that card.
            var container = parentView.FindViewById<MaterialCardView>(Resource.Id.my_tracking_card_container);
            _llCardContainer = container.FindViewById<LinearLayoutSingleClick>(Resource.Id.ll_tracking_widget_card);
            _flInnerShadow = container.FindViewById<FrameLayoutInnerShadow>(Resource.Id.flInnerShadow);          
            _no_tracking_icon = container.FindViewById<ImageviewPrimary>(Resource.Id.no_tracking_widget_icon);
            _tvTitle = container.FindViewById<TextviewPrimary>(Resource.Id.tv_main_text);
            _tvSubtitle = container.FindViewById<TextviewPrimary>(Resource.Id.tv_sub_text);
            _tvStatus = container.FindViewById<TextviewPrimary>(Resource.Id.tv_status);
            _tvLink = container.FindViewById<TextviewPrimary>(Resource.Id.tv_more_info);
            RlSenderLogo = container.FindViewById<RelativeLayout>(Resource.Id.rl_sender_img);
            _ivIcon = container.FindViewById<ImageView>(Resource.Id.iv_tracking_widget_icon);

            _tvTitle.RemoveBasicStyle();
            _tvTitle.SetSingleLine();
            _tvTitle.EllipsizeAtEnd();
            _tvSubtitle.RemoveBasicStyle();
            _tvSubtitle.SetSingleLine();
            _tvSubtitle.EllipsizeAtEnd();
            FontHelper.SetStyle(activity, _tvStatus, string.Empty, FontSizeType.Pt16, FontFaceType.Book, ColorHelper.BlackHex2A2A2D);
            _tvStatus.RemoveBasicStyle();
            _tvStatus.SetSingleLine();
            _tvStatus.EllipsizeAtEnd();
            _tvLink.RemoveBasicStyle();
            _tvLink.EllipsizeAtEnd();
        }

        /// <summary>
        /// With hasTrackingItems false (the default), mailPiece is ignored and the empty-state
        /// prompt is shown.
        /// </summary>
        public void CreateWidget(Activity activity, MailPieces mailPiece, System.Action widgetAction, bool hasTrackingItems = false)
        {
            // This replaces the activity given to the constructor, so the HomeMainMenuActivity
            // check below uses the caller's latest activity.
            _activity = activity;
            _widgetAction = widgetAction;

            // Title and subtitle colours depend on the mode, with darker text for a tracked item
            // and greys for the prompt. The style is applied with empty text, and the real text is
            // assigned afterwards.
            FontHelper.SetStyle(activity, _tvTitle, string.Empty, FontSizeType.Pt16, FontFaceType.Book,
                hasTrackingItems ? ColorHelper.BlackHex2A2A2D : ColorHelper.RMGreyHex404044); //Row 1 BOOK 16pt 2A2A2D
            FontHelper.SetStyle(activity, _tvSubtitle, string.Empty, FontSizeType.Pt16, FontFaceType.Bold,
                hasTrackingItems ? ColorHelper.BlackHex2A2A2D : ColorHelper.GreyHex666666); //Row 2 ND 16pt 2A2A2D

            if (hasTrackingItems)
            {
                // A null mail piece in tracked mode returns after the colour change only. The
                // previous text, link, visibility and click action are left as they were.
                if (mailPiece == null)
                    return;

                _tvTitle.Text = mailPiece.MailPieceId.ToString();
                // ProductName may come through as null because of the null-conditional, and is
                // then passed on to the trademark replacement.
                _tvSubtitle.Text = Utilities.ReplaceUnicodeTrademarks(mailPiece.Summary?.ProductName);

                // Status text and logo come from HomeMainMenuActivity only; under another activity
                // the status keeps its previous text.
                if (_activity is HomeMainMenuActivity act)
                {
                    //set status text here
                    _tvStatus.Text = act.GetStatusDescription(mailPiece);
                    act.GetSenderLogo(mailPiece, _ivIcon);
                }

                RlSenderLogo.Visibility = ViewStates.Visible;
                // Visibility follows the text that ended up in each view, so an empty product name
                // or status hides that row.
                _tvSubtitle.Visibility = string.IsNullOrWhiteSpace(_tvSubtitle.Text) ? ViewStates.Gone : ViewStates.Visible;
                _tvStatus.Visibility = string.IsNullOrWhiteSpace(_tvStatus.Text) ? ViewStates.Gone : ViewStates.Visible;
                _no_tracking_icon.Visibility = ViewStates.Gone;

                FontHelper.SetStyle(activity, _tvLink, StringResource.more_info, FontSizeType.Pt16, FontFaceType.Book,
                    ColorHelper.RedHexD40918, isUnderline: true); //Row 3 Link ND 16pt Red D40918
            }
            else
            {
                // In empty-state mode the status row and sender logo are hidden, and the
                // add-first-tracking image is shown in their place.
                _tvTitle.Text = StringResource.track_deliveries;  //Row 1 STXINformed 16pt 2A2A2D
                _tvSubtitle.Text = StringResource.add_a_tracking_; //Row 2 STXINformed 16pt 2A2A2D
                _tvStatus.Visibility = ViewStates.Gone;
                RlSenderLogo.Visibility = ViewStates.Gone;
                _no_tracking_icon.Visibility = ViewStates.Visible;
                _no_tracking_icon.SetImageResource(Resource.Drawable.addfirsttracking);

                FontHelper.SetStyle(activity, _tvLink, StringResource.track_an_item, FontSizeType.Pt16, FontFaceType.Book,
                    ColorHelper.RedHexD40918, isUnderline: true); //Row 3 Link ND 16pt Red D40918
            }

            // The container is set as the inner shadow's viewBelow on every call, in both modes.
            _flInnerShadow.viewBelow = _llCardContainer;

            // Removing the handler before adding it keeps exactly one subscription, however many
            // times CreateWidget runs. Removing a handler that is not attached does nothing.
            _llCardContainer.Click -= Tracking_widget_card_Click;
            _llCardContainer.Click += Tracking_widget_card_Click;
        }

        /// <summary>
        /// Runs whichever action the most recent CreateWidget stored; if none was stored, the tap
        /// does nothing.
        /// </summary>
        void Tracking_widget_card_Click (object sender, System.EventArgs e)
        {
            _widgetAction?.Invoke();
        }
    }
}
