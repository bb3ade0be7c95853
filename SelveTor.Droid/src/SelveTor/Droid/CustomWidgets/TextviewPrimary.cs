/*
 * TextView that gives every context-based constructor a base look: no all caps, 8 px padding and
 * 1.2 line spacing. It also offers ways to fill itself with styled text. Links come either from
 * HyperlinkHelper positions, from [text](url) markup, from a "(…)" section, or as a click on the
 * whole view. Other methods bold **…** sections or put a drawable in place of a tag. The stored
 * context feeds FontHelper and is cast to Activity to open URLs; the JNI constructor leaves it
 * null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.CustomWidgets
{
    public class TextviewPrimary : TextView
    {
        Context context;
        /// <summary>
        /// Handler added by the whole-view SetTextLink overload, kept so the next call can detach
        /// it.
        /// </summary>
        EventHandler clickHandler;
        protected TextviewPrimary(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public TextviewPrimary(Context context) : base(context)
        {
            this.context = context;
            BasicStyle();
        }

        public TextviewPrimary(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            this.context = context;
            BasicStyle();
        }

        public TextviewPrimary(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            this.context = context;
            BasicStyle();
        }

        public TextviewPrimary(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            this.context = context;
            BasicStyle();
        }

        void BasicStyle()
        {
            SetAllCaps(false);
            SetPadding(8, 8, 8, 8);
            SetLineSpacing(0, 1.2f);
        }

        public void RemoveBasicStyle()
        {
            SetPadding(0, 0, 0, 0);
            SetLineSpacing(0, 1f);
        }

        ColorStateList CrerateTextSelector(Color normal, Color pressed)
        {
            // ColorStateList takes the first matching row, so the pressed row must come first; the
            // empty row matches every state and serves as the fallback.
            int[][] states = new int[][] {
                new int[] { Android.Resource.Attribute.StatePressed},
                new int[] {}
            };
            int[] colors = new int[] {
                pressed,
                normal
            };
            ColorStateList myList = new ColorStateList(states, colors);
            return myList;
        }

        /// <summary>
        /// Font size falls back to MediumHigh when none is given.
        /// </summary>
        void SetDefaultFont(Color normal, FontSizeType? size = null)
        {
            FontHelper.SetStyle(context, this, size: size ?? FontSizeType.MediumHigh, normal: normal);
        }

        /// <summary>
        /// Sets text, font and colours in one call; a null text clears the view.
        /// </summary>
        public void SetStyle(string text, FontSizeType fontSize, FontFaceType typeface, Color textColor, Color? backgroundColor = null)
        {
            FontHelper.SetStyle(context, this, text, fontSize, typeface, textColor, backgroundColor);
        }

        /// <summary>
        /// As SetStyle, reading the font sizes through the given context (for rows styled before
        /// the view is attached to a screen).
        /// </summary>
        public void SetStyle(Context context, string text, FontSizeType fontSize, FontFaceType typeface, Color textColor)
        {
            FontHelper.SetStyle(context, this, text, fontSize, typeface, textColor);
        }

        /// <summary>
        /// Keeps the text on one line and ends it with an ellipsis when it does not fit.
        /// </summary>
        public void EllipsizeAtEnd()
        {
            SetMaxLines(1);
            Ellipsize = TextUtils.TruncateAt.End;
        }

        public void SetTextLink(string text, Action action)
        {
            SetTextLink(text, ColorHelper.RedHexD40918, ColorHelper.LightRedHexE14D55, action);
        }

        public void SetTextLink(string text, Color normal, Color link, HyperlinkHelper hyperlink, FontSizeType? fontSize = null)
        {
            SetTextLink(text, normal, link, new HyperlinkHelper[] { hyperlink }, fontSize: fontSize);
        }

        public void SetTextLink(string text, Color normal, Color link, HyperlinkHelper hyperlink, string boldText, FontSizeType? fontSize = null)
        {
            SetTextLink(text, normal, link, new HyperlinkHelper[] { hyperlink }, boldText, fontSize);
        }

        public void SetStringStyleColor(string text, Color textColor, string coloredText, bool bold = false, bool ignoreCase = false)
        {
            // Colours only the first occurrence. When coloredText is not found, or either string
            // is empty, the view's text is left unchanged.
            if (!string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(coloredText))
            {
                var start = ignoreCase ? text.IndexOf(coloredText, StringComparison.OrdinalIgnoreCase) : text.IndexOf(coloredText);
                SpannableString ss = new SpannableString(text);
                if (start == -1) return;
                ss.SetSpan(new ForegroundColorSpan(textColor), start, start + coloredText.Length, SpanTypes.ExclusiveExclusive);
                if (bold)
                {
                    ss.SetSpan(new StyleSpan(TypefaceStyle.Bold), start, start + coloredText.Length, SpanTypes.ExclusiveExclusive);
                }
                SetText(ss, BufferType.Spannable);
            }
        }

        public void SetServiceMessageText(string text, Color normal, FontSizeType? fontSize = null,bool isBold = false)
        {
            if (fontSize.HasValue)
            {
                SetDefaultFont(normal, fontSize);
            }
            else
            {
                SetDefaultFont(normal);
            }

            if (string.IsNullOrEmpty(text)) Text = string.Empty;
            else
            {
                // Matches "**" followed by one or more non-asterisk characters and then "**",
                // capturing the inner text.
                var pattern = @"\*\*([^*]+)\*\*";
                var regex = new Regex(pattern);
                var matches = regex.Matches(text);

                // Example with isBold: "Pay **now** today" becomes "Pay now today", with bold on
                // 4..7. Each match is looked up in the stripped text with IndexOf, so a repeated
                // phrase bolds its first occurrence each time.
                if (matches != null && matches.Any() && isBold)
                {
                    // use break text to text with * removed
                    var cleanText = text.Replace("**", "");
                    // replace text therefore the text unset and all the ** is removed
                    SpannableString ss = new SpannableString(cleanText);
                    foreach (Match match in matches)
                    {
                        try
                        {
                            var substring = match.Groups[1].Value;
                            if (!string.IsNullOrWhiteSpace(substring))
                            {
                                var start = cleanText.IndexOf(substring);
                                ss.SetSpan(new StyleSpan(TypefaceStyle.Bold),
                                    start,
                                    start + substring.Length,
                                    SpanTypes.ExclusiveExclusive);
                            }
                        }
                        catch (Exception ex)
                        {
                            // do nothing
                        }
                    }

                    SetText(ss, BufferType.Spannable);
                }
                else if (matches != null && matches.Any() && !isBold)
                {
                    // remove ** in the text and show normal text
                    Text = text.Replace("**", "");
                }
                else
                {
                    Text = text;
                }
            }
        }

        /// <summary>
        /// Each HyperlinkHelper gives a span from item.start to item.length, so length acts as the
        /// end index here. A tap runs item.action, or else opens item.url through the context cast
        /// to Activity. The image tag, if any, is placed first, on the text after the trademark
        /// replacement.
        /// </summary>
        public void SetTextLink(string text, Color normal, Color link, HyperlinkHelper[] linkArray, string boldText = null, FontSizeType? fontSize = null, string tagForImage = null, int imageId = 0, Action imageAction = null)
        {
            if (fontSize.HasValue)
            {
                SetDefaultFont(normal, fontSize);
            }
            else
            {
                SetDefaultFont(normal);
            }

            if (string.IsNullOrEmpty(text)) Text = string.Empty;
            else
            {
                // Transparent highlight stops the tapped link from being painted with a selection
                // colour.
                SetHighlightColor(Color.Transparent);
                text = Utilities.ReplaceUnicodeTrademarks(text);
                var span = new SpannableString(text);

                if (!string.IsNullOrEmpty(tagForImage) && imageId > 0)
                {
                    span = GetSpannableStringWithImage(span, text, imageId, tagForImage, true, imageAction);
                }

                if (linkArray != null && linkArray.Length > 0)
                {
                    foreach (var item in linkArray)
                    {
                        // Items whose start is not below their end are skipped.
                        if (item != null && item.start < item.length)
                        {
                            span.SetSpan(
                                new LinkAction(link, () =>
                                {
                                    if (item.action != null) item.action?.Invoke();
                                    else LinkHelper.OpenUrl(((Android.App.Activity)context), item.url);
                                }),
                                item.start, item.length, SpanTypes.ExclusiveExclusive);
                        }
                    }

                    // Bold styling applies only when at least one link is given. It covers only
                    // the first occurrence of boldText, and missing text is skipped.
                    if (!string.IsNullOrEmpty(boldText))
                    {
                        var start = text.IndexOf(boldText);
                        if (start >= 0)
                            span.SetSpan(new StyleSpan(TypefaceStyle.Bold), start, start + boldText.Length, SpanTypes.ExclusiveExclusive);
                    }

                    if (span == null)
                    {
                        Text = text;
                    }
                    else
                    {
                        // Without LinkMovementMethod the ClickableSpans would not receive taps.
                        MovementMethod = LinkMovementMethod.Instance;
                        SetText(span, BufferType.Spannable);
                    }
                }
                else
                {
                    Text = text;
                }
            }
        }

        /// <summary>
        /// Places a drawable over the first occurrence of tagForImage. Example: in "Tap {i} here"
        /// with tag "{i}", parts[0] is "Tap ", so the span covers 4..7. When imageAction is given,
        /// the same range also gets a clickable span. Span failures are reported to analytics, and
        /// the spannable is returned with whatever spans were already set.
        /// </summary>
        private SpannableString GetSpannableStringWithImage(SpannableString spannable, string text, int imageId, string tagForImage, bool isBottomAligned = false, Action imageAction = null)
        {
            Drawable d = ContextCompat.GetDrawable(context, imageId);
            // ImageSpan draws with the drawable's bounds, so they are set to its minimum size
            // here.
            d?.SetBounds(0, 0, d.MinimumWidth, d.MinimumHeight);
            if (tagForImage != null && d != null)
            {
                var index = text.IndexOf(tagForImage);
                if (index >= 0 && index < text.Length)
                {
                    var parts = text.Split(tagForImage);
                    if (parts.Length > 1)
                    {
                        int start = parts[0].Length;
                        int end = start + tagForImage.Length;

                        try
                        {
                            if (isBottomAligned)
                                spannable.SetSpan(new ImageSpan(d, SpanAlign.Bottom), start, end, SpanTypes.ExclusiveExclusive);
                            else spannable.SetSpan(new ImageSpan(d, SpanAlign.Baseline), start, end, SpanTypes.ExclusiveExclusive);

                            if (imageAction != null)
                            {
                                CallbackClickableSpan spannable1 = new CallbackClickableSpan(imageAction);
                                spannable.SetSpan(spannable1, start, end, SpanTypes.ExclusiveExclusive);
                            }
                        }
                        catch (Exception ex)
                        {
                            MsAppCentreAnalyticsHelper.TrackException(GetType(), ex, nameof(GetSpannableStringWithImage));
                        }
                    }
                }
            }
            return spannable;
        }

        public void SetTextLink(string text, Color normal, Color pressed, string url, FontSizeType? size = null)
        {
            SetTextLink(text, normal, pressed, () => LinkHelper.OpenUrl(((Android.App.Activity)context), url), size);
        }

        /// <summary>
        /// Makes the whole view the link. Text colour switches through the pressed/normal selector,
        /// and the text is underlined by default. The tap goes through the view's Click event, not
        /// a span. An empty text clears the view but leaves any earlier handler attached.
        /// </summary>
        public void SetTextLink(string text, Color normal, Color pressed,
        Action action, FontSizeType? size = null,
        bool isBoldFontFace = false, bool isUnderlined = true, bool linkTextIsTruncated = false)
        {
            if (isBoldFontFace)
            {
                FontHelper.SetStyle(context, this,
                    size: size ?? FontSizeType.MediumHigh,
                    typeface: FontFaceType.Bold,
                    normal: normal);
            }
            else
            {
                SetDefaultFont(normal, size);
            }
            SetTextColor(CrerateTextSelector(normal, pressed));
            if (linkTextIsTruncated)
            {
                EllipsizeAtEnd();
            }
            if (string.IsNullOrEmpty(text)) Text = string.Empty;
            else
            {
                SetHighlightColor(Color.Transparent);
                text = Utilities.ReplaceUnicodeTrademarks(text);
                var span = new SpannableString(text);
                if (isUnderlined)
                    span.SetSpan(new UnderlineSpan(), 0, span.Length(), 0);
                TextFormatted = span;
                // Each call replaces the handler added by the previous call.
                if (clickHandler != null) base.Click -= clickHandler;
                clickHandler = ClickEvent(action);
                base.Click += clickHandler;
            }
        }

        EventHandler ClickEvent(Action action)
        {
            return (a, c) =>
            {
                action?.Invoke();
            };
        }
        public void SetTextHyperlinks(string text, Color normal, Color link, FontFaceType typeface, FontSizeType size, Color? background = null, Context activity = null)
        {
            // Replaces the stored context, so later link taps in this view cast this one to
            // Activity.
            if (activity != null)
                context = activity;
            FontHelper.SetStyle(context, this, null, size, typeface, normal, background);
            SetTextHyperlinks(text, link);
        }

        /// <summary>
        /// Turns the "(…)" section into a link without its parentheses. Example: "Tap (here) now"
        /// has '(' at 4 and ')' at 9; the span covers 4..9, then ')' is removed before '(' so the
        /// first index stays valid, giving "Tap here now" with "here" linked. The text must contain
        /// '(' before ')'.
        /// </summary>
        public void SetTextBracketsAction(string text, Color normal, Color link, FontFaceType typeface, FontSizeType size, Action linkAction)
        {
            FontHelper.SetStyle(context, this, null, size, typeface, normal);
            MovementMethod = LinkMovementMethod.Instance;
            var span = new SpannableString(text);
            span.SetSpan(new LinkAction(link, linkAction), text.IndexOf("("), text.IndexOf(")"), SpanTypes.ExclusiveExclusive);
            var b = new SpannableStringBuilder(span);
            b.Replace(text.IndexOf(')'), text.IndexOf(')') + 1, "");
            b.Replace(text.IndexOf('('), text.IndexOf('(') + 1, "");
            SetText(b, BufferType.Spannable);
        }

        public void SetTextHyperlinks(string text, Color normal, Color link)
        {
            SetDefaultFont(normal);
            SetTextHyperlinks(text, link);
        }

        void SetTextHyperlinks(string text, Color link)
        {
            text = Utilities.ReplaceUnicodeTrademarks(text);
            MovementMethod = LinkMovementMethod.Instance;
            SetText(GetUrlLinksSpannable(text, link), BufferType.Spannable);
        }

        SpannableString GetUrlLinksSpannable(string text, Color link)
        {
            if (string.IsNullOrEmpty(text))
            {
                return new SpannableString(string.Empty);
            }
            var keepSearch = true;
            var links = new List<HyperlinkHelper>();
            while (keepSearch && text.Contains("[") && text.Contains("]") && text.Contains("(") && text.Contains(")"))
            {
                var fBracket = text.IndexOf("[");
                var sBracket = text.IndexOf("]");
                // '(' and ')' are searched only from the first ']' onward, so parentheses earlier
                // in the text are ignored.
                var fBrace = (text.Substring(sBracket)).IndexOf("(") + sBracket;
                var sBrace = (text.Substring(sBracket)).IndexOf(")") + sBracket;

                if (fBracket < sBracket && sBracket < fBrace && fBrace < sBrace && sBracket + 1 == fBrace)
                {
                    var linkText = text.Substring(fBracket + 1, sBracket - fBracket - 1);
                    var url = text.Substring(fBrace + 1, sBrace - fBrace - 1);
                    if (string.IsNullOrEmpty(linkText) && string.IsNullOrEmpty(url))
                    {
                        keepSearch = false;
                    }
                    else
                    {
                        links.Add(HyperlinkHelper.Create(text, linkText, url));
                        // String.Replace swaps every copy of this exact markup, not just the
                        // first.
                        text = text.Replace(text.Substring(fBracket, sBrace - fBracket + 1), linkText);
                    }
                }
                else
                {
                    keepSearch = false;
                }
            }
            if (links.Count > 0)
            {
                var span = new SpannableString(text);
                foreach (var item in links)
                {
                    // Span positions come from the recorded HyperlinkHelper, shifted back by one.
                    span.SetSpan(
                        new LinkAction(link, () => LinkHelper.OpenUrl(((Android.App.Activity)context), item.url)),
                        item.start - 1, item.length - 1, SpanTypes.ExclusiveExclusive);
                }
                return span;
            }
            return new SpannableString(text);
        }

        /// <summary>
        /// Drops the stored context; FontHelper calls and link taps afterwards read a null context.
        /// </summary>
        public void FreeMemoryLeaks()
        {
            context = null;
            Click -= ClickEvent(null);
        }

        /// <summary>
        /// Clickable span that runs an action on tap. Its colour is set after the base drawing
        /// state, so it replaces the default link colour.
        /// </summary>
        class LinkAction : ClickableSpan
        {
            private readonly Color link;
            private readonly Action action;

            public LinkAction(Color link, Action action)
            {
                this.link = link;
                this.action = action;
            }

            public override void OnClick(View widget)
            {
                action?.Invoke();
            }

            public override void UpdateDrawState(TextPaint ds)
            {
                base.UpdateDrawState(ds);
                ds.Color = link;
            }
        }

        /// <summary>
        /// Same tag replacement as the link overloads, but aligned to the baseline and with no tap
        /// action.
        /// </summary>
        public void ReplaceTagWithImageInText(string text, string tag, int imageId)
        {
            var ss = new SpannableString(text);
            ss = GetSpannableStringWithImage(ss, text, imageId, tag);
            TextFormatted = ss;
        }
    }
}
