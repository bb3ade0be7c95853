/*
 * Caches the title, message, image and container views of a guest card row by resource ID, so an
 * adapter can bind them without repeated lookups.
 */
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using SelveTor.Droid.CustomWidgets;

namespace SelveTor.Droid.RecycleView.Adapter;

public class GuestCardLayoutFourViewHolder : RecyclerView.ViewHolder
{
    public TextviewPrimary Title { get; private set; }
    public TextviewPrimary Message { get; private set; }
    public ImageView ImageView { get; private set; }
    public LinearLayout LinearLayout { get; set; }

    /// <summary>
    /// FindViewById is called on itemView directly, so itemView must not be null.
    /// </summary>
    public GuestCardLayoutFourViewHolder(View itemView) : base(itemView)
    {
        LinearLayout = itemView.FindViewById<LinearLayout>(Resource.Id.linear_layout_text_image);
        Title = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_title_right_corner);
        Message = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_message);
        ImageView = itemView.FindViewById<ImageView>(Resource.Id.image_view);
    }
}
