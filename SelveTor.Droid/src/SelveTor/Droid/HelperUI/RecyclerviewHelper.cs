using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace SelveTor.Droid.HelperUI
{
    /// <summary>
    /// Finds where a view sits in its list, and scrolls a list so a row is in the middle.
    /// </summary>
    public static class RecyclerviewHelper
    {
        /// <summary>
        /// The adapter position of the row that holds view (the row itself or any view inside it);
        /// null when view is not inside a list or its row has no position (being removed).
        /// </summary>
        public static int? GetAdapterPosition(this View view)
        {
            var child = view;
            var parent = view?.Parent;
            while (parent != null && parent is not RecyclerView)
            {
                child = parent as View;
                parent = parent.Parent;
            }

            if (parent is RecyclerView recyclerView && child != null)
            {
                var position = recyclerView.GetChildAdapterPosition(child);
                if (position != RecyclerView.NoPosition)
                {
                    return position;
                }
            }

            return null;
        }

        /// <summary>
        /// Scrolls so the row at position is centred in the list. A row not laid out yet is taken
        /// to have no height, so its top edge goes to the centre.
        /// </summary>
        public static void ScrollToCenter(int position, RecyclerView recyclerView, LinearLayoutManager layoutManager)
        {
            var rowHeight = layoutManager.FindViewByPosition(position)?.Height ?? 0;
            layoutManager.ScrollToPositionWithOffset(position, recyclerView.Height / 2 - rowHeight / 2);
        }
    }
}
