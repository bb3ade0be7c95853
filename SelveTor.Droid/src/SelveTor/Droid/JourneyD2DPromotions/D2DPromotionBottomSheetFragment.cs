using Android.OS;
using Android.Views;
using AndroidX.ViewPager2.Widget;
using Google.Android.Material.BottomSheet;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.RecycleView.Adapter;

namespace SelveTor.Droid.JourneyD2DPromotions
{
    /// <summary>
    /// The cards of one promotion set in a bottom sheet, one page each with the dots below; a
    /// card's button closes the sheet and goes where the promotion says.
    /// </summary>
    public class D2DPromotionBottomSheetFragment : BottomSheetDialogFragment
    {
        private readonly List<Promotion> promotions;
        private readonly Action refreshMessages;

        public D2DPromotionBottomSheetFragment(List<Promotion> promotions, Action refreshMessages = null)
        {
            // A null list becomes an empty one, giving zero pages and zero dots.
            this.promotions = promotions ?? new List<Promotion>();
            this.refreshMessages = refreshMessages;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.bottom_sheet_d2d_promotion, container, false);

            var close = view.FindViewById<ButtonNoBackground>(Resource.Id.btnClose);
            close.Text = StringResource.close;
            close.Click += (s, e) => Dismiss();

            var pageControl = view.FindViewById<PageControl>(Resource.Id.pageControl);
            // One dot per promotion, with the first one selected to match the pager's opening
            // page.
            pageControl.Pages = promotions.Count;
            pageControl.CurrentPage = 0;
            pageControl.normal_dot = Resource.Drawable.ic_inactive_dot;
            pageControl.selected_dot = Resource.Drawable.ic_active_dot;
            // Both tints are white, so selected and unselected dots differ only by their drawable.
            pageControl.PageIndicatorTintColor = ColorHelper.WhiteHexFFFFFF;
            pageControl.CurrentPageIndicatorTintColor = ColorHelper.WhiteHexFFFFFF;

            var viewPager = view.FindViewById<ViewPager2>(Resource.Id.viewPager);
            viewPager.Orientation = ViewPager2.OrientationHorizontal;
            // Keeps the dots in step with swipes; it is registered before the adapter is set.
            viewPager.RegisterOnPageChangeCallback(new D2DPromotionPreviewPagerCallback(position => pageControl.CurrentPage = position));
            // The adapter gets this fragment so a card's button can close the sheet;
            // refreshMessages may be null.
            viewPager.Adapter = new D2DPromotionPreviewAdapter(promotions, Activity, this, refreshMessages);

            return view;
        }
    }
}
