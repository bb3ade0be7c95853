// Stand-in for the Android platform (Mono.Android): the picking widgets: NumberPicker, and Spinner / ListView with
// the adapters that fill them (every item of the adapter is made into a child view, so the list shows its rows).

using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Database;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	/// <summary>Picks a number between MinValue and MaxValue, shown as the displayed values when given.</summary>
	[Register ("android/widget/NumberPicker", DoNotGenerateAcw = true)]
	public partial class NumberPicker : LinearLayout
	{
		int value;
		int minValue;
		int maxValue;
		string [] displayedValues;

		public NumberPicker (Context context)
			: base (context)
		{
			Orientation = Orientation.Vertical;
		}

		public NumberPicker (Context context, IAttributeSet attrs)
			: base (context, attrs, 0, 0)
		{
			Orientation = Orientation.Vertical;
		}

		protected NumberPicker (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public int MinValue {
			get => minValue;
			set {
				// Android rejects a negative minimum with an IllegalArgumentException; this stub
				// accepts it.
				minValue = value;
				if (maxValue < minValue)
					maxValue = minValue;
				Value = this.value;
			}
		}

		public int MaxValue {
			get => maxValue;
			set {
				maxValue = value;
				if (minValue > maxValue)
					minValue = maxValue;
				Value = this.value;
			}
		}

		/// <summary>The picked number; setting it keeps it within the range and raises ValueChanged when it changes.</summary>
		public int Value {
			get => value;
			set {
				int old = this.value;
				this.value = WrapSelectorWheel && maxValue > minValue
					? (value < minValue ? maxValue : value > maxValue ? minValue : value)
					: Math.Max (minValue, Math.Min (maxValue, value));
				if (old != this.value)
					ValueChanged?.Invoke (this, new ValueChangeEventArgs (old, this.value));
			}
		}

		public bool WrapSelectorWheel { get; set; } = true;

		public string [] GetDisplayedValues () => displayedValues;

		public void SetDisplayedValues (string [] displayedValues) => this.displayedValues = displayedValues;

		/// <summary>What the picker shows for its value.</summary>
		public string DisplayedValue => displayedValues != null && value - minValue >= 0 && value - minValue < displayedValues.Length
			? displayedValues [value - minValue]
			: value.ToString ();

		public event EventHandler<ValueChangeEventArgs> ValueChanged;

		public override string ToString () => base.ToString () + " [" + DisplayedValue + "]";

		public class ValueChangeEventArgs : EventArgs
		{
			public ValueChangeEventArgs (int oldVal, int newVal)
			{
				OldVal = oldVal;
				NewVal = newVal;
			}

			public int OldVal { get; }

			public int NewVal { get; }
		}
	}

	[Register ("android/widget/Adapter", DoNotGenerateAcw = true)]
	public partial interface IAdapter : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		int Count { get; }

		bool HasStableIds { get; }

		bool IsEmpty { get; }

		int ViewTypeCount { get; }

		Java.Lang.Object GetItem (int position);

		long GetItemId (int position);

		int GetItemViewType (int position);

		View GetView (int position, View convertView, ViewGroup parent);

		void RegisterDataSetObserver (DataSetObserver observer);

		void UnregisterDataSetObserver (DataSetObserver observer);
	}

	[Register ("android/widget/ListAdapter", DoNotGenerateAcw = true)]
	public partial interface IListAdapter : IAdapter
	{
	}

	[Register ("android/widget/SpinnerAdapter", DoNotGenerateAcw = true)]
	public partial interface ISpinnerAdapter : IAdapter
	{
		View GetDropDownView (int position, View convertView, ViewGroup parent);
	}

	[Register ("android/widget/BaseAdapter", DoNotGenerateAcw = true)]
	public abstract partial class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
	{
		readonly List<DataSetObserver> observers = new List<DataSetObserver> ();

		protected BaseAdapter ()
		{
		}

		protected BaseAdapter (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public abstract int Count { get; }

		public virtual bool HasStableIds => false;

		public virtual bool IsEmpty => Count == 0;

		public virtual int ViewTypeCount => 1;

		public abstract Java.Lang.Object GetItem (int position);

		public abstract long GetItemId (int position);

		public virtual int GetItemViewType (int position) => 0;

		public abstract View GetView (int position, View convertView, ViewGroup parent);

		public virtual View GetDropDownView (int position, View convertView, ViewGroup parent) => GetView (position, convertView, parent);

		public virtual void RegisterDataSetObserver (DataSetObserver observer) => observers.Add (observer);

		public virtual void UnregisterDataSetObserver (DataSetObserver observer) => observers.Remove (observer);

		public virtual void NotifyDataSetChanged ()
		{
			foreach (var observer in observers.ToList ())
				observer.OnChanged ();
		}

		public virtual void NotifyDataSetInvalidated ()
		{
			foreach (var observer in observers.ToList ())
				observer.OnInvalidated ();
		}
	}

	public abstract partial class BaseAdapter<T> : BaseAdapter
	{
		protected BaseAdapter ()
		{
		}

		public abstract T this [int position] { get; }

		public override Java.Lang.Object GetItem (int position) => this [position] as Java.Lang.Object ?? new Java.Lang.String (this [position]?.ToString () ?? string.Empty);
	}

	/// <summary>Shows a list of items as text views (the item's ToString).</summary>
	[Register ("android/widget/ArrayAdapter", DoNotGenerateAcw = true)]
	public partial class ArrayAdapter<T> : BaseAdapter<T>
	{
		readonly List<T> items;
		readonly int resource;
		readonly int textViewResourceId;

		public ArrayAdapter (Context context, int textViewResourceId)
			: this (context, textViewResourceId, new List<T> ())
		{
		}

		public ArrayAdapter (Context context, int resource, IList<T> objects)
			: this (context, resource, 0, objects)
		{
		}

		public ArrayAdapter (Context context, int resource, T [] objects)
			: this (context, resource, 0, (IList<T>) objects)
		{
		}

		public ArrayAdapter (Context context, int resource, int textViewResourceId, IList<T> objects)
		{
			Context = context;
			this.resource = resource;
			this.textViewResourceId = textViewResourceId;
			items = objects == null ? new List<T> () : new List<T> (objects);
		}

		public Context Context { get; }

		public override int Count => items.Count;

		public override T this [int position] => items [position];

		public override long GetItemId (int position) => position;

		public void Add (T @object)
		{
			items.Add (@object);
			NotifyDataSetChanged ();
		}

		public void AddAll (IEnumerable<T> collection)
		{
			items.AddRange (collection);
			NotifyDataSetChanged ();
		}

		public void Clear ()
		{
			items.Clear ();
			NotifyDataSetChanged ();
		}

		public void Remove (T @object)
		{
			items.Remove (@object);
			NotifyDataSetChanged ();
		}

		public int GetPosition (T item) => items.IndexOf (item);

		/// <summary>
		/// This stub ignores the resource. On Android it sets the layout that GetDropDownView
		/// inflates.
		/// </summary>
		public void SetDropDownViewResource (int resource)
		{
		}

		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			View view = convertView;
			if (view == null)
				view = resource == 0 || Android.Content.Res.AppResources.FindFile (resource) == null
					? new TextView (Context)
					: LayoutInflater.From (Context).Inflate (resource, parent, false);
			var text = textViewResourceId != 0 ? view.FindViewById<TextView> (textViewResourceId) : view as TextView;
			if (text != null)
				text.Text = items [position]?.ToString () ?? string.Empty;
			return view;
		}
	}

	/// <summary>A view whose children come from an adapter.</summary>
	[Register ("android/widget/AdapterView", DoNotGenerateAcw = true)]
	public abstract partial class AdapterView : ViewGroup
	{
		protected AdapterView (Context context)
			: base (context)
		{
		}

		protected AdapterView (Context context, IAttributeSet attrs)
			: base (context, attrs, 0, 0)
		{
		}

		public const int InvalidPosition = -1;

		public event EventHandler<ItemClickEventArgs> ItemClick;

		public event EventHandler<ItemSelectedEventArgs> ItemSelected;

		public event EventHandler<NothingSelectedEventArgs> NothingSelected;

		public IOnItemClickListener OnItemClickListener { get; set; }

		public IOnItemSelectedListener OnItemSelectedListener { get; set; }

		public virtual int SelectedItemPosition { get; protected set; } = InvalidPosition;

		public int Count => RawAdapter?.Count ?? 0;

		internal abstract IAdapter RawAdapter { get; }

		public Java.Lang.Object SelectedItem => SelectedItemPosition >= 0 && SelectedItemPosition < Count ? RawAdapter.GetItem (SelectedItemPosition) : null;

		public Java.Lang.Object GetItemAtPosition (int position) => RawAdapter?.GetItem (position);

		/// <summary>Makes a child view for every item of the adapter.</summary>
		internal void Populate ()
		{
			RemoveAllViews ();
			var adapter = RawAdapter;
			if (adapter == null)
				return;
			// Android builds only the rows on screen and hands back recycled views. This stub
			// makes a view for every item and always passes a null convertView.
			for (int i = 0; i < adapter.Count; i++)
				AddView (adapter.GetView (i, null, this));
		}

		/// <summary>Does what tapping the row at position does.</summary>
		public bool PerformItemClick (View view, int position, long id)
		{
			bool handled = false;
			if (OnItemClickListener != null) {
				OnItemClickListener.OnItemClick (this, view, position, id);
				handled = true;
			}
			if (ItemClick != null) {
				ItemClick (this, new ItemClickEventArgs (this, view, position, id));
				handled = true;
			}
			return handled;
		}

		protected void SelectPosition (int position)
		{
			if (SelectedItemPosition == position)
				return;
			SelectedItemPosition = position;
			if (position < 0) {
				OnItemSelectedListener?.OnNothingSelected (this);
				NothingSelected?.Invoke (this, new NothingSelectedEventArgs (this));
				return;
			}
			var view = GetChildAt (position);
			var id = RawAdapter?.GetItemId (position) ?? position;
			OnItemSelectedListener?.OnItemSelected (this, view, position, id);
			ItemSelected?.Invoke (this, new ItemSelectedEventArgs (this, view, position, id));
		}

		[Register ("android/widget/AdapterView$OnItemClickListener", DoNotGenerateAcw = true)]
		public partial interface IOnItemClickListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
		{
			void OnItemClick (AdapterView parent, View view, int position, long id);
		}

		[Register ("android/widget/AdapterView$OnItemSelectedListener", DoNotGenerateAcw = true)]
		public partial interface IOnItemSelectedListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
		{
			void OnItemSelected (AdapterView parent, View view, int position, long id);

			void OnNothingSelected (AdapterView parent);
		}

		public class ItemClickEventArgs : EventArgs
		{
			public ItemClickEventArgs (AdapterView parent, View view, int position, long id)
			{
				Parent = parent;
				View = view;
				Position = position;
				Id = id;
			}

			public AdapterView Parent { get; }

			public View View { get; }

			public int Position { get; }

			public long Id { get; }
		}

		public class ItemSelectedEventArgs : ItemClickEventArgs
		{
			public ItemSelectedEventArgs (AdapterView parent, View view, int position, long id)
				: base (parent, view, position, id)
			{
			}
		}

		public class NothingSelectedEventArgs : EventArgs
		{
			public NothingSelectedEventArgs (AdapterView parent) => Parent = parent;

			public AdapterView Parent { get; }
		}
	}

	public abstract partial class AdapterView<T> : AdapterView
		where T : class, IAdapter
	{
		T adapter;
		readonly Observer observer;

		protected AdapterView (Context context)
			: base (context)
		{
			observer = new Observer (this);
		}

		protected AdapterView (Context context, IAttributeSet attrs)
			: base (context, attrs)
		{
			observer = new Observer (this);
		}

		public virtual T Adapter {
			get => adapter;
			set {
				adapter?.UnregisterDataSetObserver (observer);
				adapter = value;
				adapter?.RegisterDataSetObserver (observer);
				Populate ();
				OnAdapterSet ();
			}
		}

		internal override IAdapter RawAdapter => adapter;

		protected virtual void OnAdapterSet ()
		{
		}

		sealed class Observer : DataSetObserver
		{
			readonly AdapterView<T> owner;

			internal Observer (AdapterView<T> owner) => this.owner = owner;

			public override void OnChanged () => owner.Populate ();

			public override void OnInvalidated () => owner.Populate ();
		}
	}

	[Register ("android/widget/ListView", DoNotGenerateAcw = true)]
	public partial class ListView : AdapterView<IListAdapter>
	{
		public ListView (Context context)
			: base (context)
		{
		}

		public ListView (Context context, IAttributeSet attrs)
			: base (context, attrs)
		{
		}

		public void SetSelection (int position) => SelectPosition (position);

		public void SmoothScrollToPosition (int position)
		{
		}
	}

	/// <summary>A drop-down: shows the selected item; SetSelection picks another.</summary>
	[Register ("android/widget/Spinner", DoNotGenerateAcw = true)]
	public partial class Spinner : AdapterView<ISpinnerAdapter>
	{
		public Spinner (Context context)
			: base (context)
		{
		}

		public Spinner (Context context, IAttributeSet attrs)
			: base (context, attrs)
		{
		}

		protected override void OnAdapterSet () => SelectPosition (Count > 0 ? 0 : InvalidPosition);

		public void SetSelection (int position) => SelectPosition (position);

		public void SetSelection (int position, bool animate) => SelectPosition (position);

		public string Prompt { get; set; }
	}
}

namespace Android.Database
{
	[Register ("android/database/DataSetObserver", DoNotGenerateAcw = true)]
	public abstract partial class DataSetObserver : Java.Lang.Object
	{
		protected DataSetObserver ()
		{
		}

		public virtual void OnChanged ()
		{
		}

		public virtual void OnInvalidated ()
		{
		}
	}
}
