/*
 * Binds a list of promotions into preview cards inside a bottom sheet, and every row uses the same
 * layout and view holder type. OnBindViewHolder chooses one of three title arrangements based on
 * whether Title and Subtitle are present. It then loads the image, turns a link found in the text
 * into a tappable span, and shows at most one of three buttons, picked by ButtonTypeId through
 * GetButton. A button click dismisses the sheet and then opens an app intent, a URL or an in-app
 * journey, depending on which promotion fields are filled. Handlers are tracked per button
 * instance, so rebinding a recycled holder replaces a button's earlier handler instead of adding
 * another.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Net;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.BottomSheet;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using System;
using System.Collections.Generic;
using System.Linq;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Helper;

namespace SelveTor.Droid.RecycleView.Adapter
{
    class D2DPromotionPreviewAdapter : RecyclerView.Adapter
    {
        private readonly Activity _activity;
        /// <summary>
        /// The caller's list is held by reference, not copied, and both ItemCount and binding read
        /// it directly.
        /// </summary>
        private readonly List<Promotion> _promotions;
        private readonly BottomSheetDialogFragment _dialogFragment;
        /// <summary>
        /// Maps each bound button to the click handler last attached to it. Each bind creates a new
        /// lambda, so this record is the only way the next bind of the same button can detach the
        /// old one with -=.
        /// </summary>
        private readonly Dictionary<Google.Android.Material.Button.MaterialButton, EventHandler> _buttonClickHandlers = new Dictionary<Google.Android.Material.Button.MaterialButton, EventHandler>();

        public D2DPromotionPreviewAdapter(List<Promotion> promotions, Activity activity, BottomSheetDialogFragment dialogFragment, Action refreshMessages = null)
        {
            _promotions = promotions;
            _activity = activity;
            _dialogFragment = dialogFragment;
        }

        /// <summary>
        /// Every row uses the same layout, so the result never depends on position. An out-of-range
        /// position is only reported to Sentry, and the layout ID is still returned.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            if ((position < 0) || (position >= _promotions.Count))
            {
                SentryAnalyticsHelper.TrackEvent(GetType(), "'pos' is out of range of '_promotions' list.");
            }
            return Resource.Layout.promotion_preview_item;
        }

        public override int ItemCount => _promotions.Count;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // The view is inflated without attaching (false) so RecyclerView can add it itself.
            // viewType is not consulted because there is only one layout.
            View itemView = LayoutInflater.From(parent?.Context)?.Inflate(Resource.Layout.promotion_preview_item, parent, false);
            return new D2DPromotionPreviewLayoutViewHolder(itemView);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // A null or empty list binds nothing, so the holder keeps whatever it showed before.
            if (_promotions == null || _promotions.Count == 0)
                return;

            Promotion model = _promotions[position];

            if (model == null)
                return;

            if (holder is D2DPromotionPreviewLayoutViewHolder viewHolder)
            {
                // The three branches are exclusive because whitespace counts as missing. For
                // example, Title "Sale" with Subtitle " " takes the second, title-only branch.
                if (string.IsNullOrWhiteSpace(model.Title))
                {
                    viewHolder.TitleBelowImage.Visibility = ViewStates.Gone;
                    viewHolder.TitleAboveImage.Visibility = ViewStates.Gone;
                    viewHolder.Subtitle.Visibility = ViewStates.Gone;
                    FontHelper.SetStyle(_activity?.ApplicationContext, viewHolder.Message, model.Text, Library.SelveTor.Portable.Enums.FontSizeType.FourteenSp, Library.SelveTor.Portable.Enums.FontFaceType.Regular, ColorHelper.BlackHex000000);
                    // With no title, the background is cleared and clipping is turned off, so the
                    // image has square corners again even if a recycled holder was last rounded by
                    // the title-only case.
                    viewHolder.ImageView.Background = null;
                    viewHolder.ImageView.ClipToOutline = false;
                }
                else if (!string.IsNullOrWhiteSpace(model?.Title) && string.IsNullOrWhiteSpace(model?.Subtitle))
                {
                    viewHolder.TitleBelowImage.Visibility = ViewStates.Visible;
                    viewHolder.TitleAboveImage.Visibility = ViewStates.Gone;
                    viewHolder.Subtitle.Visibility = ViewStates.Gone;
                    FontHelper.SetStyle(_activity?.ApplicationContext, viewHolder.TitleBelowImage, model.Title, Library.SelveTor.Portable.Enums.FontSizeType.TwentySp, Library.SelveTor.Portable.Enums.FontFaceType.Bold, ColorHelper.BlackHex000000);

                    // The rounded background combined with ClipToOutline trims the image to the
                    // drawable's rounded outline.
                    var dr = CreateARoundedDrawableResource();
                    viewHolder.ImageView.Background = dr;
                    viewHolder.ImageView.ClipToOutline = true;
                    FontHelper.SetStyle(_activity?.ApplicationContext, viewHolder.Message, model.Text, Library.SelveTor.Portable.Enums.FontSizeType.SixteenSp, Library.SelveTor.Portable.Enums.FontFaceType.Regular, ColorHelper.RMGreyHex404044);
                }
                else if (!string.IsNullOrWhiteSpace(model?.Title) && !string.IsNullOrWhiteSpace(model?.Subtitle))
                {
                    viewHolder.TitleBelowImage.Visibility = ViewStates.Gone;
                    viewHolder.TitleAboveImage.Visibility = ViewStates.Visible;
                    // Only the above-image title is centred here. The below-image title keeps the
                    // gravity from its layout.
                    viewHolder.TitleAboveImage.Gravity = GravityFlags.CenterHorizontal;
                    viewHolder.Subtitle.Visibility = ViewStates.Visible;
                    FontHelper.SetStyle(_activity?.ApplicationContext, viewHolder.TitleAboveImage, model.Title, Library.SelveTor.Portable.Enums.FontSizeType.TwentySp, Library.SelveTor.Portable.Enums.FontFaceType.Bold, ColorHelper.BlackHex000000);
                    viewHolder.ImageView.Background = null;
                    viewHolder.ImageView.ClipToOutline = false;

                    FontHelper.SetStyle(_activity?.ApplicationContext, viewHolder.Subtitle, model.Subtitle, Library.SelveTor.Portable.Enums.FontSizeType.SixteenSp, Library.SelveTor.Portable.Enums.FontFaceType.Bold, ColorHelper.RedHexD40918);
                    FontHelper.SetStyle(_activity?.ApplicationContext, viewHolder.Message, model.Text, Library.SelveTor.Portable.Enums.FontSizeType.SixteenSp, Library.SelveTor.Portable.Enums.FontFaceType.Regular, ColorHelper.RMGreyHex333333);
                }

                if (model?.ImageBytes != null)
                {
                    // A factor of 1 keeps the decoded size, and CenterCrop then fills the view,
                    // cropping whatever overflows.
                    var bitmap = model.ImageBytes.ConvertByteArrayToBitmapScaledByFactor(1);
                    viewHolder.ImageView.SetImageBitmap(bitmap);
                }
                viewHolder.ImageView.SetScaleType(ImageView.ScaleType.CenterCrop);


                viewHolder.LinearLayoutTop.SetBackgroundColor(ColorHelper.WhiteHexFFFFFF);
                viewHolder.LinearLayoutBottom.SetBackgroundColor(ColorHelper.WhiteHexFFFFFF);

                (var prefixText, var urlText, var linkUrl) = UrlHelper.ExtractLinkFromText(model?.Text);

                // Link styling is applied only when the extracted prefix, link text and URL are
                // all non-blank. Otherwise Message keeps the plain text set above. The tap action
                // opens the linkUrl taken from this bind's text.
                if (new[] { prefixText, urlText, linkUrl }.Any(string.IsNullOrWhiteSpace) == false)
                {
                    viewHolder.Message.SetTextLink(
                        prefixText,
                        ColorHelper.RMGreyHex404044,
                        ColorHelper.RedHexD40918,
                        HyperlinkHelper.Create(prefixText, urlText, (() =>
                        {
                            LinkHelper.OpenUrl(_activity, linkUrl);
                        })),
                        Library.SelveTor.Portable.Enums.FontSizeType.SixteenSp);
                }

                // With no button type, all three buttons are hidden.
                if (model?.ButtonTypeId != null)
                {
                    var button = GetButton(viewHolder, (Library.SelveTor.Portable.Enums.PromotionButtonType)model.ButtonTypeId.Value);
                    button.Text = model.ButtonText;

                    // The handler from an earlier bind of this button is removed before the new one
                    // is added.
                    if (_buttonClickHandlers.TryGetValue(button, out var oldClickHandler))
                        button.Click -= oldClickHandler;
                    // The lambda captures this bind's model, so a tap always acts on the promotion
                    // most recently bound to the button.
                    EventHandler clickHandler = (c, e) =>
                    {
                        // The sheet is dismissed first, even when none of the targets below
                        // applies.
                        _dialogFragment?.Dismiss();

                        // ButtonNavigationUrl may hold two parts separated by '|'. "X | Y" gives
                        // url "X" and second part "Y", which takes the app-intent path. "X" alone
                        // gives a null second part, so the whole string is opened by the next
                        // branch. The second part is only checked for presence; its value is never
                        // passed on.
                        var buttonNavigationUrlArray = model.ButtonNavigationUrl?.Split('|');
                        string buttonNavigationfbUrl = buttonNavigationUrlArray?.FirstOrDefault()?.Trim();
                        string buttonNavigationfbPostcode = buttonNavigationUrlArray?.Skip(1)?.FirstOrDefault()?.Trim();

                        if (string.IsNullOrWhiteSpace(buttonNavigationfbUrl) == false &&
                        string.IsNullOrWhiteSpace(buttonNavigationfbPostcode) == false)
                        {
                            // The first part is inserted as is into the href query of the app URI.
                            var navPath = $"fb://facewebmodal/f?href={buttonNavigationfbUrl}";

                            try
                            {
                                var fbIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(navPath));
                                // SetPackage restricts the intent to that one app. If it is not
                                // installed, StartActivity throws ActivityNotFoundException, which
                                // is caught below and falls back to opening the plain URL.
                                fbIntent.SetPackage("com.facebook.katana");
                                fbIntent.AddFlags(ActivityFlags.NewTask);
                                _activity.StartActivity(fbIntent);
                            }
                            catch (ActivityNotFoundException)
                            {
                                LinkHelper.OpenUrl(_activity, buttonNavigationfbUrl);
                            }
                            catch (Exception ex)
                            {
                                // Any other failure is reported to Sentry before the same URL
                                // fallback.
                                SentryAnalyticsHelper.TrackException(GetType(), ex, $"OnBindViewHolder");
                                LinkHelper.OpenUrl(_activity, buttonNavigationfbUrl);
                            }
                        }
                        else if (string.IsNullOrWhiteSpace(model.ButtonNavigationUrl) == false)
                        {
                            // This branch also handles "X|" with an empty second part, so the raw
                            // string, including its '|', is opened.
                            LinkHelper.OpenUrl(_activity, model.ButtonNavigationUrl);
                        }
                        else if (model.ButtonJourneyTypeId != null)
                        {
                            // The in-app journey is used only when there is no navigation URL at
                            // all.
                            _activity.CreateInternalJourneyAction(
                                Library.SelveTor.Portable.Enums.FooterViewType.None,
                                buttonJourneyType: model.ButtonJourneyTypeId)?.Invoke();
                        }
                    };
                    // The handler is recorded before attaching, so the next bind of this button
                    // can remove it.
                    _buttonClickHandlers[button] = clickHandler;
                    button.Click += clickHandler;
                }
                else
                {
                    // Without a button type, the holder also hides a button left visible by a
                    // previous bind.
                    viewHolder.ButtonPrimary.Visibility = ViewStates.Gone;
                    viewHolder.ButtonSecondary.Visibility = ViewStates.Gone;
                    viewHolder.ButtonTertiary.Visibility = ViewStates.Gone;
                }
            }
        }

        /// <summary>
        /// Builds a white rectangle with a 1 px white stroke and 4 dp corners converted to pixels.
        /// If _activity is null, the radius falls back to 0 and the corners are square. In the
        /// title-only layout it becomes the ImageView background, supplying the outline that
        /// ClipToOutline clips to.
        /// </summary>
        private Drawable CreateARoundedDrawableResource()
        {
            var shape = new GradientDrawable();
            shape.SetShape(ShapeType.Rectangle);

            shape.SetStroke(1, ColorHelper.WhiteHexFFFFFF);
            shape.SetCornerRadius(_activity?.ApplicationContext.DensityToPixels(4f) ?? 0); //https://stackoverflow.com/questions/9197245/how-to-make-imageview-to-show-round-cornered-image-in-android
            shape.SetColor(ColorHelper.WhiteHexFFFFFF);

            return shape;
        }

        /// <summary>
        /// Makes only the button matching the type visible, hides the other two, and returns the
        /// visible one. Any value other than Secondary or Tertiary falls through to the primary
        /// button, including Primary itself and unrecognised numbers.
        /// </summary>
        private Google.Android.Material.Button.MaterialButton GetButton(D2DPromotionPreviewLayoutViewHolder viewHolder, Library.SelveTor.Portable.Enums.PromotionButtonType buttonTypeId)
        {
            Google.Android.Material.Button.MaterialButton button;
            switch (buttonTypeId)
            {
                case Library.SelveTor.Portable.Enums.PromotionButtonType.Secondary:
                    viewHolder.ButtonPrimary.Visibility = ViewStates.Gone;
                    viewHolder.ButtonSecondary.Visibility = ViewStates.Visible;
                    viewHolder.ButtonTertiary.Visibility = ViewStates.Gone;
                    button = viewHolder.ButtonSecondary;
                    break;

                case Library.SelveTor.Portable.Enums.PromotionButtonType.Tertiary:
                    viewHolder.ButtonPrimary.Visibility = ViewStates.Gone;
                    viewHolder.ButtonSecondary.Visibility = ViewStates.Gone;
                    viewHolder.ButtonTertiary.Visibility = ViewStates.Visible;
                    // SetPadding takes left, top, right, bottom, so only the left padding changes,
                    // to the standard_padding dimension; the other three are kept.
                    viewHolder.ButtonTertiary.SetPadding((int)_activity.GetDimension(Resource.Dimension.standard_padding), viewHolder.ButtonTertiary.PaddingTop, viewHolder.ButtonTertiary.PaddingRight, viewHolder.ButtonTertiary.PaddingBottom);
                    button = viewHolder.ButtonTertiary;
                    break;

                default:
                    viewHolder.ButtonPrimary.Visibility = ViewStates.Visible;
                    viewHolder.ButtonSecondary.Visibility = ViewStates.Gone;
                    viewHolder.ButtonTertiary.Visibility = ViewStates.Gone;
                    button = viewHolder.ButtonPrimary;
                    break;
            }

            return button;
        }
    }
}
