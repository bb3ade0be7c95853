using AndroidX.RecyclerView.Widget;

namespace Library.SelveTor.Shared.Helper
{
    /// <summary>
    /// Raises LastItemVisible each time a scroll of the list leaves its last row in view.
    /// </summary>
    public class LastItemVisibleScrollListener : RecyclerView.OnScrollListener
    {
        public event EventHandler LastItemVisible;

        public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            base.OnScrolled(recyclerView, dx, dy);

            if (recyclerView.GetLayoutManager() is LinearLayoutManager layoutManager)
            {
                int itemCount = layoutManager.ItemCount;
                if (itemCount > 0 && layoutManager.FindLastVisibleItemPosition() == itemCount - 1)
                {
                    LastItemVisible?.Invoke(this, EventArgs.Empty);
                }
            }
        }
    }
}
