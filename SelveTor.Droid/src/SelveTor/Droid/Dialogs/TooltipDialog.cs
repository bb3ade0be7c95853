using Android.Content;
using Android.Views;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;

namespace SelveTor.Droid.Dialogs
{
    /// <summary>
    /// The app's message dialog: a title, a text that may hold links, and up to three buttons
    /// added before Show. A button runs its action after the dialog has closed.
    /// </summary>
    public class TooltipDialog
    {
        private readonly Context context;
        private readonly string titleString;
        private readonly string contentString;
        private readonly HyperlinkHelper[] contentLinks;
        private readonly bool canClose;
        private readonly bool useClickableUrl;
        private readonly View customTitle;
        private readonly Action dismissClicked;
        private readonly bool showScrolledToTheBottom;
        private readonly FontSizeType? contentFontSize;
        private readonly bool dismissOnTouchOutside;
        private readonly bool boldContent;

        /// <summary>
        /// A null text means that button is not shown; adding the same kind again replaces it, so
        /// there is at most one of each.
        /// </summary>
        private (string text, Action action) positiveButton;
        private (string text, Action action) negativeButton;
        private (string text, Action action) neutralButton;
        /// <summary>
        /// Set only by Show; Dismiss before Show does nothing.
        /// </summary>
        private AlertDialog dialog;

        /// <summary>
        /// stringFormatted is a text already formatted by the caller, shown when contentString is
        /// not given. canClose lets back dismiss the dialog, and dismissClicked then runs;
        /// useClickableUrl turns web addresses in the text into links.
        /// </summary>
        public TooltipDialog(Context activity, string titleString = null, string contentString = null, HyperlinkHelper contentSpanned = null,
            string stringFormatted = null, bool canClose = true, bool useClickableUrl = true, View customTitle = null, Action dismissClicked = null,
            bool showScrolledToTheBottom = false, FontSizeType? contentFontSize = null, bool dismissOnTouchOutside = true, bool boldContent = false)
        {
            this.context = activity;
            this.titleString = titleString;
            // When both are given, contentString wins and stringFormatted is ignored.
            this.contentString = contentString ?? stringFormatted;
            // A single link is wrapped in a one-item array so both constructors fill the same
            // field.
            this.contentLinks = contentSpanned == null ? null : new[] { contentSpanned };
            this.canClose = canClose;
            this.useClickableUrl = useClickableUrl;
            this.customTitle = customTitle;
            this.dismissClicked = dismissClicked;
            this.showScrolledToTheBottom = showScrolledToTheBottom;
            this.contentFontSize = contentFontSize;
            this.dismissOnTouchOutside = dismissOnTouchOutside;
            this.boldContent = boldContent;
        }

        /// <summary>
        /// A text carrying several links.
        /// </summary>
        public TooltipDialog(Context activity, string titleString, string contentString, HyperlinkHelper[] contentSpanned,
            bool showScrolledToTheBottom, bool dismissOnTouchOutside, View customTitle, Action dismissClicked)
            : this(activity, titleString, contentString, null, null, true, false, customTitle, dismissClicked, showScrolledToTheBottom, null, dismissOnTouchOutside)
        {
            // Set after the chained constructor, replacing the null it stored. That constructor
            // passes useClickableUrl false, so without links no web address becomes clickable.
            this.contentLinks = contentSpanned;
        }

        /// <summary>
        /// Must be called before Show; Show reads the button fields only once, so a later call does
        /// not change a dialog already shown.
        /// </summary>
        public void AddPositiveButton(Context context, string text, Action action)
        {
            positiveButton = (text, action);
        }

        public void AddNegativeButton(Context context, string text, Action action = null)
        {
            negativeButton = (text, action);
        }

        public void AddNeutralButton(Context context, string text, Action action = null)
        {
            neutralButton = (text, action);
        }

        public void Show()
        {
            // Showing a dialog on a finishing or destroyed activity fails for lack of a valid
            // window, so Show then does nothing. A context that is not an activity skips this
            // check.
            if (context is Android.App.Activity activity && (activity.IsFinishing || activity.IsDestroyed))
            {
                return;
            }

            var builder = new AlertDialog.Builder(context);

            // With a custom title the text title is left out, so the two never show together; the
            // custom view is placed at the top of the content instead.
            if (!string.IsNullOrEmpty(titleString) && customTitle == null)
            {
                builder.SetTitle(titleString);
            }

            builder.SetView(CreateContentView());
            // Buttons dismiss rather than cancel, so dismissClicked runs only on back or an
            // outside tap, never after a button. With canClose false it never runs.
            builder.SetCancelable(canClose);

            // A dialog given no button still gets OK, so it can always be closed.
            if (positiveButton.text == null && negativeButton.text == null && neutralButton.text == null)
            {
                // The default is stored in positiveButton, so showing the same instance again
                // keeps it.
                positiveButton = (StringResource.ok, null);
            }

            if (positiveButton.text != null)
            {
                // Copied to a local so the listener keeps the action held at Show time rather than
                // reading the field later.
                var action = positiveButton.action;
                builder.SetPositiveButton(positiveButton.text, (s, e) => action?.Invoke());
            }

            if (negativeButton.text != null)
            {
                var action = negativeButton.action;
                builder.SetNegativeButton(negativeButton.text, (s, e) => action?.Invoke());
            }

            if (neutralButton.text != null)
            {
                var action = neutralButton.action;
                builder.SetNeutralButton(neutralButton.text, (s, e) => action?.Invoke());
            }

            dialog = builder.Create();
            // An outside tap closes the dialog only when canClose is also true;
            // dismissOnTouchOutside alone is not enough.
            dialog.SetCanceledOnTouchOutside(canClose && dismissOnTouchOutside);
            dialog.CancelEvent += (s, e) => dismissClicked?.Invoke();
            dialog.Show();
        }

        public void Dismiss()
        {
            dialog?.Dismiss();
        }

        private View CreateContentView()
        {
            var layout = new LinearLayout(context) { Orientation = Orientation.Vertical };
            // 24 dp converted to pixels and truncated, e.g. 72 px at density 3.0; the top gets
            // half (36 px) and the bottom none.
            int padding = (int)(24 * context.Resources.DisplayMetrics.Density);
            layout.SetPadding(padding, padding / 2, padding, 0);

            if (customTitle != null)
            {
                layout.AddView(customTitle);
            }

            // The text sits in a ScrollView so a long message scrolls inside the dialog.
            var scrollView = new ScrollView(context);
            var content = new TextviewPrimary(context);
            scrollView.AddView(content);
            layout.AddView(scrollView);

            var fontSize = contentFontSize ?? FontSizeType.Medium;
            // An empty string is used when there is no content, so the text view is always styled.
            FontHelper.SetStyle(context, content, contentString ?? string.Empty, fontSize, boldContent ? FontFaceType.Bold : FontFaceType.Regular, ColorHelper.BlackHex2A2A2D);

            // Explicit links take precedence; web addresses are made clickable only when no links
            // were given.
            if (contentLinks != null && contentLinks.Length > 0)
            {
                content.SetTextLink(contentString, ColorHelper.BlackHex2A2A2D, ColorHelper.RedHexD40918, contentLinks, fontSize: fontSize);
            }
            else if (useClickableUrl && !string.IsNullOrEmpty(contentString))
            {
                content.SetTextHyperlinks(contentString, ColorHelper.BlackHex2A2A2D, ColorHelper.RedHexD40918);
            }

            if (showScrolledToTheBottom)
            {
                // Posted so the scroll runs after layout, once the content height is known; called
                // straight away, there would be nothing to scroll yet.
                scrollView.Post(() => scrollView.FullScroll(FocusSearchDirection.Down));
            }

            return layout;
        }

        #region Static shortcuts
        /// <summary>
        /// A message with an OK button; the text may carry one link.
        /// </summary>
        public static void Show(Context context, string title, string dialogMessage, HyperlinkHelper contentSpanned = null)
        {
            new TooltipDialog(context, title, dialogMessage, contentSpanned).Show();
        }

        /// <summary>
        /// A message in the given text size; viewType, when given, is reported as the view shown.
        /// </summary>
        public static void Show(Context context, string title, string message, TorvarelViewType viewType, FontSizeType fontSizeType)
        {
            // Tracking needs the Application, so only an activity context is reported; any other
            // context still shows the dialog.
            if (viewType != null && context is Android.App.Activity activity)
            {
                TorvarelHelper.TrackView(activity.Application, viewType);
            }

            new TooltipDialog(context, title, message, contentFontSize: fontSizeType).Show();
        }

        /// <summary>
        /// A message whose OK button runs okAction; it can't be dismissed any other way.
        /// </summary>
        public static void ShowOkDialog(Android.App.Activity activity, string title, string message, Action okAction)
        {
            var dialog = new TooltipDialog(activity, title, message, canClose: false);
            dialog.AddPositiveButton(activity, StringResource.ok, okAction);
            dialog.Show();
        }
        #endregion
    }
}
