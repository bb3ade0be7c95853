using System;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace SelveTor.Droid.RecycleView.ViewHolder.Base
{
    /// <summary>
    /// Shared base for view holders. A handler given here is raised when the row itself is tapped,
    /// which the adapters use to hide the keyboard; FreeMemoryLeaks detaches it again.
    /// </summary>
    public abstract class RecyclerViewHolderBase : RecyclerView.ViewHolder
    {
        private EventHandler handler;

        protected RecyclerViewHolderBase(View itemView) : this(itemView, null)
        {
        }

        protected RecyclerViewHolderBase(View itemView, EventHandler handler) : base(itemView)
        {
            this.handler = handler;

            if (handler != null)
            {
                itemView.Click += handler;
            }
        }

        /// <summary>
        /// Drops the row tap handler so the holder no longer keeps the adapter alive. Subclasses
        /// that attach their own handlers override this and call the base.
        /// </summary>
        public virtual void FreeMemoryLeaks()
        {
            if (handler != null)
            {
                ItemView.Click -= handler;
                handler = null;
            }
        }
    }
}
