// Stand-in for the AndroidX widget libraries: CardView, ConstraintLayout, NestedScrollView, SwipeRefreshLayout,
// the AppCompat widgets and Toolbar; and AndroidX Core's ContextCompat and AndroidX Preference's PreferenceManager.

using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace AndroidX.CardView.Widget
{
	[Register ("androidx/cardview/widget/CardView", DoNotGenerateAcw = true)]
	public partial class CardView : FrameLayout
	{
		public CardView (Context context)
			: base (context)
		{
		}

		public CardView (Context context, IAttributeSet attrs)
			: this (context, attrs, 0)
		{
		}

		public CardView (Context context, IAttributeSet attrs, int defStyleAttr)
			: base (context, attrs, defStyleAttr, 0)
		{
			if (attrs == null)
				return;
			var color = attrs.GetAttributeValue (AppResources.AppNamespace, "cardBackgroundColor");
			if (color != null && !color.StartsWith ("?", StringComparison.Ordinal))
				CardBackgroundColor = ColorStateList.ValueOf (new Color (LayoutAttributes.ParseColor (color)));
			Radius = LayoutAttributes.ParsePixels (attrs.GetAttributeValue (AppResources.AppNamespace, "cardCornerRadius"), 0);
			CardElevation = LayoutAttributes.ParsePixels (attrs.GetAttributeValue (AppResources.AppNamespace, "cardElevation"), 0);
		}

		protected CardView (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public ColorStateList CardBackgroundColor { get; set; } = ColorStateList.ValueOf (Color.White);

		public void SetCardBackgroundColor (Color color) => CardBackgroundColor = ColorStateList.ValueOf (color);

		public void SetCardBackgroundColor (ColorStateList color) => CardBackgroundColor = color;

		public float Radius { get; set; }

		public float CardElevation { get; set; }

		public float MaxCardElevation { get; set; }

		public bool UseCompatPadding { get; set; }

		public bool PreventCornerOverlap { get; set; } = true;

		public void SetContentPadding (int left, int top, int right, int bottom) => SetPadding (left, top, right, bottom);
	}
}

namespace AndroidX.ConstraintLayout.Widget
{
	[Register ("androidx/constraintlayout/widget/ConstraintLayout", DoNotGenerateAcw = true)]
	public partial class ConstraintLayout : ViewGroup
	{
		public ConstraintLayout (Context context)
			: base (context)
		{
		}

		public ConstraintLayout (Context context, IAttributeSet attrs)
			: this (context, attrs, 0)
		{
		}

		public ConstraintLayout (Context context, IAttributeSet attrs, int defStyleAttr)
			: base (context, attrs, defStyleAttr, 0)
		{
		}

		protected ConstraintLayout (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams () => new LayoutParams (ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

		public override ViewGroup.LayoutParams GenerateLayoutParams (IAttributeSet attrs) => new LayoutParams (Context, attrs);

		protected override ViewGroup.LayoutParams GenerateLayoutParams (ViewGroup.LayoutParams p) => p is LayoutParams ? p : new LayoutParams (p);

		protected override bool CheckLayoutParams (ViewGroup.LayoutParams p) => p is LayoutParams;

		[Register ("androidx/constraintlayout/widget/ConstraintLayout$LayoutParams", DoNotGenerateAcw = true)]
		public new partial class LayoutParams : MarginLayoutParams
		{
			public const int Parent = 0;
			public const int Unset = -1;

			public LayoutParams (int width, int height)
				: base (width, height)
			{
			}

			public LayoutParams (ViewGroup.LayoutParams source)
				: base (source)
			{
			}

			public LayoutParams (Context c, IAttributeSet attrs)
				: base (c, attrs)
			{
				if (attrs == null)
					return;
				TopToTop = Constraint (attrs, "layout_constraintTop_toTopOf");
				TopToBottom = Constraint (attrs, "layout_constraintTop_toBottomOf");
				BottomToBottom = Constraint (attrs, "layout_constraintBottom_toBottomOf");
				BottomToTop = Constraint (attrs, "layout_constraintBottom_toTopOf");
				StartToStart = Constraint (attrs, "layout_constraintStart_toStartOf");
				StartToEnd = Constraint (attrs, "layout_constraintStart_toEndOf");
				EndToEnd = Constraint (attrs, "layout_constraintEnd_toEndOf");
				EndToStart = Constraint (attrs, "layout_constraintEnd_toStartOf");
				HorizontalBias = attrs.GetAttributeFloatValue (AppResources.AppNamespace, "layout_constraintHorizontal_bias", 0.5f);
				VerticalBias = attrs.GetAttributeFloatValue (AppResources.AppNamespace, "layout_constraintVertical_bias", 0.5f);
				DimensionRatio = attrs.GetAttributeValue (AppResources.AppNamespace, "layout_constraintDimensionRatio");
			}

			static int Constraint (IAttributeSet attrs, string name)
			{
				var value = attrs.GetAttributeValue (AppResources.AppNamespace, name);
				if (value == null)
					return Unset;
				return value == "parent" ? Parent : AppResources.ResolveReference (value);
			}

			public int TopToTop { get; set; } = Unset;

			public int TopToBottom { get; set; } = Unset;

			public int BottomToBottom { get; set; } = Unset;

			public int BottomToTop { get; set; } = Unset;

			public int StartToStart { get; set; } = Unset;

			public int StartToEnd { get; set; } = Unset;

			public int EndToEnd { get; set; } = Unset;

			public int EndToStart { get; set; } = Unset;

			public float HorizontalBias { get; set; } = 0.5f;

			public float VerticalBias { get; set; } = 0.5f;

			public string DimensionRatio { get; set; }

			public float MatchConstraintPercentWidth { get; set; } = 1f;

			public float MatchConstraintPercentHeight { get; set; } = 1f;
		}
	}
}

namespace AndroidX.ConstraintLayout.Widget
{
	/// <summary>A line in a constraint layout that other views are placed against; it shows nothing.</summary>
	[Register ("androidx/constraintlayout/widget/Guideline", DoNotGenerateAcw = true)]
	public partial class Guideline : View
	{
		public Guideline (Context context)
			: base (context)
		{
		}

		public Guideline (Context context, IAttributeSet attrs)
			: base (context, attrs)
		{
			if (attrs == null)
				return;
			GuidelinePercent = attrs.GetAttributeFloatValue (AppResources.AppNamespace, "layout_constraintGuide_percent", -1f);
		}

		public float GuidelinePercent { get; private set; } = -1f;

		public void SetGuidelinePercent (float ratio) => GuidelinePercent = ratio;

		/// <summary>
		/// This has an empty body, so a begin or end margin is ignored. On a device it positions
		/// the guideline.
		/// </summary>
		public void SetGuidelineBegin (int margin)
		{
		}

		public void SetGuidelineEnd (int margin)
		{
		}
	}

	/// <summary>Constraints for the children of a constraint layout, applied to their layout parameters.</summary>
	[Register ("androidx/constraintlayout/widget/ConstraintSet", DoNotGenerateAcw = true)]
	public partial class ConstraintSet : Java.Lang.Object
	{
		public const int ParentId = 0;
		public const int Unset = -1;
		public const int Left = 1;
		public const int Right = 2;
		public const int Top = 3;
		public const int Bottom = 4;
		public const int Baseline = 5;
		public const int Start = 6;
		public const int End = 7;
		public const int ChainSpread = 0;
		public const int ChainSpreadInside = 1;
		public const int ChainPacked = 2;
		public const int MatchConstraint = 0;
		public const int WrapContent = -2;

		readonly Dictionary<int, Dictionary<int, (int Id, int Side, int Margin)>> connections = new Dictionary<int, Dictionary<int, (int, int, int)>> ();
		readonly Dictionary<int, (int Width, int Height)> sizes = new Dictionary<int, (int, int)> ();

		public ConstraintSet ()
		{
		}

		/// <summary>Takes the constraints the layout's children have now.</summary>
		public void Clone (ConstraintLayout constraintLayout)
		{
			connections.Clear ();
			sizes.Clear ();
			for (int i = 0; i < constraintLayout.ChildCount; i++) {
				var child = constraintLayout.GetChildAt (i);
				if (child.Id == View.NoId)
					throw new Java.Lang.RuntimeException ("All children of ConstraintLayout must have ids to use ConstraintSet");
				if (child.LayoutParameters is ConstraintLayout.LayoutParams p) {
					sizes [child.Id] = (p.Width, p.Height);
					var sides = new Dictionary<int, (int, int, int)> ();
					if (p.StartToStart != Unset) sides [Start] = (p.StartToStart, Start, p.LeftMargin);
					if (p.StartToEnd != Unset) sides [Start] = (p.StartToEnd, End, p.LeftMargin);
					if (p.EndToEnd != Unset) sides [End] = (p.EndToEnd, End, p.RightMargin);
					if (p.EndToStart != Unset) sides [End] = (p.EndToStart, Start, p.RightMargin);
					if (p.TopToTop != Unset) sides [Top] = (p.TopToTop, Top, p.TopMargin);
					if (p.TopToBottom != Unset) sides [Top] = (p.TopToBottom, Bottom, p.TopMargin);
					if (p.BottomToBottom != Unset) sides [Bottom] = (p.BottomToBottom, Bottom, p.BottomMargin);
					if (p.BottomToTop != Unset) sides [Bottom] = (p.BottomToTop, Top, p.BottomMargin);
					connections [child.Id] = sides;
				}
			}
		}

		Dictionary<int, (int Id, int Side, int Margin)> Sides (int id)
		{
			if (!connections.TryGetValue (id, out var sides))
				connections [id] = sides = new Dictionary<int, (int, int, int)> ();
			return sides;
		}

		static int Normal (int side) => side == Left ? Start : side == Right ? End : side;

		public void Connect (int startID, int startSide, int endID, int endSide) => Connect (startID, startSide, endID, endSide, 0);

		public void Connect (int startID, int startSide, int endID, int endSide, int margin) => Sides (startID) [Normal (startSide)] = (endID, Normal (endSide), margin);

		public void Clear (int viewId) => connections.Remove (viewId);

		public void Clear (int viewId, int anchor) => Sides (viewId).Remove (Normal (anchor));

		public void ConstrainWidth (int viewId, int width) => sizes [viewId] = (width, sizes.TryGetValue (viewId, out var s) ? s.Height : WrapContent);

		public void ConstrainHeight (int viewId, int height) => sizes [viewId] = (sizes.TryGetValue (viewId, out var s) ? s.Width : WrapContent, height);

		/// <summary>Links the views one after another between left and right.</summary>
		public void CreateHorizontalChain (int leftId, int leftSide, int rightId, int rightSide, int [] chainIds, float [] weights, int style)
		{
			if (chainIds == null || chainIds.Length < 2)
				throw new Java.Lang.IllegalArgumentException ("must have 2 or more widgets in a chain");
			for (int i = 0; i < chainIds.Length; i++) {
				if (i == 0)
					Connect (chainIds [i], Start, leftId, leftSide);
				else
					Connect (chainIds [i], Start, chainIds [i - 1], End);
				if (i == chainIds.Length - 1)
					Connect (chainIds [i], End, rightId, rightSide);
				else
					Connect (chainIds [i], End, chainIds [i + 1], Start);
			}
		}

		/// <summary>Sets the children's layout parameters to these constraints.</summary>
		public void ApplyTo (ConstraintLayout constraintLayout)
		{
			for (int i = 0; i < constraintLayout.ChildCount; i++) {
				var child = constraintLayout.GetChildAt (i);
				if (!(child.LayoutParameters is ConstraintLayout.LayoutParams p))
					continue;
				if (sizes.TryGetValue (child.Id, out var size)) {
					p.Width = size.Width;
					p.Height = size.Height;
				}
				if (!connections.TryGetValue (child.Id, out var sides))
					continue;
				p.StartToStart = p.StartToEnd = p.EndToEnd = p.EndToStart = Unset;
				p.TopToTop = p.TopToBottom = p.BottomToBottom = p.BottomToTop = Unset;
				// Only the anchors are written to the layout parameters. Margins given to Connect
				// are not applied here, unlike ConstraintSet on a device.
				foreach (var entry in sides) {
					var target = entry.Value;
					switch (entry.Key) {
					case Start:
						if (target.Side == Start) p.StartToStart = target.Id; else p.StartToEnd = target.Id;
						break;
					case End:
						if (target.Side == End) p.EndToEnd = target.Id; else p.EndToStart = target.Id;
						break;
					case Top:
						if (target.Side == Top) p.TopToTop = target.Id; else p.TopToBottom = target.Id;
						break;
					case Bottom:
						if (target.Side == Bottom) p.BottomToBottom = target.Id; else p.BottomToTop = target.Id;
						break;
					}
				}
				child.LayoutParameters = p;
			}
		}
	}
}

namespace AndroidX.Core.Widget
{
	[Register ("androidx/core/widget/NestedScrollView", DoNotGenerateAcw = true)]
	public partial class NestedScrollView : FrameLayout
	{
		public NestedScrollView (Context context)
			: base (context)
		{
		}

		public NestedScrollView (Context context, IAttributeSet attrs)
			: this (context, attrs, 0)
		{
		}

		public NestedScrollView (Context context, IAttributeSet attrs, int defStyleAttr)
			: base (context, attrs, defStyleAttr, 0)
		{
			FillViewport = attrs?.GetAttributeBooleanValue (AppResources.AndroidNamespace, "fillViewport", false) ?? false;
		}

		protected NestedScrollView (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public bool FillViewport { get; set; }

		public bool SmoothScrollingEnabled { get; set; } = true;

		public override void ScrollTo (int x, int y)
		{
			int oldX = ScrollX, oldY = ScrollY;
			// Only negative positions are clamped here, to zero. On a device NestedScrollView also
			// limits the scroll to the child's extent, so positions past the end are not clamped
			// in this stub.
			base.ScrollTo (Math.Max (0, x), Math.Max (0, y));
			if (oldX != ScrollX || oldY != ScrollY)
				RaiseScrollChanged (ScrollX, ScrollY, oldX, oldY);
		}

		/// <summary>
		/// This jumps to the position at once, unlike the library, which animates the scroll.
		/// </summary>
		public void SmoothScrollTo (int x, int y) => ScrollTo (x, y);

		public void SmoothScrollBy (int dx, int dy) => ScrollTo (ScrollX + dx, ScrollY + dy);

		/// <summary>
		/// Only Up moves the view here, to the top. Down leaves the position as it is, unlike the
		/// library, which scrolls to the bottom.
		/// </summary>
		public bool FullScroll (FocusSearchDirection direction)
		{
			if (direction == FocusSearchDirection.Up)
				ScrollTo (ScrollX, 0);
			return true;
		}

		/// <summary>
		/// This behaves like FullScroll here, unlike the library, which moves by one page.
		/// </summary>
		public bool PageScroll (FocusSearchDirection direction) => FullScroll (direction);

		/// <summary>
		/// This is true whenever there is a child, whatever the direction or position. The library
		/// checks the scroll range.
		/// </summary>
		public override bool CanScrollVertically (int direction) => ChildCount > 0;
	}
}

namespace AndroidX.SwipeRefreshLayout.Widget
{
	/// <summary>Pull to refresh; the device pulls with Pull(), which starts refreshing and tells the listeners.</summary>
	[Register ("androidx/swiperefreshlayout/widget/SwipeRefreshLayout", DoNotGenerateAcw = true)]
	public partial class SwipeRefreshLayout : ViewGroup
	{
		IOnRefreshListener listener;

		public SwipeRefreshLayout (Context context)
			: base (context)
		{
		}

		public SwipeRefreshLayout (Context context, IAttributeSet attrs)
			: base (context, attrs, 0, 0)
		{
		}

		protected SwipeRefreshLayout (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public bool Refreshing { get; set; }

		public event EventHandler Refresh;

		public void SetOnRefreshListener (IOnRefreshListener listener) => this.listener = listener;

		public int [] ColorSchemeColors { get; private set; } = new int [0];

		public void SetColorSchemeColors (params int [] colors) => ColorSchemeColors = colors;

		public void SetColorSchemeResources (params int [] colorResIds)
		{
			var colors = new int [colorResIds.Length];
			for (int i = 0; i < colors.Length; i++)
				colors [i] = AppResources.GetColor (colorResIds [i]);
			ColorSchemeColors = colors;
		}

		public void SetProgressBackgroundColorSchemeColor (int color)
		{
		}

		public void SetProgressBackgroundColorSchemeResource (int colorRes)
		{
		}

		public void SetDistanceToTriggerSync (int distance)
		{
		}

		public void SetProgressViewOffset (bool scale, int start, int end)
		{
		}

		/// <summary>What pulling the list down does: refreshing starts and the listeners are told.</summary>
		public void Pull ()
		{
			if (!Enabled || Refreshing)
				return;
			Refreshing = true;
			listener?.OnRefresh ();
			Refresh?.Invoke (this, EventArgs.Empty);
		}

		[Register ("androidx/swiperefreshlayout/widget/SwipeRefreshLayout$OnRefreshListener", DoNotGenerateAcw = true)]
		public partial interface IOnRefreshListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
		{
			void OnRefresh ();
		}
	}

	[Register ("androidx/swiperefreshlayout/widget/CircularProgressDrawable", DoNotGenerateAcw = true)]
	public partial class CircularProgressDrawable : Drawable
	{
		public const int Default = 1;
		public const int Large = 0;

		public CircularProgressDrawable (Context context)
		{
		}

		public bool IsRunning { get; private set; }

		public int [] ColorSchemeColors { get; private set; } = new int [0];

		public float StrokeWidth { get; set; }

		public float CenterRadius { get; set; }

		public void SetStyle (int size)
		{
		}

		public void SetColorSchemeColors (params int [] colors) => ColorSchemeColors = colors;

		public void Start () => IsRunning = true;

		public void Stop () => IsRunning = false;
	}
}

namespace AndroidX.AppCompat.Widget
{
	[Register ("androidx/appcompat/widget/AppCompatTextView", DoNotGenerateAcw = true)]
	public partial class AppCompatTextView : TextView
	{
		public AppCompatTextView (Context context)
			: base (context)
		{
		}

		public AppCompatTextView (Context context, IAttributeSet attrs)
			: base (context, attrs, 0, 0)
		{
		}

		public AppCompatTextView (Context context, IAttributeSet attrs, int defStyleAttr)
			: base (context, attrs, defStyleAttr, 0)
		{
		}

		protected AppCompatTextView (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}
	}

	[Register ("androidx/appcompat/widget/AppCompatEditText", DoNotGenerateAcw = true)]
	public partial class AppCompatEditText : EditText
	{
		public AppCompatEditText (Context context)
			: base (context)
		{
		}

		public AppCompatEditText (Context context, IAttributeSet attrs)
			: base (context, attrs, 0, 0)
		{
		}

		public AppCompatEditText (Context context, IAttributeSet attrs, int defStyleAttr)
			: base (context, attrs, defStyleAttr, 0)
		{
		}

		protected AppCompatEditText (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}
	}

	[Register ("androidx/appcompat/widget/AppCompatButton", DoNotGenerateAcw = true)]
	public partial class AppCompatButton : Button
	{
		public AppCompatButton (Context context)
			: base (context)
		{
		}

		public AppCompatButton (Context context, IAttributeSet attrs)
			: base (context, attrs, 0, 0)
		{
		}

		public AppCompatButton (Context context, IAttributeSet attrs, int defStyleAttr)
			: base (context, attrs, defStyleAttr, 0)
		{
		}

		protected AppCompatButton (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}
	}

	[Register ("androidx/appcompat/widget/AppCompatImageView", DoNotGenerateAcw = true)]
	public partial class AppCompatImageView : ImageView
	{
		public AppCompatImageView (Context context)
			: base (context)
		{
		}

		public AppCompatImageView (Context context, IAttributeSet attrs)
			: base (context, attrs, 0, 0)
		{
		}

		public AppCompatImageView (Context context, IAttributeSet attrs, int defStyleAttr)
			: base (context, attrs, defStyleAttr, 0)
		{
		}

		protected AppCompatImageView (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}
	}

	[Register ("androidx/appcompat/widget/AppCompatImageButton", DoNotGenerateAcw = true)]
	public partial class AppCompatImageButton : ImageButton
	{
		public AppCompatImageButton (Context context)
			: base (context)
		{
		}

		public AppCompatImageButton (Context context, IAttributeSet attrs)
			: base (context, attrs, 0, 0)
		{
		}

		public AppCompatImageButton (Context context, IAttributeSet attrs, int defStyleAttr)
			: base (context, attrs, defStyleAttr, 0)
		{
		}

		protected AppCompatImageButton (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}
	}

	[Register ("androidx/appcompat/widget/AppCompatCheckBox", DoNotGenerateAcw = true)]
	public partial class AppCompatCheckBox : CheckBox
	{
		public AppCompatCheckBox (Context context)
			: base (context)
		{
		}

		public AppCompatCheckBox (Context context, IAttributeSet attrs)
			: base (context, attrs, 0, 0)
		{
		}

		public AppCompatCheckBox (Context context, IAttributeSet attrs, int defStyleAttr)
			: base (context, attrs, defStyleAttr, 0)
		{
		}

		protected AppCompatCheckBox (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}
	}

	/// <summary>A bar with a navigation button, a title and a menu.</summary>
	[Register ("androidx/appcompat/widget/Toolbar", DoNotGenerateAcw = true)]
	public partial class Toolbar : ViewGroup
	{
		readonly Android.Views.Menu menu = new Android.Views.Menu ();
		IOnMenuItemClickListener menuItemClickListener;
		View.IOnClickListener navigationListener;
		Action navigationAction;

		public Toolbar (Context context)
			: base (context)
		{
		}

		public Toolbar (Context context, IAttributeSet attrs)
			: this (context, attrs, 0)
		{
		}

		public Toolbar (Context context, IAttributeSet attrs, int defStyleAttr)
			: base (context, attrs, defStyleAttr, 0)
		{
			if (attrs == null)
				return;
			var title = attrs.GetAttributeValue (AppResources.AppNamespace, "title");
			if (title != null)
				Title = LayoutAttributes.ResolveText (title);
			var subtitle = attrs.GetAttributeValue (AppResources.AppNamespace, "subtitle");
			if (subtitle != null)
				Subtitle = LayoutAttributes.ResolveText (subtitle);
			var icon = attrs.GetAttributeValue (AppResources.AppNamespace, "navigationIcon");
			if (icon != null)
				NavigationIcon = LayoutAttributes.ParseDrawable (icon);
		}

		protected Toolbar (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public string Title { get; set; }

		public string Subtitle { get; set; }

		internal bool ShowTitle { get; set; } = true;

		public void SetTitle (int resId) => Title = Context.GetString (resId);

		public void SetSubtitle (int resId) => Subtitle = Context.GetString (resId);

		public Color TitleTextColor { get; private set; }

		public void SetTitleTextColor (Color color) => TitleTextColor = color;

		public void SetSubtitleTextColor (Color color)
		{
		}

		public void SetTitleTextAppearance (Context context, int resId)
		{
		}

		public Drawable NavigationIcon { get; set; }

		public void SetNavigationIcon (int resId) => NavigationIcon = resId == 0 ? null : Drawable.FromResource (resId);

		public string NavigationContentDescription { get; set; }

		public Drawable Logo { get; set; }

		public void SetContentInsetsAbsolute (int contentInsetLeft, int contentInsetRight)
		{
		}

		public void SetContentInsetsRelative (int contentInsetStart, int contentInsetEnd)
		{
		}

		public IMenu Menu => menu;

		/// <summary>
		/// Nothing is inflated in this stub, so the menu stays as it is. The library adds the
		/// resource's items.
		/// </summary>
		public void InflateMenu (int resId)
		{
		}

		public void SetNavigationOnClickListener (View.IOnClickListener listener) => navigationListener = listener;

		internal void SetNavigationOnClickListenerInternal (Action action) => navigationAction = action;

		public event EventHandler NavigationClick;

		public void SetOnMenuItemClickListener (IOnMenuItemClickListener listener) => menuItemClickListener = listener;

		public event EventHandler<MenuItemClickEventArgs> MenuItemClick;

		/// <summary>What tapping the navigation button does.</summary>
		public void PerformNavigationClick ()
		{
			if (navigationListener != null)
				navigationListener.OnClick (this);
			else if (NavigationClick != null)
				NavigationClick (this, EventArgs.Empty);
			else
				navigationAction?.Invoke ();
		}

		/// <summary>What tapping a menu item does.</summary>
		public bool PerformMenuItemClick (IMenuItem item)
		{
			if (menuItemClickListener != null)
				return menuItemClickListener.OnMenuItemClick (item);
			if (MenuItemClick != null) {
				var args = new MenuItemClickEventArgs (true, item);
				MenuItemClick (this, args);
				return args.Handled;
			}
			return false;
		}

		protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams () => new MarginLayoutParams (ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

		public override string ToString () => base.ToString () + (Title == null ? "" : " \"" + Title + "\"");

		[Register ("androidx/appcompat/widget/Toolbar$OnMenuItemClickListener", DoNotGenerateAcw = true)]
		public partial interface IOnMenuItemClickListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
		{
			bool OnMenuItemClick (IMenuItem item);
		}

		public class MenuItemClickEventArgs : EventArgs
		{
			public MenuItemClickEventArgs (bool handled, IMenuItem item)
			{
				Handled = handled;
				Item = item;
			}

			public bool Handled { get; set; }

			public IMenuItem Item { get; }
		}
	}
}

namespace AndroidX.Core.Content
{
	[Register ("androidx/core/content/ContextCompat", DoNotGenerateAcw = true)]
	public partial class ContextCompat : Java.Lang.Object
	{
		protected ContextCompat ()
		{
		}

		public static int GetColor (Context context, int id) => context.GetColor (id);

		public static ColorStateList GetColorStateList (Context context, int id) => context.GetColorStateList (id);

		public static Drawable GetDrawable (Context context, int id) => context.GetDrawable (id);

		public static Android.Content.PM.Permission CheckSelfPermission (Context context, string permission) => context.CheckSelfPermission (permission);

		public static Java.IO.File [] GetExternalCacheDirs (Context context) => context.GetExternalCacheDirs ();

		public static Java.Lang.Object GetSystemService (Context context, Java.Lang.Class serviceClass) => context.GetSystemService (serviceClass);

		public static void StartActivity (Context context, Intent intent, Android.OS.Bundle options) => context.StartActivity (intent, options);

		public static Java.IO.File GetDataDir (Context context) => context.DataDir;

		/// <summary>Runs the commands it is given on the UI loop.</summary>
		public static Java.Util.Concurrent.IExecutor GetMainExecutor (Context context) => MainExecutor.Instance;

		sealed class MainExecutor : Java.Lang.Object, Java.Util.Concurrent.IExecutor
		{
			internal static readonly MainExecutor Instance = new MainExecutor ();

			public void Execute (Java.Lang.IRunnable command) => UiLoop.Post (command.Run);
		}

		/// <summary>
		/// The flags are ignored here. The library passes the exported flag on to the platform.
		/// </summary>
		public static Intent RegisterReceiver (Context context, BroadcastReceiver receiver, IntentFilter filter, int flags) => context.RegisterReceiver (receiver, filter);

		public const int ReceiverExported = 2;
		public const int ReceiverNotExported = 4;
	}
}

namespace AndroidX.Preference
{
	[Register ("androidx/preference/PreferenceManager", DoNotGenerateAcw = true)]
	public partial class PreferenceManager : Java.Lang.Object
	{
		PreferenceManager ()
		{
		}

		/// <summary>The app's default preferences: the store named PACKAGE_preferences.</summary>
		public static ISharedPreferences GetDefaultSharedPreferences (Context context) => context.GetSharedPreferences (GetDefaultSharedPreferencesName (context), FileCreationMode.Private);

		public static string GetDefaultSharedPreferencesName (Context context) => context.PackageName + "_preferences";
	}
}
