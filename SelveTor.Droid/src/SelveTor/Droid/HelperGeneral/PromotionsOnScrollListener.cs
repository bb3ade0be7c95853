/*
 * Makes a horizontal RecyclerView of promotions wrap around like a carousel. Scrolling forward at
 * the last item jumps to position 1, and scrolling back at position 0 jumps to Count - 2.
 */
using System.Collections.Generic;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Models.WebService;

namespace SelveTor.Droid.HelperGeneral;

internal class PromotionsOnScrollListener : RecyclerView.OnScrollListener
{
    private List<Promotion> _promotions;

    public PromotionsOnScrollListener(List<Promotion> promotions)
    {
        _promotions = promotions;
    }

    public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
    {
        base.OnScrolled(recyclerView, dx, dy);

        // Nothing happens for a missing view or an empty list. Only a LinearLayoutManager is
        // handled.
        if (recyclerView == null || _promotions == null || _promotions.Count == 0)
            return;

        if (recyclerView.GetLayoutManager() is LinearLayoutManager linearLayoutManager)
        {
            var lastVisiblePosition = linearLayoutManager.FindFirstVisibleItemPosition();
            var firstVisiblePosition = linearLayoutManager.FindLastVisibleItemPosition();

            // Example with 5 promotions: forward motion (dx > 0) at index 4 jumps to 1.
            if (lastVisiblePosition == _promotions.Count - 1 && dx > 0)
            {
                recyclerView?.ScrollToPosition(1);
            }
            else if (firstVisiblePosition == 0 && dx < 0)
            {
                recyclerView?.ScrollToPosition(_promotions.Count - 2);
            }
        }
    }
}
