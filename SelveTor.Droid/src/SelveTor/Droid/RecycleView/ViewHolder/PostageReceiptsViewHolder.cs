/*
 * Looks up and styles one paper receipt row: a results container, a single-click root, and the
 * name and date texts. All four views are marked not important for accessibility, and the holder
 * wires no taps or text, leaving both to the adapter.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared.Helper;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class PostageReceiptsViewHolder : RecyclerView.ViewHolder
    {
        public LinearLayoutSingleClick LinearLayoutRoot { set; get; }
        public LinearLayout LinearLayoutPaperReceiptsResultsRoot { set; get; }
        public TextviewPrimary TextviewName { set; get; }
        public TextviewPrimary TextviewDateAdded { set; get; }

        public PostageReceiptsViewHolder(View itemView) : base(itemView)
        {
            LinearLayoutPaperReceiptsResultsRoot = itemView.FindViewById<LinearLayout>(Resource.Id.receipts_results_root);
            // Excluding these four views keeps accessibility services from reporting each of them
            // individually.
            LinearLayoutPaperReceiptsResultsRoot.ImportantForAccessibility = ImportantForAccessibility.No;

            LinearLayoutRoot = itemView.FindViewById<LinearLayoutSingleClick>(Resource.Id.paper_receipt_item_Root);
            LinearLayoutRoot.ImportantForAccessibility = ImportantForAccessibility.No;

            TextviewName = itemView.FindViewById<TextviewPrimary>(Resource.Id.textviewPaperReceiptName);
            TextviewName.ImportantForAccessibility = ImportantForAccessibility.No;

            TextviewDateAdded = itemView.FindViewById<TextviewPrimary>(Resource.Id.textviewPaperReceiptDateAdded);
            TextviewDateAdded.ImportantForAccessibility = ImportantForAccessibility.No;

            // Styling runs after the lookups. The name is SemiBold at Level4 and the date Regular
            // at Level2, both in the same black.
            FontHelper.SetStyle(itemView.Context, TextviewName, string.Empty, FontSizeType.Level4, FontFaceType.SemiBold, ColorHelper.BlackHex2A2A2D);
            FontHelper.SetStyle(itemView.Context, TextviewDateAdded, string.Empty, FontSizeType.Level2, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D);
        }
    }
}
