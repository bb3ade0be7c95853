// Stand-in for the Android platform (AndroidX ViewPager): AndroidX.ViewPager.Widget. A ViewPager binds every page of
// its adapter as soon as it gets one (there is no scrolling here, so every page is made), keeps the current page, and
// tells its listeners and its title strip when the page changes.

using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace AndroidX.ViewPager.Widget
{
	/// <summary>Makes the pages of a ViewPager.</summary>
	[Register ("androidx/viewpager/widget/PagerAdapter", DoNotGenerateAcw = true)]
	public abstract partial class PagerAdapter : Java.Lang.Object
	{
		protected PagerAdapter ()
		{
		}

		protected PagerAdapter (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		/// <summary>Raised by NotifyDataSetChanged; the pager showing the adapter binds its pages again.</summary>
		internal event EventHandler DataSetChanged;

		public abstract int Count { get; }

		public abstract bool IsViewFromObject (View view, Java.Lang.Object @object);

		public virtual void StartUpdate (ViewGroup container)
		{
		}

		/// <summary>Makes the page for the position, adding its view to the container, and returns its key.</summary>
		public virtual Java.Lang.Object InstantiateItem (ViewGroup container, int position)
			=> throw new NotSupportedException ("Required method instantiateItem was not overridden");

		public virtual void DestroyItem (ViewGroup container, int position, Java.Lang.Object @object)
			=> throw new NotSupportedException ("Required method destroyItem was not overridden");

		public virtual void SetPrimaryItem (ViewGroup container, int position, Java.Lang.Object @object)
		{
		}

		public virtual void FinishUpdate (ViewGroup container)
		{
		}

		public virtual ICharSequence GetPageTitleFormatted (int position) => null;

		public string GetPageTitle (int position) => GetPageTitleFormatted (position)?.ToString ();

		public virtual void NotifyDataSetChanged () => DataSetChanged?.Invoke (this, EventArgs.Empty);
	}

	/// <summary>Shows one page of its adapter at a time; here every page is bound, and CurrentItem says which one shows.</summary>
	[Register ("androidx/viewpager/widget/ViewPager", DoNotGenerateAcw = true)]
	public partial class ViewPager : ViewGroup
	{
		readonly List<IOnPageChangeListener> listeners = new List<IOnPageChangeListener> ();
		readonly List<(int Position, Java.Lang.Object Key)> items = new List<(int, Java.Lang.Object)> ();
		PagerAdapter adapter;
		int currentItem;

		public ViewPager (Context context)
			: base (context)
		{
		}

		public ViewPager (Context context, IAttributeSet attrs)
			: base (context, attrs)
		{
		}

		protected ViewPager (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		[Register ("androidx/viewpager/widget/ViewPager$OnPageChangeListener", DoNotGenerateAcw = true)]
		public partial interface IOnPageChangeListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
		{
			void OnPageScrollStateChanged (int state);

			void OnPageScrolled (int position, float positionOffset, int positionOffsetPixels);

			void OnPageSelected (int position);
		}

		/// <summary>The adapter; setting one drops the pages of the last and binds every page of the new one.</summary>
		public PagerAdapter Adapter {
			get => adapter;
			set {
				if (adapter == value)
					return;
				if (adapter != null) {
					adapter.DataSetChanged -= AdapterDataSetChanged;
					DestroyItems ();
				}
				adapter = value;
				currentItem = 0;
				if (adapter != null) {
					adapter.DataSetChanged += AdapterDataSetChanged;
					BindItems ();
				}
				UpdateTitleStrips ();
			}
		}

		/// <summary>The page shown; a value beyond the pages is taken as the nearest page.</summary>
		public int CurrentItem {
			get => currentItem;
			set => SetCurrentItem (value, true);
		}

		public void SetCurrentItem (int item, bool smoothScroll)
		{
			int count = adapter?.Count ?? 0;
			if (count == 0)
				return;
			item = System.Math.Max (0, System.Math.Min (item, count - 1));
			if (item == currentItem)
				return;
			currentItem = item;
			SetPrimary ();
			foreach (var listener in listeners.ToList ())
				listener.OnPageSelected (item);
			UpdateTitleStrips ();
		}

		public void AddOnPageChangeListener (IOnPageChangeListener listener)
		{
			if (listener != null)
				listeners.Add (listener);
		}

		void AdapterDataSetChanged (object sender, EventArgs e)
		{
			DestroyItems ();
			BindItems ();
			int count = adapter?.Count ?? 0;
			if (currentItem >= count)
				currentItem = System.Math.Max (0, count - 1);
			SetPrimary ();
			UpdateTitleStrips ();
		}

		void BindItems ()
		{
			int count = adapter.Count;
			adapter.StartUpdate (this);
			for (int position = 0; position < count; position++)
				items.Add ((position, adapter.InstantiateItem (this, position)));
			if (count > 0)
				adapter.SetPrimaryItem (this, currentItem, items [currentItem].Key);
			adapter.FinishUpdate (this);
		}

		void DestroyItems ()
		{
			if (items.Count == 0)
				return;
			adapter.StartUpdate (this);
			foreach (var (position, key) in items)
				adapter.DestroyItem (this, position, key);
			items.Clear ();
			adapter.FinishUpdate (this);
		}

		void SetPrimary ()
		{
			if (adapter == null || currentItem >= items.Count)
				return;
			adapter.StartUpdate (this);
			adapter.SetPrimaryItem (this, currentItem, items [currentItem].Key);
			adapter.FinishUpdate (this);
		}

		void UpdateTitleStrips ()
		{
			for (int i = 0; i < ChildCount; i++)
				if (GetChildAt (i) is PagerTitleStrip strip)
					strip.UpdateText (currentItem, adapter);
		}
	}

	/// <summary>Shows the titles of the pages before, at and after the current page, in three text views.</summary>
	[Register ("androidx/viewpager/widget/PagerTitleStrip", DoNotGenerateAcw = true)]
	public partial class PagerTitleStrip : ViewGroup
	{
		readonly TextView prevText;
		readonly TextView currText;
		readonly TextView nextText;

		public PagerTitleStrip (Context context)
			: this (context, null)
		{
		}

		public PagerTitleStrip (Context context, IAttributeSet attrs)
			: base (context, attrs)
		{
			AddView (prevText = new TextView (context));
			AddView (currText = new TextView (context));
			AddView (nextText = new TextView (context));
		}

		protected PagerTitleStrip (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		internal TextView PrevText => prevText;

		internal TextView NextText => nextText;

		internal void UpdateText (int currentItem, PagerAdapter adapter)
		{
			int count = adapter?.Count ?? 0;
			prevText.Text = currentItem >= 1 && adapter != null ? adapter.GetPageTitle (currentItem - 1) : null;
			currText.Text = count > 0 ? adapter.GetPageTitle (currentItem) : null;
			nextText.Text = currentItem + 1 < count ? adapter.GetPageTitle (currentItem + 1) : null;
		}
	}

	/// <summary>A title strip that also marks the current page's tab with an indicator colour; a tap on the page before's or after's tab turns its pager to that page.</summary>
	[Register ("androidx/viewpager/widget/PagerTabStrip", DoNotGenerateAcw = true)]
	public partial class PagerTabStrip : PagerTitleStrip
	{
		public PagerTabStrip (Context context)
			: this (context, null)
		{
		}

		public PagerTabStrip (Context context, IAttributeSet attrs)
			: base (context, attrs)
		{
			PrevText.Click += (sender, e) => Turn (-1);
			NextText.Click += (sender, e) => Turn (1);
		}

		void Turn (int by)
		{
			if (Parent is ViewPager pager)
				pager.CurrentItem = pager.CurrentItem + by;
		}

		protected PagerTabStrip (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public Android.Graphics.Color TabIndicatorColor { get; set; }

		public void SetTabIndicatorColorResource (int resId) => TabIndicatorColor = Context.GetColor (resId);
	}
}
