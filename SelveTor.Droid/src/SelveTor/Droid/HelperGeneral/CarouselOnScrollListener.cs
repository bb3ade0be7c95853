/*
 * Makes a horizontal carousel loop by jumping back across the list when scrolling reaches either
 * end.
 */
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Models.WebService.AppConfig;
using Library.SelveTor.Shared.Adverts;
using System.Collections.Generic;

namespace SelveTor.Droid.HelperGeneral
{
    public class CarouselOnScrollListener : RecyclerView.OnScrollListener
    {
        #region variables
        /// <summary>
        /// The list is held by reference, so each scroll uses its current Count.
        /// </summary>
        private List<AdvertCard> items;
        #endregion

        #region Constructor
        public CarouselOnScrollListener(List<AdvertCard> items)
        {
            this.items = items;
        }
        #endregion
        #region Method Section
        public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            base.OnScrolled(recyclerView, dx, dy);
            // Without a LinearLayoutManager both positions are null, no comparison matches, and no
            // jump happens.
            var layoutManager = recyclerView.GetLayoutManager() as LinearLayoutManager;
            var firstVisibleItemPosition = layoutManager?.FindFirstVisibleItemPosition();
            var lastVisibleItemPosition = layoutManager?.FindLastVisibleItemPosition();
            // With 5 items, index 4 showing first while moving right jumps to index 1; index 0
            // showing last while moving left jumps to index 3.
            if (firstVisibleItemPosition == items.Count - 1 && dx > 0)
            {
                recyclerView.ScrollToPosition(1);
            }
            else if (lastVisibleItemPosition == 0 && dx < 0)
            {
                recyclerView.ScrollToPosition(items.Count - 2);
            }

        }
        #endregion
    }
}
