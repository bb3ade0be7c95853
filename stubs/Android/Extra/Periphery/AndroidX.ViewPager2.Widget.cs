// Stand-in for the Android platform (AndroidX ViewPager2): AndroidX.ViewPager2.Widget. Like the real one, a ViewPager2
// shows its adapter's pages through a RecyclerView inside it, which binds every page; it keeps the current page and
// tells its callbacks when the page changes.

using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace AndroidX.ViewPager2.Widget
{
	[Register ("androidx/viewpager2/widget/ViewPager2", DoNotGenerateAcw = true)]
	public sealed partial class ViewPager2 : ViewGroup
	{
		public const int OrientationHorizontal = 0;
		public const int ScrollStateIdle = 0;

		readonly List<OnPageChangeCallback> callbacks = new List<OnPageChangeCallback> ();
		readonly RecyclerView.Widget.RecyclerView recyclerView;
		readonly LinearLayoutManager layoutManager;
		int currentItem;

		public ViewPager2 (Context context)
			: this (context, null)
		{
		}

		public ViewPager2 (Context context, IAttributeSet attrs)
			: base (context, attrs)
		{
			recyclerView = new RecyclerView.Widget.RecyclerView (context);
			layoutManager = new LinearLayoutManager (context, LinearLayoutManager.Horizontal, false);
			recyclerView.SetLayoutManager (layoutManager);
			AddView (recyclerView);
		}

		/// <summary>Hears of page changes.</summary>
		[Register ("androidx/viewpager2/widget/ViewPager2$OnPageChangeCallback", DoNotGenerateAcw = true)]
		public abstract partial class OnPageChangeCallback : Java.Lang.Object
		{
			protected OnPageChangeCallback ()
			{
			}

			protected OnPageChangeCallback (IntPtr javaReference, JniHandleOwnership transfer)
				: base (javaReference, transfer)
			{
			}

			public virtual void OnPageScrolled (int position, float positionOffset, int positionOffsetPixels)
			{
			}

			public virtual void OnPageSelected (int position)
			{
			}

			public virtual void OnPageScrollStateChanged (int state)
			{
			}
		}

		/// <summary>Moves or turns a page as the pager scrolls.</summary>
		[Register ("androidx/viewpager2/widget/ViewPager2$PageTransformer", DoNotGenerateAcw = true)]
		public partial interface IPageTransformer : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
		{
			void TransformPage (View page, float position);
		}

		public int Orientation {
			get => layoutManager.Orientation;
			set => layoutManager.Orientation = value;
		}

		/// <summary>The adapter; its pages are bound by the pager's RecyclerView, and the first page becomes current once
		/// the pager is laid out (its callbacks hear of it on the UI loop, after the code that set the adapter).</summary>
		public RecyclerView.Widget.RecyclerView.Adapter Adapter {
			get => recyclerView.GetAdapter ();
			set {
				recyclerView.SetAdapter (value);
				currentItem = 0;
				if ((value?.ItemCount ?? 0) > 0)
					Android.App.UiLoop.Post (() => {
						if (Adapter == value && currentItem == 0)
							DispatchSelected (0);
					});
			}
		}

		public int CurrentItem {
			get => currentItem;
			set => SetCurrentItem (value, true);
		}

		/// <summary>Makes the page current; a value beyond the pages is taken as the nearest page.</summary>
		public void SetCurrentItem (int item, bool animated)
		{
			int count = Adapter?.ItemCount ?? 0;
			if (count == 0)
				return;
			item = Math.Max (0, Math.Min (item, count - 1));
			if (item == currentItem)
				return;
			currentItem = item;
			DispatchSelected (item);
		}

		public void RegisterOnPageChangeCallback (OnPageChangeCallback callback)
		{
			if (callback != null)
				callbacks.Add (callback);
		}

		void DispatchSelected (int item)
		{
			foreach (var callback in callbacks.ToList ()) {
				callback.OnPageSelected (item);
				callback.OnPageScrolled (item, 0f, 0);
				callback.OnPageScrollStateChanged (ScrollStateIdle);
			}
		}
	}
}
