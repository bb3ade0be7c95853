// Stand-in for the Google Material Components library: bottom sheets (a dialog whose content sits in the
// design_bottom_sheet frame), snackbars (recorded like toasts, with an action the device can press), text input
// layouts and basic tabs.

using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;

namespace Google.Android.Material.BottomSheet
{
	[Register ("com/google/android/material/bottomsheet/BottomSheetBehavior", DoNotGenerateAcw = true)]
	public partial class BottomSheetBehavior : Java.Lang.Object
	{
		public const int StateDragging = 1;
		public const int StateSettling = 2;
		public const int StateExpanded = 3;
		public const int StateCollapsed = 4;
		public const int StateHidden = 5;
		public const int StateHalfExpanded = 6;
		public const int PeekHeightAuto = -1;

		static readonly System.Runtime.CompilerServices.ConditionalWeakTable<View, BottomSheetBehavior> behaviors = new System.Runtime.CompilerServices.ConditionalWeakTable<View, BottomSheetBehavior> ();

		public BottomSheetBehavior ()
		{
		}

		internal BottomSheetDialog Dialog { get; set; }

		/// <summary>The behaviour of a bottom sheet view (one per view).</summary>
		public static BottomSheetBehavior From (View view) => behaviors.GetValue (view ?? throw new Java.Lang.IllegalArgumentException ("The view is not a child of CoordinatorLayout"), v => new BottomSheetBehavior ());

		int state = StateCollapsed;

		/// <summary>Setting StateHidden on a hideable sheet of a dialog dismisses the dialog.</summary>
		public int State {
			get => state;
			set {
				// Any value is taken here; Material rejects dragging and settling with
				// IllegalArgumentException and ignores hidden on a sheet that is not hideable.
				if (state == value)
					return;
				state = value;
				// Callbacks get a null sheet view and no slides here; Material passes the sheet
				// view and reports slides as it moves.
				foreach (var callback in callbacks.ToList ())
					callback.OnStateChanged (null, value);
				if (value == StateHidden && Dialog != null && Hideable)
					Dialog.Cancel ();
			}
		}

		public bool Hideable { get; set; } = true;

		public bool SkipCollapsed { get; set; }

		public bool Draggable { get; set; } = true;

		public bool FitToContents { get; set; } = true;

		public int PeekHeight { get; set; } = PeekHeightAuto;

		public int MaxHeight { get; set; } = -1;

		public int MaxWidth { get; set; } = -1;

		public float HalfExpandedRatio { get; set; } = 0.5f;

		readonly List<BottomSheetCallback> callbacks = new List<BottomSheetCallback> ();

		public void AddBottomSheetCallback (BottomSheetCallback callback) => callbacks.Add (callback);

		public void RemoveBottomSheetCallback (BottomSheetCallback callback) => callbacks.Remove (callback);

		[Register ("com/google/android/material/bottomsheet/BottomSheetBehavior$BottomSheetCallback", DoNotGenerateAcw = true)]
		public abstract partial class BottomSheetCallback : Java.Lang.Object
		{
			public abstract void OnStateChanged (View bottomSheet, int newState);

			public abstract void OnSlide (View bottomSheet, float slideOffset);
		}
	}

	/// <summary>A dialog shown as a sheet from the bottom; its content sits in the frame with id design_bottom_sheet.</summary>
	[Register ("com/google/android/material/bottomsheet/BottomSheetDialog", DoNotGenerateAcw = true)]
	public partial class BottomSheetDialog : AppCompatDialog
	{
		FrameLayout sheet;

		public BottomSheetDialog (Context context)
			: this (context, 0)
		{
		}

		public BottomSheetDialog (Context context, int theme)
			: base (context, theme)
		{
		}

		protected BottomSheetDialog (Context context, bool cancelable, IDialogInterfaceOnCancelListener cancelListener)
			: base (context, cancelable, cancelListener)
		{
		}

		protected BottomSheetDialog (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		FrameLayout Sheet {
			get {
				if (sheet == null) {
					sheet = new FrameLayout (Context) { Id = AppResources.GetOrAddId ("design_bottom_sheet") };
					Behavior.Dialog = this;
					base.SetContentView (sheet, new ViewGroup.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent));
				}
				return sheet;
			}
		}

		BottomSheetBehavior behavior;

		public BottomSheetBehavior Behavior {
			get {
				if (behavior == null) {
					behavior = sheet != null ? BottomSheetBehavior.From (sheet) : new BottomSheetBehavior ();
					behavior.Dialog = this;
				}
				return behavior;
			}
		}

		public bool DismissWithAnimation { get; set; }

		public override void SetContentView (int layoutResID)
		{
			Sheet.RemoveAllViews ();
			LayoutInflater.From (Context).Inflate (layoutResID, Sheet, true);
			Rebind ();
		}

		public override void SetContentView (View view)
		{
			Sheet.RemoveAllViews ();
			if (view != null)
				Sheet.AddView (view);
			Rebind ();
		}

		public override void SetContentView (View view, ViewGroup.LayoutParams @params)
		{
			Sheet.RemoveAllViews ();
			if (view != null)
				Sheet.AddView (view, @params);
			Rebind ();
		}

		/// <summary>The sheet's behaviour is the one BottomSheetBehavior.From gives for the sheet view.</summary>
		void Rebind ()
		{
			var fromSheet = BottomSheetBehavior.From (sheet);
			if (behavior != null && behavior != fromSheet) {
				fromSheet.State = behavior.State;
				fromSheet.Draggable = behavior.Draggable;
				fromSheet.SkipCollapsed = behavior.SkipCollapsed;
				fromSheet.PeekHeight = behavior.PeekHeight;
			}
			behavior = fromSheet;
			behavior.Dialog = this;
		}
	}

	[Register ("com/google/android/material/bottomsheet/BottomSheetDialogFragment", DoNotGenerateAcw = true)]
	public partial class BottomSheetDialogFragment : AppCompatDialogFragment
	{
		public BottomSheetDialogFragment ()
		{
		}

		protected BottomSheetDialogFragment (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public override Dialog OnCreateDialog (Bundle savedInstanceState) => new BottomSheetDialog (RequireContext (), Theme);
	}
}

namespace Google.Android.Material.Snackbar
{
	/// <summary>A short message at the bottom of the screen with an optional action; the device keeps the ones shown.</summary>
	[Register ("com/google/android/material/snackbar/Snackbar", DoNotGenerateAcw = true)]
	public sealed partial class Snackbar : Java.Lang.Object
	{
		public const int LengthIndefinite = -2;
		public const int LengthShort = -1;
		public const int LengthLong = 0;

		static readonly List<Snackbar> shown = new List<Snackbar> ();

		Action<View> action;
		readonly LinearLayout view;
		readonly TextView textView;
		readonly global::Android.Widget.Button actionView;

		Snackbar (View parent, string text, int duration)
		{
			Parent = parent;
			Duration = duration;
			var context = parent.Context;
			view = new LinearLayout (context);
			textView = new TextView (context) { Id = AppResources.GetOrAddId ("snackbar_text"), Text = text };
			actionView = new global::Android.Widget.Button (context) { Id = AppResources.GetOrAddId ("snackbar_action"), Visibility = ViewStates.Gone };
			actionView.Click += (s, e) => {
				action?.Invoke (actionView);
				Dismiss ();
			};
			view.AddView (textView);
			view.AddView (actionView);
		}

		/// <summary>The snackbars shown, oldest first.</summary>
		public static IReadOnlyList<Snackbar> Shown => shown.ToList ();

		internal View Parent { get; }

		public string Text => textView.Text;

		public string ActionText => actionView.Visibility == ViewStates.Visible ? actionView.Text : null;

		public int Duration { get; set; }

		public View View => view;

		public bool IsShown { get; private set; }

		public static Snackbar Make (View view, string text, int duration)
		{
			if (view == null)
				throw new Java.Lang.IllegalArgumentException ("No suitable parent found from the given view. Please provide a valid view.");
			return new Snackbar (view, text, duration);
		}

		public static Snackbar Make (View view, Java.Lang.ICharSequence text, int duration) => Make (view, text?.ToString (), duration);

		public static Snackbar Make (View view, int resId, int duration) => Make (view, view.Context.GetString (resId), duration);

		public Snackbar SetText (string message)
		{
			textView.Text = message;
			return this;
		}

		public Snackbar SetAction (string text, Action<View> clickHandler)
		{
			action = clickHandler;
			actionView.Text = text;
			actionView.Visibility = string.IsNullOrEmpty (text) || clickHandler == null ? ViewStates.Gone : ViewStates.Visible;
			return this;
		}

		public Snackbar SetAction (string text, View.IOnClickListener listener) => SetAction (text, listener == null ? null : (Action<View>) listener.OnClick);

		public Snackbar SetAction (Java.Lang.ICharSequence text, View.IOnClickListener listener) => SetAction (text?.ToString (), listener);

		public Snackbar SetAction (int resId, View.IOnClickListener listener) => SetAction (Parent.Context.GetString (resId), listener);

		public Snackbar SetActionTextColor (Color color)
		{
			actionView.SetTextColor (color);
			return this;
		}

		public Snackbar SetActionTextColor (ColorStateList colors)
		{
			actionView.SetTextColor (colors);
			return this;
		}

		public Snackbar SetTextColor (Color color)
		{
			textView.SetTextColor (color);
			return this;
		}

		public Snackbar SetBackgroundTint (Color color)
		{
			view.SetBackgroundColor (color);
			return this;
		}

		public Snackbar SetDuration (int duration)
		{
			Duration = duration;
			return this;
		}

		/// <summary>What pressing the action does.</summary>
		public void PerformAction () => actionView.PerformClick ();

		public void Show ()
		{
			IsShown = true;
			// Every snackbar shows at once here, whereas Material queues them and shows one at a
			// time.
			shown.Add (this);
			if (Duration != LengthIndefinite)
				UiLoop.PostDelayed (Dismiss, TimeSpan.FromMilliseconds (Duration == LengthShort ? 1500 : Duration == LengthLong ? 2750 : Duration));
		}

		public void Dismiss () => IsShown = false;

		public override string ToString () => Text + (ActionText == null ? "" : " [" + ActionText + "]");
	}
}

namespace Google.Android.Material.TextField
{
	/// <summary>A text field's frame: its hint, error and end icon around the edit text inside.</summary>
	[Register ("com/google/android/material/textfield/TextInputLayout", DoNotGenerateAcw = true)]
	public partial class TextInputLayout : LinearLayout
	{
		public const int EndIconCustom = -1;
		public const int EndIconNone = 0;
		public const int EndIconPasswordToggle = 1;
		public const int EndIconClearText = 2;
		public const int EndIconDropdownMenu = 3;
		public const int BoxBackgroundNone = 0;
		public const int BoxBackgroundFilled = 1;
		public const int BoxBackgroundOutline = 2;

		string error;

		public TextInputLayout (Context context)
			: base (context)
		{
			Orientation = global::Android.Widget.Orientation.Vertical;
		}

		public TextInputLayout (Context context, IAttributeSet attrs)
			: this (context, attrs, 0)
		{
		}

		public TextInputLayout (Context context, IAttributeSet attrs, int defStyleAttr)
			: base (context, attrs, defStyleAttr, 0)
		{
			Orientation = global::Android.Widget.Orientation.Vertical;
			if (attrs == null)
				return;
			var hint = attrs.GetAttributeValue (AppResources.AndroidNamespace, "hint");
			if (hint != null)
				Hint = LayoutAttributes.ResolveText (hint);
			ErrorEnabled = attrs.GetAttributeBooleanValue (AppResources.AppNamespace, "errorEnabled", false);
			var endIcon = attrs.GetAttributeValue (AppResources.AppNamespace, "endIconMode");
			EndIconMode = endIcon == "password_toggle" ? EndIconPasswordToggle : endIcon == "clear_text" ? EndIconClearText : endIcon == "dropdown_menu" ? EndIconDropdownMenu : endIcon == "custom" ? EndIconCustom : EndIconNone;
			HelperText = attrs.GetAttributeValue (AppResources.AppNamespace, "helperText");
		}

		protected TextInputLayout (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		/// <summary>The edit text inside the layout.</summary>
		public EditText EditText => FindEditText (this);

		static EditText FindEditText (ViewGroup group)
		{
			foreach (var child in group.ChildViews) {
				if (child is EditText edit)
					return edit;
				if (child is ViewGroup inner && FindEditText (inner) is EditText found)
					return found;
			}
			return null;
		}

		public string Hint { get; set; }

		public Java.Lang.ICharSequence HintFormatted {
			get => Hint == null ? null : new Java.Lang.String (Hint);
			set => Hint = value?.ToString ();
		}

		public bool HintEnabled { get; set; } = true;

		public bool HintAnimationEnabled { get; set; } = true;

		public bool ErrorEnabled { get; set; }

		/// <summary>The error shown under the field; setting one turns errors on.</summary>
		public string Error {
			get => ErrorEnabled ? error : null;
			set {
				if (value != null)
					ErrorEnabled = true;
				error = value;
			}
		}

		public Java.Lang.ICharSequence ErrorFormatted {
			get => Error == null ? null : new Java.Lang.String (Error);
			set => Error = value?.ToString ();
		}

		public string HelperText { get; set; }

		public bool HelperTextEnabled { get; set; }

		public bool CounterEnabled { get; set; }

		public int CounterMaxLength { get; set; } = -1;

		public int EndIconMode { get; set; }

		public Drawable EndIconDrawable { get; set; }

		public void SetEndIconDrawable (int resId) => EndIconDrawable = resId == 0 ? null : Drawable.FromResource (resId);

		public string EndIconContentDescription { get; set; }

		public ColorStateList EndIconTintList { get; set; }

		public bool EndIconVisible { get; set; } = true;

		public bool IsEndIconVisible => EndIconMode != EndIconNone && EndIconVisible;

		View.IOnClickListener endIconListener;

		public void SetEndIconOnClickListener (View.IOnClickListener listener) => endIconListener = listener;

		/// <summary>What tapping the end icon does: the listener, else the mode's own action.</summary>
		public void PerformEndIconClick ()
		{
			if (endIconListener != null) {
				endIconListener.OnClick (this);
				return;
			}
			var edit = EditText;
			if (edit == null)
				return;
			if (EndIconMode == EndIconClearText)
				edit.Text = string.Empty;
			else if (EndIconMode == EndIconPasswordToggle)
				edit.InputType ^= global::Android.Text.InputTypes.TextVariationPassword ^ global::Android.Text.InputTypes.TextVariationVisiblePassword;
		}

		public Drawable StartIconDrawable { get; set; }

		public void SetStartIconDrawable (int resId) => StartIconDrawable = resId == 0 ? null : Drawable.FromResource (resId);

		public Drawable ErrorIconDrawable { get; set; }

		public void SetErrorIconDrawable (int resId) => ErrorIconDrawable = resId == 0 ? null : Drawable.FromResource (resId);

		public ColorStateList ErrorTextColor { get; private set; }

		public void SetErrorTextColor (ColorStateList errorTextColor) => ErrorTextColor = errorTextColor;

		public ColorStateList ErrorIconTintList { get; set; }

		public int BoxStrokeColor { get; set; }

		public ColorStateList BoxStrokeColorStateList { get; private set; }

		public void SetBoxStrokeColorStateList (ColorStateList boxStrokeColorStateList) => BoxStrokeColorStateList = boxStrokeColorStateList;

		public int BoxStrokeWidth { get; set; }

		public int BoxStrokeWidthFocused { get; set; }

		public int BoxBackgroundColor { get; set; }

		public int BoxBackgroundMode { get; set; }

		/// <summary>
		/// Ignored in this stub; Material applies the radii to the box's corners.
		/// </summary>
		public void SetBoxCornerRadii (float boxCornerRadiusTopStart, float boxCornerRadiusTopEnd, float boxCornerRadiusBottomStart, float boxCornerRadiusBottomEnd)
		{
		}

		public ColorStateList DefaultHintTextColor { get; set; }

		public ColorStateList HintTextColor { get; set; }

		public void SetHintTextAppearance (int resId)
		{
		}

		public void SetErrorTextAppearance (int resId)
		{
		}

		public Typeface Typeface { get; set; }

		public override string ToString () => base.ToString () + (Hint == null ? "" : " hint \"" + Hint + "\"") + (Error == null ? "" : " error \"" + Error + "\"")
			+ (IsEndIconVisible ? " [end icon" + (string.IsNullOrEmpty (EndIconContentDescription) ? "" : " \"" + EndIconContentDescription + "\"") + "]" : "");
	}

	[Register ("com/google/android/material/textfield/TextInputEditText", DoNotGenerateAcw = true)]
	public partial class TextInputEditText : AndroidX.AppCompat.Widget.AppCompatEditText
	{
		public TextInputEditText (Context context)
			: base (context)
		{
		}

		public TextInputEditText (Context context, IAttributeSet attrs)
			: base (context, attrs)
		{
		}

		public TextInputEditText (Context context, IAttributeSet attrs, int defStyleAttr)
			: base (context, attrs, defStyleAttr)
		{
		}

		protected TextInputEditText (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		/// <summary>The text input layout around this field, if any.</summary>
		public TextInputLayout TextInputLayout {
			get {
				for (var parent = Parent as View; parent != null; parent = parent.Parent as View)
					if (parent is TextInputLayout layout)
						return layout;
				return null;
			}
		}
	}
}

namespace Google.Android.Material.Tabs
{
	/// <summary>A row of tabs, one selected; selecting another tells the listeners.</summary>
	[Register ("com/google/android/material/tabs/TabLayout", DoNotGenerateAcw = true)]
	public partial class TabLayout : HorizontalScrollView
	{
		readonly List<Tab> tabs = new List<Tab> ();
		readonly List<IOnTabSelectedListener> listeners = new List<IOnTabSelectedListener> ();
		readonly LinearLayout strip;
		Tab selected;

		public TabLayout (Context context)
			: this (context, null)
		{
		}

		public TabLayout (Context context, IAttributeSet attrs)
			: base (context, attrs)
		{
			strip = new LinearLayout (context);
			base.AddView (strip, -1, new FrameLayout.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent));
		}

		protected TabLayout (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public int TabCount => tabs.Count;

		public int SelectedTabPosition => selected?.Position ?? -1;

		public Tab GetTabAt (int index) => index >= 0 && index < tabs.Count ? tabs [index] : null;

		public Tab NewTab () => new Tab (this);

		public void AddTab (Tab tab) => AddTab (tab, tabs.Count, tabs.Count == 0);

		public void AddTab (Tab tab, bool setSelected) => AddTab (tab, tabs.Count, setSelected);

		/// <summary>
		/// No ownership check here; Material throws IllegalArgumentException for a tab made by
		/// another TabLayout.
		/// </summary>
		public void AddTab (Tab tab, int position, bool setSelected)
		{
			tabs.Insert (position, tab);
			strip.AddView (tab.View, position);
			if (setSelected)
				SelectTab (tab);
		}

		public void RemoveTab (Tab tab)
		{
			tabs.Remove (tab);
			strip.RemoveView (tab.View);
			// Leaves nothing selected and raises no events, whereas Material selects the tab
			// before the removed one, or the first, when tabs remain.
			if (selected == tab)
				selected = null;
		}

		public void RemoveAllTabs ()
		{
			tabs.Clear ();
			strip.RemoveAllViews ();
			selected = null;
		}

		public event EventHandler<TabSelectedEventArgs> TabSelected;

		public event EventHandler<TabUnselectedEventArgs> TabUnselected;

		public event EventHandler<TabReselectedEventArgs> TabReselected;

		public void AddOnTabSelectedListener (IOnTabSelectedListener listener) => listeners.Add (listener);

		public void RemoveOnTabSelectedListener (IOnTabSelectedListener listener) => listeners.Remove (listener);

		public void ClearOnTabSelectedListeners () => listeners.Clear ();

		public void SelectTab (Tab tab)
		{
			if (tab == selected) {
				if (tab != null) {
					foreach (var listener in listeners.ToList ())
						listener.OnTabReselected (tab);
					TabReselected?.Invoke (this, new TabReselectedEventArgs (tab));
				}
				return;
			}
			var old = selected;
			selected = tab;
			if (old != null) {
				old.View.Selected = false;
				foreach (var listener in listeners.ToList ())
					listener.OnTabUnselected (old);
				TabUnselected?.Invoke (this, new TabUnselectedEventArgs (old));
			}
			if (tab != null) {
				tab.View.Selected = true;
				foreach (var listener in listeners.ToList ())
					listener.OnTabSelected (tab);
				TabSelected?.Invoke (this, new TabSelectedEventArgs (tab));
			}
		}

		/// <summary>
		/// Ignored in this stub; Material recolours the indicator.
		/// </summary>
		public void SetSelectedTabIndicatorColor (Color color)
		{
		}

		public void SetTabTextColors (Color normalColor, Color selectedColor)
		{
		}

		/// <summary>
		/// Starts at ModeScrollable here; Material's default mode is ModeFixed.
		/// </summary>
		public int TabMode { get; set; }

		public int TabGravity { get; set; }

		public const int ModeScrollable = 0;
		public const int ModeFixed = 1;
		public const int GravityFill = 0;
		public const int GravityCenter = 1;

		[Register ("com/google/android/material/tabs/TabLayout$Tab", DoNotGenerateAcw = true)]
		public partial class Tab : Java.Lang.Object
		{
			readonly TabLayout parent;
			readonly TextView textView;

			internal Tab (TabLayout parent)
			{
				this.parent = parent;
				textView = new TextView (parent.Context) { Clickable = true };
				textView.Click += (s, e) => Select ();
			}

			internal TextView View => textView;

			public TabLayout Parent => parent;

			public int Position => parent.tabs.IndexOf (this);

			public string Text {
				get => textView.Text;
				set => textView.Text = value ?? string.Empty;
			}

			public Tab SetText (string text)
			{
				Text = text;
				return this;
			}

			public Tab SetText (int resId) => SetText (parent.Context.GetString (resId));

			public string ContentDescription {
				get => textView.ContentDescription;
				set => textView.ContentDescription = value;
			}

			public Tab SetContentDescription (string contentDesc)
			{
				ContentDescription = contentDesc;
				return this;
			}

			public Drawable Icon { get; set; }

			public Tab SetIcon (int resId)
			{
				Icon = resId == 0 ? null : Drawable.FromResource (resId);
				return this;
			}

			public Java.Lang.Object Tag { get; set; }

			public Tab SetTag (Java.Lang.Object tag)
			{
				Tag = tag;
				return this;
			}

			public View CustomView { get; private set; }

			public Tab SetCustomView (View view)
			{
				CustomView = view;
				return this;
			}

			public Tab SetCustomView (int resId) => SetCustomView (LayoutInflater.From (parent.Context).Inflate (resId, null));

			public bool IsSelected => parent.selected == this;

			public void Select () => parent.SelectTab (this);
		}

		[Register ("com/google/android/material/tabs/TabLayout$OnTabSelectedListener", DoNotGenerateAcw = true)]
		public partial interface IOnTabSelectedListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
		{
			void OnTabReselected (Tab tab);

			void OnTabSelected (Tab tab);

			void OnTabUnselected (Tab tab);
		}

		public class TabSelectedEventArgs : EventArgs
		{
			public TabSelectedEventArgs (Tab tab) => Tab = tab;

			public Tab Tab { get; }
		}

		public class TabUnselectedEventArgs : EventArgs
		{
			public TabUnselectedEventArgs (Tab tab) => Tab = tab;

			public Tab Tab { get; }
		}

		public class TabReselectedEventArgs : EventArgs
		{
			public TabReselectedEventArgs (Tab tab) => Tab = tab;

			public Tab Tab { get; }
		}
	}
}
