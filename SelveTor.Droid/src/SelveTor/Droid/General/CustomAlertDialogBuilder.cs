using System;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Widget;
using AndroidX.AppCompat.App;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;
using Java.Lang;

namespace SelveTor.Droid.General
{
    /// <summary>
    /// Alert dialog builder that can turn ranges of the message into coloured, clickable links.
    /// </summary>
    public class CustomAlertDialogBuilder : AlertDialog.Builder
    {
        private SpannableStringBuilder spannableMessage;
        private bool messageContainsLinks;

        public CustomAlertDialogBuilder(Context context) : base(context)
        {
        }

        public CustomAlertDialogBuilder(Context context, int themeResId) : base(context, themeResId)
        {
        }

        protected CustomAlertDialogBuilder(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Call this instead of the Show method if you are using the alertdialog to display a message with
        /// a hyperlink.
        /// </summary>
        public override AlertDialog Create()
        {
            AlertDialog dialog = base.Create();
            // The message TextView can only be looked up once the dialog is shown, so
            // LinkMovementMethod is attached here. Without it, clickable spans would not react to
            // taps.
            dialog.ShowEvent += delegate
            {
                if (messageContainsLinks)
                {
                    var messageText = (TextView)dialog.FindViewById(Android.Resource.Id.Message);
                    messageText.MovementMethod = LinkMovementMethod.Instance;
                }
            };
            return dialog;
        }

        public override AlertDialog.Builder SetMessage(ICharSequence message)
        {
            // Keeps an editable copy of the message so TrySetTextLink can add spans later. The
            // alignment overload also ends up here, so its alignment span is kept.
            spannableMessage = new SpannableStringBuilder(message);
            return base.SetMessage(message);
        }

        public virtual AlertDialog.Builder SetMessage(ICharSequence message, Android.Text.Layout.Alignment alignment)
        {
            var str = new SpannableStringBuilder(message);
            var align = new AlignmentSpanStandard(alignment);
            // The span covers the whole text, from 0 to its length.
            str.SetSpan(align, 0, str.Length(), SpanTypes.ExclusiveExclusive);
            return SetMessage(str);
        }

        public virtual AlertDialog.Builder SetTitle(ICharSequence title, Android.Text.Layout.Alignment alignment)
        {
            var str = new SpannableStringBuilder(title);
            var align = new AlignmentSpanStandard(alignment);
            str.SetSpan(align, 0, str.Length(), SpanTypes.ExclusiveExclusive);
            return SetTitle(str);
        }

        /// <summary>
        /// Try to set a text link within the message. If this builders message contains any hyperlink 
        /// or clickable spans, then it will need to be displayed with the Create() method, instead of
        /// Show().
        /// </summary>
        /// <param name="startPosition">The position in the message to start the hyperlink.</param>
        /// <param name="endPosition">The character position to end the hyperlink.</param>
        /// <returns>True if the hyperlink was set within the message string boundary, otherwise false.</returns>
        public bool TrySetTextLink(int startPosition, int endPosition, Color foregroundColor, Action callback)
        {
            var setLink = false;

            if (spannableMessage != null)
            {
                // The range must satisfy startPosition < endPosition <= message length. For
                // example, a 20-character message accepts 5..20 but rejects 5..21 and 5..5.
                if (spannableMessage.Length() >= endPosition && startPosition < endPosition)
                {
                    var foregroundColorSpan = new ForegroundColorSpan(foregroundColor);
                    var ourClickableSpan = new CallbackClickableSpan(callback);

                    spannableMessage.SetSpan(foregroundColorSpan, startPosition, endPosition, SpanTypes.ExclusiveExclusive);
                    spannableMessage.SetSpan(ourClickableSpan, startPosition, endPosition, SpanTypes.ExclusiveExclusive);

                    //Set the spannable message string
                    SetMessage(spannableMessage);

                    // Read by the show handler added in Create.
                    setLink = messageContainsLinks = true;
                }
            }
            return setLink;
        }
    }
}
