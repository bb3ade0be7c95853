/*
 * Sets up the header row for the branch list by looking up the header text view and giving it
 * fixed text and styling once. It uses the view's own context for styling, since no activity is
 * passed in.
 */
using Android.Views;
using SelveTor.Droid.CustomWidgets;
using Library.SelveTor.Portable.Enums;
using SelveTor.Droid.RecycleView.ViewHolder.Base;
using SelveTor.Droid.HelperUI;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Shared.Helper;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class RedeliveryOfficeHeaderHolder : RecyclerViewHolderBase
    {
        public RedeliveryOfficeHeaderHolder(View view) : base(view)
        {
            TextviewPrimary text_view_headerText;
            text_view_headerText = view.FindViewById<TextviewPrimary>(Resource.Id.text_view_header);
            FontHelper.SetStyle(view.Context, text_view_headerText, StringResource.please_select_one_of_the_available_branches, FontSizeType.Medium, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D);
        }
    }
}
