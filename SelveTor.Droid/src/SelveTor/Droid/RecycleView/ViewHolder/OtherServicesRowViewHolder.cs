/*
 * Holds a service row's title, description, clickable row and inner-shadow frame, and styles both
 * texts at construction using the passed activity as context.
 */
using Android.App;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared.Helper;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class OtherServicesRowViewHolder : RecyclerView.ViewHolder
    {
        public TextviewPrimary serviceTitle { get; set; }
        public TextviewPrimary serviceDescription { get; set; }
        /// <summary>
        /// These have public setters so the adapter attaches tap handling and shadow wiring itself;
        /// the constructor wires neither.
        /// </summary>
        public LinearLayoutSingleClick ll_RowClick { get; set; }

        public FrameLayoutInnerShadow fl_innershadow { get; set; }

        public OtherServicesRowViewHolder(View itemView, Activity activity) : base(itemView)
        {
            serviceTitle = (TextviewPrimary)itemView.FindViewById(Resource.Id.textViewOtherServicesTitle);
            serviceDescription = (TextviewPrimary)itemView.FindViewById(Resource.Id.textViewOtherServicesDescription);
            ll_RowClick = itemView.FindViewById<LinearLayoutSingleClick>(Resource.Id.ll_rowClick);

            // Styling uses the activity rather than itemView.Context. The title is SemiBold at
            // Level4 in black, and the description is Regular at Level2 in grey.
            FontHelper.SetStyle(activity, serviceTitle, string.Empty, FontSizeType.Level4, FontFaceType.SemiBold, ColorHelper.BlackHex2A2A2D);
            FontHelper.SetStyle(activity, serviceDescription, string.Empty, FontSizeType.Level2, FontFaceType.Regular, ColorHelper.RMGreyHex404044);

            fl_innershadow = (FrameLayoutInnerShadow)itemView.FindViewById(Resource.Id.fl_innershadow);
        }
    }
}
