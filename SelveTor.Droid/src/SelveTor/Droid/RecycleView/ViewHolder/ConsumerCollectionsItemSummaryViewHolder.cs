/*
 * Holder for one item row in a collection summary. The constructor paints the row white, then
 * finds five text views and styles each as small bold text: type description, max weight and price
 * in red, and barcode id and product family name in near-black. It also looks up edit and delete
 * buttons but attaches no click handling to them. No listener is passed in, and the row itself is
 * not made clickable.
 */
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using Debug = System.Diagnostics.Debug;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class ConsumerCollectionsItemSummaryViewHolder : RecyclerView.ViewHolder
    {
        public LinearLayout MainLayout { get; }

        public TextviewPrimary TypeDescription { get; }
        public TextviewPrimary BarcodeId { get; }
        public TextviewPrimary ProductFamilyName { get; }
        public TextviewPrimary MaxWeight { get; }
        public TextviewPrimary Price { get; }

        /// <summary>
        /// These are public fields rather than properties, unlike the text views above.
        /// FindViewById gives null here if the layout has no view with that id.
        /// </summary>
        public Button btn_acc_edit;
        public Button btn_acc_delete;


        public ConsumerCollectionsItemSummaryViewHolder(Android.Views.View itemView) : base(itemView)
        {
            MainLayout = itemView.FindViewById<LinearLayout>(Resource.Id.ll_weight);
            MainLayout.SetBackgroundColor(ColorHelper.WhiteHexFFFFFF);
                 
            TypeDescription = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_first_line);
            FontHelper.SetStyle(itemView.Context, TypeDescription,string.Empty, FontSizeType.Small14_16,
                FontFaceType.Bold, ColorHelper.RedHexD40918);

            BarcodeId = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_barcode_id);
            FontHelper.SetStyle(itemView.Context, BarcodeId, string.Empty,FontSizeType.Small14_16, 
                FontFaceType.Bold , ColorHelper.BlackHex2A2A2D);

            // ProductFamilyName is backed by the view whose id is categoryweight.
            ProductFamilyName = itemView.FindViewById<TextviewPrimary>(Resource.Id.categoryweight);
            FontHelper.SetStyle(itemView.Context, ProductFamilyName,string.Empty, FontSizeType.Small14_16, 
                FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);

            MaxWeight = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_max_weight);
            FontHelper.SetStyle(itemView.Context, MaxWeight, string.Empty, FontSizeType.Small14_16, 
                FontFaceType.Bold , ColorHelper.RedHexD40918);

            Price = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_price);
            FontHelper.SetStyle(itemView.Context, Price, string.Empty,FontSizeType.Small14_16, 
                FontFaceType.Bold, ColorHelper.RedHexD40918);

            btn_acc_edit = itemView.FindViewById<Button>(Resource.Id.btn_accounts_list_edit);
            btn_acc_delete = itemView.FindViewById<Button>(Resource.Id.btn_accounts_list_delete);
        }
    }
}
