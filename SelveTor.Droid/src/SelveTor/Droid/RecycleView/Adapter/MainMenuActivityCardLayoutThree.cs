/*
 * Card holder that sets its title's and description's font, size and colour once when it is
 * created, so later binding only has to supply the text.
 */
using Android.Views;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.ViewHolder;
using Library.SelveTor.Shared.Helper;

namespace SelveTor.Droid.RecycleView.Adapter;

public class MainMenuActivityCardLayoutThree : MainMenuCardViewHolder
{
    public MainMenuActivityCardLayoutThree(View itemView) : base(itemView)
    {
        Title.SetStyle(itemView?.Context, string.Empty, Library.SelveTor.Portable.Enums.FontSizeType.Size20, Library.SelveTor.Portable.Enums.FontFaceType.Medium, ColorHelper.BlackHex2A2A2D);
        Description.SetStyle(itemView?.Context, string.Empty, Library.SelveTor.Portable.Enums.FontSizeType.Size16, Library.SelveTor.Portable.Enums.FontFaceType.Regular, ColorHelper.RMGreyHex333333);
    }
}
