/*
 * Holds one survey answer row that can be drawn as selected or unselected on request. A click
 * passes the row's binding position to an asynchronous listener; the holder never changes its own
 * look, so the caller must call Select or Unselect on each affected holder.
 */
using System;
using System.Threading.Tasks;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.CustomWidgets;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared.Helper;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class SurveyOptionViewHolder : RecyclerView.ViewHolder
    {
        private readonly LinearLayout body;
        private readonly Func<int, Task> clickListener;
        public TextviewPrimary Content { get; set; }

        public SurveyOptionViewHolder(View itemView, Func<int, Task> listener) : base(itemView)
        {
            clickListener = listener;

            body = itemView.FindViewById<LinearLayout>(Resource.Id.ll_main_survey_option);
            Content = itemView.FindViewById<TextviewPrimary>(Resource.Id.textview);
            FontHelper.SetStyle(itemView.Context, Content, string.Empty, FontSizeType.header5, FontFaceType.Medium, ColorHelper.RedHexD40918, null, false);

            itemView.Click += ItemView_Click;
        }

        /// <summary>
        /// As an async void event handler, the click returns to Android at the first await; the
        /// rest runs after the listener's task completes.
        /// </summary>
        private async void ItemView_Click(object sender, EventArgs e)
        {
            await clickListener(BindingAdapterPosition);
        }

        public void Select()
        {
            body.SetBackgroundResource(Resource.Drawable.survey_option_selected);
            Content.SetTextColor(ColorHelper.WhiteHexFFFFFF);
        }

        /// <summary>
        /// Select and Unselect swap background and text colour as a pair; the unselected text
        /// colour matches the one set in the constructor.
        /// </summary>
        public void Unselect()
        {
            body.SetBackgroundResource(Resource.Drawable.survey_option_unselected);
            Content.SetTextColor(ColorHelper.RedHexD40918);
        }
    }
}
