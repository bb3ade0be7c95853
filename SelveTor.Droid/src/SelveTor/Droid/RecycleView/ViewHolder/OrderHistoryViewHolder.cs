/*
 * Looks up and styles the views of one order history entry so the adapter can fill and show them.
 * The constructor finds the root, the buttons container, five text fields, four action labels,
 * four icons and a results container, and applies fonts, colours and fixed images. It reads no
 * data and wires no taps. All references are public properties, so binding code outside the holder
 * sets texts, visibility and handlers after construction, and the holder keeps no state beyond
 * these view references.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared.Helper;
using Android.Widget;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class OrderHistoryViewHolder : RecyclerView.ViewHolder
    {
        /// <summary>
        /// The setters are public, so callers can replace these view references; the constructor
        /// only makes the initial lookups.
        /// </summary>
        public LinearLayout LinearLayoutRoot { set; get; }
        public LinearLayout Ll_buttons_history { set; get; }
        public TextviewPrimary TransactionDate { set; get; }
        public TextviewPrimary ReferenceNumber { set; get; }
        public TextviewPrimary Email { set; get; }
        public TextviewPrimary ItemsCount { set; get; }
        public TextviewPrimary Total { set; get; }

        public TextviewPrimary Button1 { set; get; }
        public TextviewPrimary Button2 { set; get; }
        public TextviewPrimary Button3 { set; get; }
        public TextviewPrimary Button4 { set; get; }

        public ImageView ImageLogo { set; get; }
        public ImageView RightArrow { set; get; }
        public ImageView Calendar { set; get; }
        public ImageView Mail { set; get; }

        /// <summary>
        /// This is the only property with a private setter, so it is set once here and can only be
        /// read from outside.
        /// </summary>
        public LinearLayout order_history_results { get; private set; }

        public OrderHistoryViewHolder(View itemView) : base(itemView)
        {
            LinearLayoutRoot = (LinearLayout)itemView.FindViewById(Resource.Id.history_item_Root);
            // The root is marked important for accessibility, so accessibility services report it.
            LinearLayoutRoot.ImportantForAccessibility = ImportantForAccessibility.Yes;
            Ll_buttons_history = (LinearLayout)itemView.FindViewById(Resource.Id.ll_buttons_history);

            TransactionDate = itemView.FindViewById<TextviewPrimary>(Resource.Id.order_history_transaction_date);
            // Date, email, item count and total share Level2 size and grey, while the reference
            // number is larger (Level4) and black.
            FontHelper.SetStyle(itemView.Context, TransactionDate, string.Empty, FontSizeType.Level2, FontFaceType.Regular, ColorHelper.RMGreyHex404044);

            ReferenceNumber = itemView.FindViewById<TextviewPrimary>(Resource.Id.order_history_item_reference);
            FontHelper.SetStyle(itemView.Context, ReferenceNumber, string.Empty, FontSizeType.Level4, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D);

            Email = itemView.FindViewById<TextviewPrimary>(Resource.Id.order_history_email);
            FontHelper.SetStyle(itemView.Context, Email, string.Empty, FontSizeType.Level2, FontFaceType.Regular, ColorHelper.RMGreyHex404044);

            ItemsCount = itemView.FindViewById<TextviewPrimary>(Resource.Id.order_history_item_count);
            FontHelper.SetStyle(itemView.Context, ItemsCount, string.Empty, FontSizeType.Level2, FontFaceType.Regular, ColorHelper.RMGreyHex404044);

            Total = itemView.FindViewById<TextviewPrimary>(Resource.Id.order_history_item_total);
            FontHelper.SetStyle(itemView.Context, Total, string.Empty, FontSizeType.Level2, FontFaceType.Regular, ColorHelper.RMGreyHex404044);

            Button1 = itemView.FindViewById<TextviewPrimary>(Resource.Id.order_history_label_item_button);
            // The four action labels are styled in red at Level2 with the texts "Button1" to
            // "Button4", and binding code can replace these texts.
            FontHelper.SetStyle(itemView.Context, Button1, "Button1", FontSizeType.Level2, FontFaceType.Regular, ColorHelper.RedHexD40918);

            Button2 = itemView.FindViewById<TextviewPrimary>(Resource.Id.order_history_paper_receipt);
            FontHelper.SetStyle(itemView.Context, Button2, "Button2", FontSizeType.Level2, FontFaceType.Regular, ColorHelper.RedHexD40918);

            Button3 = itemView.FindViewById<TextviewPrimary>(Resource.Id.order_history_proof_of_postage);
            FontHelper.SetStyle(itemView.Context, Button3, "Button3", FontSizeType.Level2, FontFaceType.Regular, ColorHelper.RedHexD40918);

            Button4 = itemView.FindViewById<TextviewPrimary>(Resource.Id.order_history_label_printed);
            FontHelper.SetStyle(itemView.Context, Button4, "Button4", FontSizeType.Level2, FontFaceType.Regular, ColorHelper.RedHexD40918);

            ImageLogo = (ImageView)itemView.FindViewById(Resource.Id.imageViewHistoryLogo);
            // The four images are fixed resources set once here, so binding code does not need to
            // reset them when the holder is recycled.
            ImageLogo.SetImageResource(Resource.Mipmap.bigred_logo_icon);

            RightArrow = (ImageView)itemView.FindViewById(Resource.Id.imageViewRightArrow);
            RightArrow.SetImageResource(Resource.Mipmap.icon_arrow_chevron);

            Calendar = (ImageView)itemView.FindViewById(Resource.Id.imageViewCalendar);
            Calendar.SetImageResource(Resource.Mipmap.icon_calendar);

            Mail = (ImageView)itemView.FindViewById(Resource.Id.imageViewMail);
            Mail.SetImageResource(Resource.Mipmap.icon_mail_grey);

            order_history_results = itemView.FindViewById<LinearLayout>(Resource.Id.order_history_results);

        }
    }
}
