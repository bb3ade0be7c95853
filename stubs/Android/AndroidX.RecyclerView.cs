// Stand-in for the AndroidX RecyclerView library. Nothing scrolls off screen here: once it has an adapter and a layout
// manager (and, for a new adapter, once it is in a window), a RecyclerView makes and binds a view holder for every item
// (OnCreateViewHolder by item view type, then OnBindViewHolder) and holds their item views as its children, so a screen
// shows all its rows. The adapter's
// Notify* calls bind again; holders marked recyclable are reused by view type, as the recycled view pool does.

using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
	[Register ("androidx/recyclerview/widget/RecyclerView", DoNotGenerateAcw = true)]
	public partial class RecyclerView : ViewGroup
	{
		public const int NoPosition = -1;
		public const long NoId = -1;
		public const int Horizontal = 0;
		public const int Vertical = 1;
		public const int ScrollStateIdle = 0;
		public const int ScrollStateDragging = 1;
		public const int ScrollStateSettling = 2;

		Adapter adapter;
		LayoutManager layoutManager;
		readonly List<ViewHolder> holders = new List<ViewHolder> ();
		readonly List<ItemDecoration> decorations = new List<ItemDecoration> ();
		readonly List<OnScrollListener> scrollListeners = new List<OnScrollListener> ();
		readonly List<IOnItemTouchListener> itemTouchListeners = new List<IOnItemTouchListener> ();
		bool binding;
		bool bindAgain;
		bool bindOnAttach;

		public RecyclerView (Context context)
			: base (context)
		{
		}

		public RecyclerView (Context context, IAttributeSet attrs)
			: this (context, attrs, 0)
		{
		}

		public RecyclerView (Context context, IAttributeSet attrs, int defStyleAttr)
			: base (context, attrs, defStyleAttr, 0)
		{
			var manager = attrs?.GetAttributeValue (Android.Content.Res.AppResources.AppNamespace, "layoutManager");
			if (manager != null && manager.EndsWith ("LinearLayoutManager", StringComparison.Ordinal))
				layoutManager = new LinearLayoutManager (context);
		}

		protected RecyclerView (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public Adapter GetAdapter () => adapter;

		public virtual void SetAdapter (Adapter adapter)
		{
			if (this.adapter == adapter)
				return;
			var old = this.adapter;
			if (old != null) {
				old.Detach (this);
				foreach (var holder in holders)
					holder.Unbind ();
				holders.Clear ();
				RemoveAllViews ();
				old.OnDetachedFromRecyclerView (this);
			}
			this.adapter = adapter;
			if (adapter != null) {
				adapter.Attach (this);
				adapter.OnAttachedToRecyclerView (this);
			}
			// A list not yet in a window is laid out, and asks its adapter for rows, once it is.
			if (IsAttachedToWindow)
				BindAll ();
			else
				bindOnAttach = true;
		}

		protected override void OnAttachedToWindow ()
		{
			base.OnAttachedToWindow ();
			if (bindOnAttach) {
				bindOnAttach = false;
				BindAll ();
			}
		}

		/// <summary>
		/// The removeAndRecycleExistingViews argument is ignored in this stub and every holder is
		/// dropped as in SetAdapter, unlike the library, where false keeps the existing views for
		/// the new adapter.
		/// </summary>
		public void SwapAdapter (Adapter adapter, bool removeAndRecycleExistingViews) => SetAdapter (adapter);

		public LayoutManager GetLayoutManager () => layoutManager;

		public virtual void SetLayoutManager (LayoutManager layout)
		{
			if (layoutManager == layout)
				return;
			if (layoutManager != null)
				layoutManager.RecyclerView = null;
			layoutManager = layout;
			if (layout != null)
				layout.RecyclerView = this;
			BindAll ();
		}

		public bool HasFixedSize { get; private set; }

		public void SetHasFixedSize (bool hasFixedSize) => HasFixedSize = hasFixedSize;

		public ItemAnimator GetItemAnimator () => itemAnimator;

		public void SetItemAnimator (ItemAnimator animator) => itemAnimator = animator;

		ItemAnimator itemAnimator;

		public int ScrollState { get; private set; }

		public int ItemDecorationCount => decorations.Count;

		public void AddItemDecoration (ItemDecoration decor) => decorations.Add (decor);

		public void AddItemDecoration (ItemDecoration decor, int index) => decorations.Insert (index < 0 ? decorations.Count : index, decor);

		public void RemoveItemDecoration (ItemDecoration decor) => decorations.Remove (decor);

		public ItemDecoration GetItemDecorationAt (int index) => decorations [index];

		public void AddOnScrollListener (OnScrollListener listener) => scrollListeners.Add (listener);

		public void RemoveOnScrollListener (OnScrollListener listener) => scrollListeners.Remove (listener);

		public void ClearOnScrollListeners () => scrollListeners.Clear ();

		public event EventHandler<ScrollEventArgs> Scroll;

		public event EventHandler<ScrollStateChangedEventArgs> ScrollStateChanged;

		public void AddOnItemTouchListener (IOnItemTouchListener listener) => itemTouchListeners.Add (listener);

		public void RemoveOnItemTouchListener (IOnItemTouchListener listener) => itemTouchListeners.Remove (listener);

		/// <summary>
		/// The pool is ignored in this stub, unlike the library, where holders are shared through
		/// the given pool.
		/// </summary>
		public void SetRecycledViewPool (RecycledViewPool pool)
		{
		}

		public void SetItemViewCacheSize (int size)
		{
		}

		/// <summary>The item at position becomes the first one shown; listeners hear of the scroll.</summary>
		public virtual void ScrollToPosition (int position)
		{
			if (layoutManager != null)
				layoutManager.FirstPosition = Math.Max (0, Math.Min (position, (adapter?.ItemCount ?? 1) - 1));
			DispatchScrolled (0, 0);
		}

		public virtual void SmoothScrollToPosition (int position) => ScrollToPosition (position);

		public override void ScrollBy (int x, int y) => DispatchScrolled (x, y);

		public void SmoothScrollBy (int dx, int dy) => DispatchScrolled (dx, dy);

		public override void ScrollTo (int x, int y)
		{
			int dx = x - ScrollX, dy = y - ScrollY;
			base.ScrollTo (x, y);
			DispatchScrolled (dx, dy);
		}

		/// <summary>
		/// Does nothing in this stub, unlike the library, which halts a running fling or smooth
		/// scroll.
		/// </summary>
		public void StopScroll ()
		{
		}

		void DispatchScrolled (int dx, int dy)
		{
			foreach (var listener in scrollListeners.ToList ())
				listener.OnScrolled (this, dx, dy);
			Scroll?.Invoke (this, new ScrollEventArgs (this, dx, dy));
		}

		internal void DispatchScrollState (int state)
		{
			ScrollState = state;
			foreach (var listener in scrollListeners.ToList ())
				listener.OnScrollStateChanged (this, state);
			ScrollStateChanged?.Invoke (this, new ScrollStateChangedEventArgs (this, state));
		}

		/// <summary>
		/// The direction is ignored in this stub, unlike the library, which answers separately for
		/// scrolling up and down.
		/// </summary>
		public override bool CanScrollVertically (int direction) => layoutManager?.CanScrollVertically () == true && ChildCount > 0;

		public ViewHolder FindViewHolderForAdapterPosition (int position) => holders.FirstOrDefault (h => h.Position == position);

		public ViewHolder FindViewHolderForLayoutPosition (int position) => FindViewHolderForAdapterPosition (position);

		public ViewHolder FindViewHolderForItemId (long id) => holders.FirstOrDefault (h => h.ItemId == id && id != NoId);

		public ViewHolder FindContainingViewHolder (View view)
		{
			for (var v = view; v != null; v = v.Parent as View) {
				if (v.Parent == this)
					return GetChildViewHolder (v);
			}
			return null;
		}

		public ViewHolder GetChildViewHolder (View child) => holders.FirstOrDefault (h => h.ItemView == child);

		public int GetChildAdapterPosition (View child) => GetChildViewHolder (child)?.Position ?? NoPosition;

		public int GetChildLayoutPosition (View child) => GetChildAdapterPosition (child);

		public long GetChildItemId (View child) => GetChildViewHolder (child)?.ItemId ?? NoId;

		public bool IsComputingLayout => binding;

		/// <summary>
		/// Always false in this stub, unlike the library, which is true while the item animator
		/// runs.
		/// </summary>
		public bool IsAnimating => false;

		/// <summary>Makes and binds a holder for every item, reusing the holders of the last binding by view type.</summary>
		internal void BindAll ()
		{
			if (binding) {
				bindAgain = true;
				return;
			}
			binding = true;
			try {
				do {
					bindAgain = false;
					var pool = holders.ToList ();
					holders.Clear ();
					RemoveAllViews ();
					if (adapter == null || layoutManager == null) {
						foreach (var holder in pool)
							holder.Unbind ();
						continue;
					}
					int count = adapter.ItemCount;
					for (int position = 0; position < count; position++) {
						int viewType = adapter.GetItemViewType (position);
						// A holder kept out of reuse (IsRecyclable false) is not bound again: a new one is made.
						var holder = pool.FirstOrDefault (h => h.ItemViewType == viewType && h.IsRecyclable);
						if (holder != null) {
							pool.Remove (holder);
						} else {
							holder = adapter.OnCreateViewHolder (this, viewType);
							if (holder == null)
								throw new Java.Lang.IllegalStateException ("onCreateViewHolder returned null for view type " + viewType);
							if (holder.ItemView.Parent != null)
								throw new Java.Lang.IllegalStateException ("ViewHolder views must not be attached when created. Ensure that you are not passing 'true' to the attachToRoot parameter of LayoutInflater.inflate(..., boolean attachToRoot)");
							holder.ItemViewType = viewType;
						}
						holder.Bind (this, position, adapter.HasStableIds ? adapter.GetItemId (position) : NoId);
						adapter.OnBindViewHolder (holder, position, new List<Java.Lang.Object> ());
						holders.Add (holder);
						AddView (holder.ItemView, holder.ItemView.LayoutParameters ?? new LayoutParams (LayoutParams.MatchParent, LayoutParams.WrapContent));
						adapter.OnViewAttachedToWindow (holder);
					}
					foreach (var holder in pool) {
						holder.Unbind ();
						adapter.OnViewRecycled (holder);
					}
				} while (bindAgain);
			} finally {
				binding = false;
			}
		}

		/// <summary>Binds one item again on its holder (NotifyItemChanged).</summary>
		internal void BindOne (int position, Java.Lang.Object payload)
		{
			var holder = FindViewHolderForAdapterPosition (position);
			if (holder == null || binding || adapter == null || position >= adapter.ItemCount || adapter.GetItemViewType (position) != holder.ItemViewType) {
				BindAll ();
				return;
			}
			var payloads = new List<Java.Lang.Object> ();
			if (payload != null)
				payloads.Add (payload);
			adapter.OnBindViewHolder (holder, position, payloads);
		}

		protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams () => new LayoutParams (LayoutParams.MatchParent, LayoutParams.WrapContent);

		public override ViewGroup.LayoutParams GenerateLayoutParams (IAttributeSet attrs) => new LayoutParams (Context, attrs);

		protected override ViewGroup.LayoutParams GenerateLayoutParams (ViewGroup.LayoutParams p) => p is LayoutParams ? p : new LayoutParams (p);

		protected override bool CheckLayoutParams (ViewGroup.LayoutParams p) => p is LayoutParams;

		[Register ("androidx/recyclerview/widget/RecyclerView$LayoutParams", DoNotGenerateAcw = true)]
		public new partial class LayoutParams : MarginLayoutParams
		{
			public LayoutParams (int width, int height)
				: base (width, height)
			{
			}

			public LayoutParams (ViewGroup.LayoutParams source)
				: base (source)
			{
			}

			public LayoutParams (MarginLayoutParams source)
				: base (source)
			{
			}

			public LayoutParams (LayoutParams source)
				: base ((ViewGroup.LayoutParams) source)
			{
			}

			public LayoutParams (Context c, IAttributeSet attrs)
				: base (c, attrs)
			{
			}
		}

		/// <summary>Holds the view of one item and where it is.</summary>
		[Register ("androidx/recyclerview/widget/RecyclerView$ViewHolder", DoNotGenerateAcw = true)]
		public abstract partial class ViewHolder : Java.Lang.Object
		{
			protected ViewHolder (View itemView)
			{
				ItemView = itemView ?? throw new Java.Lang.IllegalArgumentException ("itemView may not be null");
			}

			protected ViewHolder (IntPtr javaReference, JniHandleOwnership transfer)
				: base (javaReference, transfer)
			{
			}

			public View ItemView { get; }

			internal RecyclerView Owner { get; private set; }

			internal int Position { get; private set; } = NoPosition;

			public int AdapterPosition => Position;

			public int BindingAdapterPosition => Position;

			public int AbsoluteAdapterPosition => Position;

			public int LayoutPosition => Position;

			/// <summary>
			/// Always NoPosition in this stub, unlike the library, which gives the position before
			/// the last layout change.
			/// </summary>
			public int OldPosition => NoPosition;

			public long ItemId { get; private set; } = NoId;

			public int ItemViewType { get; internal set; }

			public Adapter BindingAdapter => Owner?.GetAdapter ();

			public bool IsRecyclable { get; set; } = true;

			public void SetIsRecyclable (bool recyclable) => IsRecyclable = recyclable;

			internal void Bind (RecyclerView owner, int position, long itemId)
			{
				Owner = owner;
				Position = position;
				ItemId = itemId;
			}

			internal void Unbind ()
			{
				Owner = null;
				Position = NoPosition;
			}

			public override string ToString () => GetType ().Name + "{position=" + Position + " type=" + ItemViewType + "}";
		}

		/// <summary>Gives a recycler view its items.</summary>
		[Register ("androidx/recyclerview/widget/RecyclerView$Adapter", DoNotGenerateAcw = true)]
		public abstract partial class Adapter : Java.Lang.Object
		{
			readonly List<RecyclerView> recyclerViews = new List<RecyclerView> ();
			readonly List<AdapterDataObserver> observers = new List<AdapterDataObserver> ();
			bool hasStableIds;

			protected Adapter ()
			{
			}

			protected Adapter (IntPtr javaReference, JniHandleOwnership transfer)
				: base (javaReference, transfer)
			{
			}

			public abstract int ItemCount { get; }

			public abstract ViewHolder OnCreateViewHolder (ViewGroup parent, int viewType);

			public abstract void OnBindViewHolder (ViewHolder holder, int position);

			public virtual void OnBindViewHolder (ViewHolder holder, int position, IList<Java.Lang.Object> payloads) => OnBindViewHolder (holder, position);

			public virtual int GetItemViewType (int position) => 0;

			public virtual long GetItemId (int position) => NoId;

			public bool HasStableIds => hasStableIds;

			public virtual void SetHasStableIds (bool hasStableIds)
			{
				if (observers.Count > 0 || recyclerViews.Count > 0)
					throw new Java.Lang.IllegalStateException ("Cannot change whether this adapter has stable IDs while the adapter has registered observers.");
				this.hasStableIds = hasStableIds;
			}

			public virtual void OnAttachedToRecyclerView (RecyclerView recyclerView)
			{
			}

			public virtual void OnDetachedFromRecyclerView (RecyclerView recyclerView)
			{
			}

			public virtual void OnViewRecycled (ViewHolder holder)
			{
			}

			public virtual void OnViewAttachedToWindow (Java.Lang.Object holder)
			{
			}

			public virtual void OnViewDetachedFromWindow (Java.Lang.Object holder)
			{
			}

			public virtual bool OnFailedToRecycleView (Java.Lang.Object holder) => false;

			internal void Attach (RecyclerView recyclerView) => recyclerViews.Add (recyclerView);

			internal void Detach (RecyclerView recyclerView) => recyclerViews.Remove (recyclerView);

			public bool HasObservers => observers.Count > 0 || recyclerViews.Count > 0;

			public void RegisterAdapterDataObserver (AdapterDataObserver observer) => observers.Add (observer);

			public void UnregisterAdapterDataObserver (AdapterDataObserver observer) => observers.Remove (observer);

			void Changed (Action<AdapterDataObserver> tell, Action<RecyclerView> rebind)
			{
				foreach (var recyclerView in recyclerViews.ToList ())
					rebind (recyclerView);
				foreach (var observer in observers.ToList ())
					tell (observer);
			}

			public void NotifyDataSetChanged () => Changed (o => o.OnChanged (), r => r.BindAll ());

			public void NotifyItemChanged (int position) => Changed (o => o.OnItemRangeChanged (position, 1), r => r.BindOne (position, null));

			public void NotifyItemChanged (int position, Java.Lang.Object payload) => Changed (o => o.OnItemRangeChanged (position, 1, payload), r => r.BindOne (position, payload));

			public void NotifyItemRangeChanged (int positionStart, int itemCount) => Changed (o => o.OnItemRangeChanged (positionStart, itemCount), r => r.BindAll ());

			public void NotifyItemRangeChanged (int positionStart, int itemCount, Java.Lang.Object payload) => Changed (o => o.OnItemRangeChanged (positionStart, itemCount, payload), r => r.BindAll ());

			public void NotifyItemInserted (int position) => Changed (o => o.OnItemRangeInserted (position, 1), r => r.BindAll ());

			public void NotifyItemRangeInserted (int positionStart, int itemCount) => Changed (o => o.OnItemRangeInserted (positionStart, itemCount), r => r.BindAll ());

			public void NotifyItemRemoved (int position) => Changed (o => o.OnItemRangeRemoved (position, 1), r => r.BindAll ());

			public void NotifyItemRangeRemoved (int positionStart, int itemCount) => Changed (o => o.OnItemRangeRemoved (positionStart, itemCount), r => r.BindAll ());

			public void NotifyItemMoved (int fromPosition, int toPosition) => Changed (o => o.OnItemRangeMoved (fromPosition, toPosition, 1), r => r.BindAll ());
		}

		[Register ("androidx/recyclerview/widget/RecyclerView$AdapterDataObserver", DoNotGenerateAcw = true)]
		public abstract partial class AdapterDataObserver : Java.Lang.Object
		{
			public virtual void OnChanged ()
			{
			}

			public virtual void OnItemRangeChanged (int positionStart, int itemCount)
			{
			}

			public virtual void OnItemRangeChanged (int positionStart, int itemCount, Java.Lang.Object payload) => OnItemRangeChanged (positionStart, itemCount);

			public virtual void OnItemRangeInserted (int positionStart, int itemCount)
			{
			}

			public virtual void OnItemRangeRemoved (int positionStart, int itemCount)
			{
			}

			public virtual void OnItemRangeMoved (int fromPosition, int toPosition, int itemCount)
			{
			}
		}

		/// <summary>Places the items; here it only answers which items are shown (all of them, from the first scrolled to).</summary>
		[Register ("androidx/recyclerview/widget/RecyclerView$LayoutManager", DoNotGenerateAcw = true)]
		public abstract partial class LayoutManager : Java.Lang.Object
		{
			protected LayoutManager ()
			{
			}

			protected LayoutManager (IntPtr javaReference, JniHandleOwnership transfer)
				: base (javaReference, transfer)
			{
			}

			internal RecyclerView RecyclerView { get; set; }

			internal int FirstPosition { get; set; }

			public int ChildCount => RecyclerView?.ChildCount ?? 0;

			public View GetChildAt (int index) => RecyclerView?.GetChildAt (index);

			public int ItemCount => RecyclerView?.GetAdapter ()?.ItemCount ?? 0;

			public View FindViewByPosition (int position) => RecyclerView?.FindViewHolderForAdapterPosition (position)?.ItemView;

			public int GetPosition (View view) => RecyclerView?.GetChildAdapterPosition (view) ?? NoPosition;

			public virtual bool CanScrollVertically () => false;

			public virtual bool CanScrollHorizontally () => false;

			public virtual void ScrollToPosition (int position) => RecyclerView?.ScrollToPosition (position);

			public virtual void SmoothScrollToPosition (RecyclerView recyclerView, State state, int position) => recyclerView.ScrollToPosition (position);

			public bool AutoMeasureEnabled { get; set; } = true;

			public bool ItemPrefetchEnabled { get; set; } = true;

			public bool IsAttachedToWindow => RecyclerView?.IsAttachedToWindow ?? false;

			public abstract LayoutParams GenerateDefaultLayoutParams ();

			/// <summary>The scroll position, to be given back to OnRestoreInstanceState.</summary>
			public virtual Android.OS.IParcelable OnSaveInstanceState () => new SavedState (FirstPosition);

			public virtual void OnRestoreInstanceState (Android.OS.IParcelable state)
			{
				if (state is SavedState saved)
					FirstPosition = saved.FirstPosition;
			}

			sealed class SavedState : Java.Lang.Object, Android.OS.IParcelable
			{
				internal SavedState (int firstPosition) => FirstPosition = firstPosition;

				internal int FirstPosition { get; }
			}
		}

		[Register ("androidx/recyclerview/widget/RecyclerView$State", DoNotGenerateAcw = true)]
		public partial class State : Java.Lang.Object
		{
			internal State (int itemCount) => ItemCount = itemCount;

			public int ItemCount { get; }

			public bool IsPreLayout => false;
		}

		/// <summary>Spacing and drawing around items; nothing is drawn here, so it is kept only.</summary>
		[Register ("androidx/recyclerview/widget/RecyclerView$ItemDecoration", DoNotGenerateAcw = true)]
		public abstract partial class ItemDecoration : Java.Lang.Object
		{
			protected ItemDecoration ()
			{
			}

			protected ItemDecoration (IntPtr javaReference, JniHandleOwnership transfer)
				: base (javaReference, transfer)
			{
			}

			public virtual void OnDraw (Canvas c, RecyclerView parent, State state)
			{
			}

			public virtual void OnDrawOver (Canvas c, RecyclerView parent, State state)
			{
			}

			public virtual void GetItemOffsets (Rect outRect, View view, RecyclerView parent, State state) => outRect.Set (0, 0, 0, 0);
		}

		[Register ("androidx/recyclerview/widget/RecyclerView$OnScrollListener", DoNotGenerateAcw = true)]
		public abstract partial class OnScrollListener : Java.Lang.Object
		{
			protected OnScrollListener ()
			{
			}

			protected OnScrollListener (IntPtr javaReference, JniHandleOwnership transfer)
				: base (javaReference, transfer)
			{
			}

			public virtual void OnScrolled (RecyclerView recyclerView, int dx, int dy)
			{
			}

			public virtual void OnScrollStateChanged (RecyclerView recyclerView, int newState)
			{
			}
		}

		[Register ("androidx/recyclerview/widget/RecyclerView$OnItemTouchListener", DoNotGenerateAcw = true)]
		public partial interface IOnItemTouchListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
		{
			bool OnInterceptTouchEvent (RecyclerView rv, MotionEvent e);

			void OnRequestDisallowInterceptTouchEvent (bool disallowIntercept);

			void OnTouchEvent (RecyclerView rv, MotionEvent e);
		}

		[Register ("androidx/recyclerview/widget/RecyclerView$ItemAnimator", DoNotGenerateAcw = true)]
		public abstract partial class ItemAnimator : Java.Lang.Object
		{
		}

		[Register ("androidx/recyclerview/widget/RecyclerView$RecycledViewPool", DoNotGenerateAcw = true)]
		public partial class RecycledViewPool : Java.Lang.Object
		{
			public void SetMaxRecycledViews (int viewType, int max)
			{
			}
		}

		public class ScrollEventArgs : EventArgs
		{
			public ScrollEventArgs (RecyclerView recyclerView, int dx, int dy)
			{
				RecyclerView = recyclerView;
				Dx = dx;
				Dy = dy;
			}

			public RecyclerView RecyclerView { get; }

			public int Dx { get; }

			public int Dy { get; }
		}

		public class ScrollStateChangedEventArgs : EventArgs
		{
			public ScrollStateChangedEventArgs (RecyclerView recyclerView, int newState)
			{
				RecyclerView = recyclerView;
				NewState = newState;
			}

			public RecyclerView RecyclerView { get; }

			public int NewState { get; }
		}
	}

	[Register ("androidx/recyclerview/widget/DefaultItemAnimator", DoNotGenerateAcw = true)]
	public partial class DefaultItemAnimator : RecyclerView.ItemAnimator
	{
		public DefaultItemAnimator ()
		{
		}
	}

	/// <summary>Lays the items out in a row or a column.</summary>
	[Register ("androidx/recyclerview/widget/LinearLayoutManager", DoNotGenerateAcw = true)]
	public partial class LinearLayoutManager : RecyclerView.LayoutManager
	{
		public const int Horizontal = 0;
		public const int Vertical = 1;
		public const int InvalidOffset = int.MinValue;

		public LinearLayoutManager (Context context)
			: this (context, Vertical, false)
		{
		}

		public LinearLayoutManager (Context context, int orientation, bool reverseLayout)
		{
			Orientation = orientation;
			ReverseLayout = reverseLayout;
		}

		/// <summary>
		/// The attributes are ignored in this stub, unlike the library, which reads the
		/// orientation, reverse layout and stack-from-end from them.
		/// </summary>
		public LinearLayoutManager (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
			: this (context)
		{
		}

		protected LinearLayoutManager (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public int Orientation { get; set; }

		public bool ReverseLayout { get; set; }

		public bool StackFromEnd { get; set; }

		public override bool CanScrollVertically () => Orientation == Vertical;

		public override bool CanScrollHorizontally () => Orientation == Horizontal;

		public override RecyclerView.LayoutParams GenerateDefaultLayoutParams () =>
			Orientation == Vertical
				? new RecyclerView.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent)
				: new RecyclerView.LayoutParams (ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent);

		public int FindFirstVisibleItemPosition () => ItemCount == 0 ? RecyclerView.NoPosition : Math.Min (FirstPosition, ItemCount - 1);

		public int FindFirstCompletelyVisibleItemPosition () => FindFirstVisibleItemPosition ();

		public int FindLastVisibleItemPosition () => ItemCount == 0 ? RecyclerView.NoPosition : ItemCount - 1;

		public int FindLastCompletelyVisibleItemPosition () => FindLastVisibleItemPosition ();

		/// <summary>
		/// The offset is ignored in this stub, unlike the library, which puts the item that far
		/// from the start edge.
		/// </summary>
		public void ScrollToPositionWithOffset (int position, int offset) => ScrollToPosition (position);
	}

	/// <summary>Lays the items out in a grid of SpanCount columns.</summary>
	[Register ("androidx/recyclerview/widget/GridLayoutManager", DoNotGenerateAcw = true)]
	public partial class GridLayoutManager : LinearLayoutManager
	{
		public GridLayoutManager (Context context, int spanCount)
			: base (context)
		{
			SpanCount = spanCount;
		}

		public GridLayoutManager (Context context, int spanCount, int orientation, bool reverseLayout)
			: base (context, orientation, reverseLayout)
		{
			SpanCount = spanCount;
		}

		public int SpanCount { get; set; }

		public SpanSizeLookup GetSpanSizeLookup () => spanSizeLookup;

		public void SetSpanSizeLookup (SpanSizeLookup spanSizeLookup) => this.spanSizeLookup = spanSizeLookup ?? new DefaultSpanSizeLookup ();

		SpanSizeLookup spanSizeLookup = new DefaultSpanSizeLookup ();

		[Register ("androidx/recyclerview/widget/GridLayoutManager$SpanSizeLookup", DoNotGenerateAcw = true)]
		public abstract partial class SpanSizeLookup : Java.Lang.Object
		{
			public abstract int GetSpanSize (int position);
		}

		[Register ("androidx/recyclerview/widget/GridLayoutManager$DefaultSpanSizeLookup", DoNotGenerateAcw = true)]
		public sealed partial class DefaultSpanSizeLookup : SpanSizeLookup
		{
			public override int GetSpanSize (int position) => 1;
		}
	}

	[Register ("androidx/recyclerview/widget/DividerItemDecoration", DoNotGenerateAcw = true)]
	public partial class DividerItemDecoration : RecyclerView.ItemDecoration
	{
		public const int Horizontal = 0;
		public const int Vertical = 1;

		public DividerItemDecoration (Context context, int orientation) => Orientation = orientation;

		public int Orientation { get; private set; }

		public void SetOrientation (int orientation) => Orientation = orientation;

		Drawable drawable;

		public Drawable Drawable {
			get => drawable;
			set => drawable = value ?? throw new Java.Lang.IllegalArgumentException ("Drawable cannot be null.");
		}

		public void SetDrawable (Drawable drawable) => Drawable = drawable;
	}

	/// <summary>Swipe and drag of items; with no touch screen here, it only keeps its callback and recycler view.</summary>
	[Register ("androidx/recyclerview/widget/ItemTouchHelper", DoNotGenerateAcw = true)]
	public partial class ItemTouchHelper : RecyclerView.ItemDecoration
	{
		public const int Up = 1;
		public const int Down = 2;
		public const int Left = 4;
		public const int Right = 8;
		public const int Start = 16;
		public const int End = 32;
		public const int ActionStateIdle = 0;
		public const int ActionStateSwipe = 1;
		public const int ActionStateDrag = 2;

		readonly Callback callback;
		RecyclerView recyclerView;

		public ItemTouchHelper (Callback callback) => this.callback = callback;

		/// <summary>
		/// Only stores the view in this stub, unlike the library, which adds itself as a decoration
		/// and touch listener of it.
		/// </summary>
		public void AttachToRecyclerView (RecyclerView recyclerView) => this.recyclerView = recyclerView;

		public void StartSwipe (RecyclerView.ViewHolder viewHolder)
		{
		}

		public void StartDrag (RecyclerView.ViewHolder viewHolder)
		{
		}

		/// <summary>What a full swipe of the item does: the callback's OnSwiped.</summary>
		internal void Swipe (RecyclerView.ViewHolder viewHolder, int direction) => callback.OnSwiped (viewHolder, direction);

		[Register ("androidx/recyclerview/widget/ItemTouchHelper$Callback", DoNotGenerateAcw = true)]
		public abstract partial class Callback : Java.Lang.Object
		{
			protected Callback ()
			{
			}

			protected Callback (IntPtr javaReference, JniHandleOwnership transfer)
				: base (javaReference, transfer)
			{
			}

			public abstract int GetMovementFlags (RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder);

			public abstract bool OnMove (RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target);

			public abstract void OnSwiped (RecyclerView.ViewHolder viewHolder, int direction);

			public virtual float GetSwipeThreshold (RecyclerView.ViewHolder viewHolder) => 0.5f;

			public virtual float GetSwipeEscapeVelocity (float defaultValue) => defaultValue;

			public virtual float GetSwipeVelocityThreshold (float defaultValue) => defaultValue;

			public virtual void OnChildDraw (Canvas c, RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, float dX, float dY, int actionState, bool isCurrentlyActive)
			{
			}

			public virtual void OnChildDrawOver (Canvas c, RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, float dX, float dY, int actionState, bool isCurrentlyActive)
			{
			}

			public virtual void ClearView (RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
			{
			}

			public virtual void OnSelectedChanged (RecyclerView.ViewHolder viewHolder, int actionState)
			{
			}

			public virtual bool IsLongPressDragEnabled => true;

			public virtual bool IsItemViewSwipeEnabled => true;

			public static int MakeMovementFlags (int dragFlags, int swipeFlags) => (swipeFlags << 8) | dragFlags | ((swipeFlags | dragFlags) << 16);

			/// <summary>
			/// Returns the flags unchanged in this stub, unlike the library, which rewrites the
			/// direction bits for the layout direction.
			/// </summary>
			public static int ConvertToRelativeDirection (int flags, int layoutDirection) => flags;
		}

		[Register ("androidx/recyclerview/widget/ItemTouchHelper$SimpleCallback", DoNotGenerateAcw = true)]
		public abstract partial class SimpleCallback : Callback
		{
			int dragDirs;
			int swipeDirs;

			protected SimpleCallback (int dragDirs, int swipeDirs)
			{
				this.dragDirs = dragDirs;
				this.swipeDirs = swipeDirs;
			}

			protected SimpleCallback (IntPtr javaReference, JniHandleOwnership transfer)
				: base (javaReference, transfer)
			{
			}

			public void SetDefaultSwipeDirs (int defaultSwipeDirs) => swipeDirs = defaultSwipeDirs;

			public void SetDefaultDragDirs (int defaultDragDirs) => dragDirs = defaultDragDirs;

			public virtual int GetSwipeDirs (RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder) => swipeDirs;

			public virtual int GetDragDirs (RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder) => dragDirs;

			public override int GetMovementFlags (RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder) =>
				MakeMovementFlags (GetDragDirs (recyclerView, viewHolder), GetSwipeDirs (recyclerView, viewHolder));
		}
	}
}
