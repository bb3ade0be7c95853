// Stand-in for the Android platform (Mono.Android): view groups and their layout parameters, the window with its
// decor view, and the layout inflater that builds views from the app's Resources/layout/*.xml.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
	[Register ("android/view/ViewGroup", DoNotGenerateAcw = true)]
	public abstract partial class ViewGroup : View, IViewParent, IViewManager
	{
		readonly List<View> children = new List<View> ();

		protected ViewGroup (Context context)
			: base (context)
		{
		}

		protected ViewGroup (Context context, IAttributeSet attrs)
			: this (context, attrs, 0, 0)
		{
		}

		protected ViewGroup (Context context, IAttributeSet attrs, int defStyleAttr)
			: this (context, attrs, defStyleAttr, 0)
		{
		}

		protected ViewGroup (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
			: base (context, attrs, defStyleAttr, defStyleRes)
		{
			if (attrs != null)
				ClipChildren = attrs.GetAttributeBooleanValue (AppResources.AndroidNamespace, "clipChildren", true);
		}

		protected ViewGroup (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		/// <summary>The children in order.</summary>
		internal IReadOnlyList<View> ChildViews => children;

		public int ChildCount => children.Count;

		public View GetChildAt (int index) => index >= 0 && index < children.Count ? children [index] : null;

		public int IndexOfChild (View child) => children.IndexOf (child);

		public bool ClipChildren { get; set; } = true;

		public bool ClipToPadding { get; set; } = true;

		public DescendantFocusability DescendantFocusability { get; set; } = DescendantFocusability.BeforeDescendants;

		public LayoutTransition LayoutTransition { get; set; }

		public bool MotionEventSplittingEnabled { get; set; } = true;

		public void SetClipChildren (bool clipChildren) => ClipChildren = clipChildren;

		public void SetClipToPadding (bool clipToPadding) => ClipToPadding = clipToPadding;

		public virtual void AddView (View child) => AddView (child, -1);

		public virtual void AddView (View child, int index)
		{
			var parameters = child?.LayoutParameters ?? GenerateDefaultLayoutParams ();
			AddView (child, index, parameters);
		}

		public virtual void AddView (View child, int width, int height)
		{
			var parameters = GenerateDefaultLayoutParams ();
			parameters.Width = width;
			parameters.Height = height;
			AddView (child, -1, parameters);
		}

		public virtual void AddView (View child, LayoutParams @params) => AddView (child, -1, @params);

		public virtual void AddView (View child, int index, LayoutParams @params)
		{
			if (child == null)
				throw new Java.Lang.IllegalArgumentException ("Cannot add a null child view to a ViewGroup");
			if (child.Parent != null)
				throw new Java.Lang.IllegalStateException ("The specified child already has a parent. You must call removeView() on the child's parent first.");
			if (@params != null && !CheckLayoutParams (@params))
				@params = GenerateLayoutParams (@params);
			if (@params != null)
				child.LayoutParameters = @params;
			// An index past the end appends here. Android appends only for a negative index and
			// throws IndexOutOfBoundsException for one greater than ChildCount.
			if (index < 0 || index > children.Count)
				index = children.Count;
			children.Insert (index, child);
			child.Parent = this;
			OnViewAdded (child);
			if (IsAttachedToWindow)
				child.DispatchAttachedToWindow ();
		}

		protected bool AddViewInLayout (View child, int index, LayoutParams @params)
		{
			AddView (child, index, @params);
			return true;
		}

		public virtual void RemoveView (View view)
		{
			int index = children.IndexOf (view);
			if (index >= 0)
				RemoveViewAt (index);
		}

		public void RemoveViewInLayout (View view) => RemoveView (view);

		public virtual void RemoveViewAt (int index)
		{
			var child = children [index];
			child.DropFocusWithin (RootView);
			children.RemoveAt (index);
			if (child.IsAttachedToWindow)
				child.DispatchDetachedFromWindow ();
			child.Parent = null;
			OnViewRemoved (child);
		}

		public void RemoveViews (int start, int count)
		{
			for (int i = 0; i < count; i++)
				RemoveViewAt (start);
		}

		public virtual void RemoveAllViews ()
		{
			while (children.Count > 0)
				RemoveViewAt (children.Count - 1);
		}

		public void RemoveAllViewsInLayout () => RemoveAllViews ();

		public void UpdateViewLayout (View view, LayoutParams @params) => view.LayoutParameters = @params;

		public virtual void OnViewAdded (View child)
		{
		}

		public virtual void OnViewRemoved (View child)
		{
		}

		public virtual void BringChildToFront (View child)
		{
			if (children.Remove (child))
				children.Add (child);
		}

		public virtual void RequestDisallowInterceptTouchEvent (bool disallowIntercept)
		{
		}

		public virtual bool OnInterceptTouchEvent (MotionEvent ev) => false;

		public View FocusedChild {
			get {
				var focused = FindFocus ();
				if (focused == null || focused == this)
					return null;
				var view = focused;
				while (view.Parent != this && view.Parent is View parent)
					view = parent;
				return view.Parent == this ? view : null;
			}
		}

		protected internal override View FindViewTraversal (int id)
		{
			var self = base.FindViewTraversal (id);
			if (self != null)
				return self;
			foreach (var child in children) {
				var found = child.FindViewTraversal (id);
				if (found != null)
					return found;
			}
			return null;
		}

		protected virtual bool CheckLayoutParams (LayoutParams p) => p != null;

		protected virtual LayoutParams GenerateDefaultLayoutParams () => new LayoutParams (LayoutParams.WrapContent, LayoutParams.WrapContent);

		protected virtual LayoutParams GenerateLayoutParams (LayoutParams p) => p;

		/// <summary>
		/// Gives MarginLayoutParams in this stub. Android's ViewGroup gives plain LayoutParams from
		/// the attributes and leaves margins to subclasses that override this.
		/// </summary>
		public virtual LayoutParams GenerateLayoutParams (IAttributeSet attrs) => new MarginLayoutParams (Context, attrs);

		public void StartViewTransition (View view)
		{
		}

		public void EndViewTransition (View view)
		{
		}

		/// <summary>How big a child wants to be in its parent.</summary>
		[Register ("android/view/ViewGroup$LayoutParams", DoNotGenerateAcw = true)]
		public partial class LayoutParams : Java.Lang.Object
		{
			public const int MatchParent = -1;
			public const int FillParent = -1;
			public const int WrapContent = -2;

			public LayoutParams (int width, int height)
			{
				Width = width;
				Height = height;
			}

			public LayoutParams (LayoutParams source)
			{
				Width = source.Width;
				Height = source.Height;
			}

			public LayoutParams (Context c, IAttributeSet attrs)
			{
				Width = LayoutAttributes.ParseSize (attrs?.GetAttributeValue (AppResources.AndroidNamespace, "layout_width"));
				Height = LayoutAttributes.ParseSize (attrs?.GetAttributeValue (AppResources.AndroidNamespace, "layout_height"));
			}

			protected LayoutParams (IntPtr javaReference, JniHandleOwnership transfer)
				: base (javaReference, transfer)
			{
			}

			public int Width { get; set; }

			public int Height { get; set; }
		}

		[Register ("android/view/ViewGroup$MarginLayoutParams", DoNotGenerateAcw = true)]
		public partial class MarginLayoutParams : LayoutParams
		{
			public MarginLayoutParams (int width, int height)
				: base (width, height)
			{
			}

			public MarginLayoutParams (LayoutParams source)
				: base (source)
			{
				if (source is MarginLayoutParams margins)
					SetMargins (margins.LeftMargin, margins.TopMargin, margins.RightMargin, margins.BottomMargin);
			}

			public MarginLayoutParams (MarginLayoutParams source)
				: this ((LayoutParams) source)
			{
			}

			public MarginLayoutParams (Context c, IAttributeSet attrs)
				: base (c, attrs)
			{
				if (attrs == null)
					return;
				int all = LayoutAttributes.ParsePixels (attrs.GetAttributeValue (AppResources.AndroidNamespace, "layout_margin"), 0);
				int horizontal = LayoutAttributes.ParsePixels (attrs.GetAttributeValue (AppResources.AndroidNamespace, "layout_marginHorizontal"), all);
				int vertical = LayoutAttributes.ParsePixels (attrs.GetAttributeValue (AppResources.AndroidNamespace, "layout_marginVertical"), all);
				LeftMargin = LayoutAttributes.ParsePixels (attrs.GetAttributeValue (AppResources.AndroidNamespace, "layout_marginStart") ?? attrs.GetAttributeValue (AppResources.AndroidNamespace, "layout_marginLeft"), horizontal);
				RightMargin = LayoutAttributes.ParsePixels (attrs.GetAttributeValue (AppResources.AndroidNamespace, "layout_marginEnd") ?? attrs.GetAttributeValue (AppResources.AndroidNamespace, "layout_marginRight"), horizontal);
				TopMargin = LayoutAttributes.ParsePixels (attrs.GetAttributeValue (AppResources.AndroidNamespace, "layout_marginTop"), vertical);
				BottomMargin = LayoutAttributes.ParsePixels (attrs.GetAttributeValue (AppResources.AndroidNamespace, "layout_marginBottom"), vertical);
			}

			protected MarginLayoutParams (IntPtr javaReference, JniHandleOwnership transfer)
				: base (javaReference, transfer)
			{
			}

			public int LeftMargin { get; set; }

			public int TopMargin { get; set; }

			public int RightMargin { get; set; }

			public int BottomMargin { get; set; }

			/// <summary>
			/// Start and end are always left and right here. Android resolves them by the layout
			/// direction, so in a right-to-left layout start is the right margin.
			/// </summary>
			public int MarginStart {
				get => LeftMargin;
				set => LeftMargin = value;
			}

			public int MarginEnd {
				get => RightMargin;
				set => RightMargin = value;
			}

			public void SetMargins (int left, int top, int right, int bottom)
			{
				LeftMargin = left;
				TopMargin = top;
				RightMargin = right;
				BottomMargin = bottom;
			}

			public void SetMarginStart (int start) => LeftMargin = start;

			public void SetMarginEnd (int end) => RightMargin = end;
		}
	}

	public partial interface IViewManager : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		void AddView (View view, ViewGroup.LayoutParams @params);

		void RemoveView (View view);

		void UpdateViewLayout (View view, ViewGroup.LayoutParams @params);
	}

	[Register ("android/animation/LayoutTransition", DoNotGenerateAcw = true)]
	public partial class LayoutTransition : Java.Lang.Object
	{
	}

	/// <summary>The root view of a window: a frame holding the content frame (Android.Resource.Id.Content).</summary>
	internal sealed class DecorView : Android.Widget.FrameLayout
	{
		internal DecorView (Context context, Window window)
			: base (context)
		{
			Window = window;
			Content = new Android.Widget.FrameLayout (context) { Id = global::Android.Resource.Id.Content };
			AddView (Content, new LayoutParams (LayoutParams.MatchParent, LayoutParams.MatchParent));
		}

		internal Window Window { get; }

		internal Android.Widget.FrameLayout Content { get; }
	}

	/// <summary>A window: its decor view and the settings the app gives it (none of which change how anything is shown).</summary>
	[Register ("android/view/Window", DoNotGenerateAcw = true)]
	public abstract partial class Window : Java.Lang.Object
	{
		DecorView decor;
		WindowManagerLayoutParams attributes = new WindowManagerLayoutParams ();

		protected Window (Context context) => Context = context;

		protected Window (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public Context Context { get; }

		/// <summary>The window's root view, made on first use.</summary>
		public View DecorView => Decor;

		internal DecorView Decor => decor ?? (decor = new DecorView (Context, this));

		internal bool HasDecor => decor != null;

		public View PeekDecorView () => decor;

		public View CurrentFocus => decor?.FindFocus ();

		public WindowManagerLayoutParams Attributes {
			get => attributes;
			// The object given is kept, so later edits to it show. Android copies its values into
			// the window's own attributes.
			set => attributes = value ?? new WindowManagerLayoutParams ();
		}

		public virtual void SetContentView (int layoutResID)
		{
			Decor.Content.RemoveAllViews ();
			LayoutInflater.From (Context).Inflate (layoutResID, Decor.Content, true);
		}

		public virtual void SetContentView (View view) => SetContentView (view, new ViewGroup.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));

		public virtual void SetContentView (View view, ViewGroup.LayoutParams @params)
		{
			Decor.Content.RemoveAllViews ();
			if (view != null)
				Decor.Content.AddView (view, @params);
		}

		public virtual void AddContentView (View view, ViewGroup.LayoutParams @params) => Decor.Content.AddView (view, @params);

		public View FindViewById (int id) => Decor.FindViewById (id);

		public T FindViewById<T> (int id)
			where T : View
			=> Decor.FindViewById<T> (id);

		public Color StatusBarColor { get; set; }

		public Color NavigationBarColor { get; set; }

		public void SetStatusBarColor (Color color) => StatusBarColor = color;

		public void SetNavigationBarColor (Color color) => NavigationBarColor = color;

		public SoftInput SoftInputMode => attributes.SoftInputMode;

		public void SetSoftInputMode (SoftInput mode) => attributes.SoftInputMode = mode;

		public void AddFlags (WindowManagerFlags flags) => attributes.Flags |= flags;

		public void ClearFlags (WindowManagerFlags flags) => attributes.Flags &= ~flags;

		public void SetFlags (WindowManagerFlags flags, WindowManagerFlags mask) => attributes.Flags = (attributes.Flags & ~mask) | (flags & mask);

		public void SetLayout (int width, int height)
		{
			attributes.Width = width;
			attributes.Height = height;
		}

		public void SetGravity (GravityFlags gravity) => attributes.Gravity = gravity;

		public void SetDimAmount (float amount) => attributes.DimAmount = amount;

		public void SetWindowAnimations (int resId) => attributes.WindowAnimations = resId;

		public Drawable BackgroundDrawable { get; private set; }

		public void SetBackgroundDrawable (Drawable drawable) => BackgroundDrawable = drawable;

		public void SetBackgroundDrawableResource (int resId) => BackgroundDrawable = resId == 0 ? null : Drawable.FromResource (resId);

		public void SetTitle (Java.Lang.ICharSequence title)
		{
		}

		public void SetDecorFitsSystemWindows (bool decorFitsSystemWindows) => DecorFitsSystemWindows = decorFitsSystemWindows;

		public bool DecorFitsSystemWindows { get; private set; } = true;

		public IWindowInsetsController InsetsController => insetsController ?? (insetsController = new DeviceWindowInsetsController ());

		IWindowInsetsController insetsController;

		/// <summary>
		/// Always true in this stub. Android answers whether the feature is supported and throws
		/// once content has been set.
		/// </summary>
		public bool RequestFeature (WindowFeatures featureId) => true;

		public virtual bool SuperDispatchTouchEvent (MotionEvent e) => e.Target != null ? e.Target.DispatchTouchEvent (e) : false;

		public virtual bool SuperDispatchKeyEvent (KeyEvent e)
		{
			var focused = CurrentFocus;
			return focused != null && focused.DispatchKeyEvent (e);
		}
	}

	public enum WindowFeatures
	{
		OptionsPanel = 0,
		NoTitle = 1,
		Progress = 2,
		ActionBar = 8,
		ActionBarOverlay = 9,
		ContentTransitions = 12,
		ActivityTransitions = 13,
	}

	/// <summary>The window of an activity or dialog.</summary>
	internal sealed class DeviceWindow : Window
	{
		internal DeviceWindow (Context context)
			: base (context)
		{
		}
	}

	[Register ("android/view/WindowManager$LayoutParams", DoNotGenerateAcw = true)]
	public partial class WindowManagerLayoutParams : ViewGroup.LayoutParams
	{
		public WindowManagerLayoutParams ()
			: base (MatchParent, MatchParent)
		{
		}

		public WindowManagerFlags Flags { get; set; }

		public SoftInput SoftInputMode { get; set; }

		public GravityFlags Gravity { get; set; }

		public float DimAmount { get; set; } = 1f;

		public float Alpha { get; set; } = 1f;

		public int X { get; set; }

		public int Y { get; set; }

		public int WindowAnimations { get; set; }

		public float ScreenBrightness { get; set; } = -1f;

		public int LayoutInDisplayCutoutMode { get; set; }

		/// <summary>
		/// WindowAnimations, ScreenBrightness and LayoutInDisplayCutoutMode are not copied.
		/// Android's CopyFrom copies them too and returns a mask of what changed.
		/// </summary>
		public void CopyFrom (WindowManagerLayoutParams o)
		{
			Width = o.Width;
			Height = o.Height;
			Flags = o.Flags;
			SoftInputMode = o.SoftInputMode;
			Gravity = o.Gravity;
			DimAmount = o.DimAmount;
			Alpha = o.Alpha;
			X = o.X;
			Y = o.Y;
		}
	}

	[Register ("android/view/WindowInsetsController", DoNotGenerateAcw = true)]
	public partial interface IWindowInsetsController : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		int SystemBarsAppearance { get; }

		int SystemBarsBehavior { get; set; }

		void SetSystemBarsAppearance (int appearance, int mask);

		void Show (int types);

		void Hide (int types);
	}

	/// <summary>The constants of IWindowInsetsController.</summary>
	public abstract partial class WindowInsetsController : Java.Lang.Object
	{
		public const int AppearanceOpaqueStatusBars = 1;
		public const int AppearanceOpaqueNavigationBars = 2;
		public const int AppearanceLowProfileBars = 4;
		public const int AppearanceLightStatusBars = 8;
		public const int AppearanceLightNavigationBars = 16;
		public const int BehaviorDefault = 1;
		public const int BehaviorShowTransientBarsBySwipe = 2;
	}

	internal sealed class DeviceWindowInsetsController : Java.Lang.Object, IWindowInsetsController
	{
		public int SystemBarsAppearance { get; private set; }

		public int SystemBarsBehavior { get; set; }

		public void SetSystemBarsAppearance (int appearance, int mask) => SystemBarsAppearance = (SystemBarsAppearance & ~mask) | (appearance & mask);

		public void Show (int types)
		{
		}

		public void Hide (int types)
		{
		}
	}

	[Flags]
	public enum WindowInsetsControllerAppearance
	{
		OpaqueStatusBars = 1,
		OpaqueNavigationBars = 2,
		LowProfileBars = 4,
		LightStatusBars = 8,
		LightNavigationBars = 16,
	}

	/// <summary>Builds views from the app's layout files.</summary>
	[Register ("android/view/LayoutInflater", DoNotGenerateAcw = true)]
	public partial class LayoutInflater : Java.Lang.Object
	{
		protected LayoutInflater (Context context) => Context = context;

		protected LayoutInflater (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public Context Context { get; }

		/// <summary>
		/// A new inflater is made on every call, and a null context falls back to the
		/// application's. Android hands out the context's own inflater and fails on null.
		/// </summary>
		public static LayoutInflater From (Context context) => new DeviceLayoutInflater (context ?? Application.Context);

		public virtual LayoutInflater CloneInContext (Context newContext) => From (newContext);

		public View Inflate (int resource, ViewGroup root) => Inflate (resource, root, root != null);

		/// <summary>Reads Resources/layout/NAME.xml (NAME from the generated resource class) and builds its views.</summary>
		public virtual View Inflate (int resource, ViewGroup root, bool attachToRoot) => LayoutReader.Inflate (Context, resource, root, attachToRoot);

		public View Inflate (System.Xml.XmlReader parser, ViewGroup root) => Inflate (parser, root, root != null);

		public View Inflate (System.Xml.XmlReader parser, ViewGroup root, bool attachToRoot) => LayoutReader.Inflate (Context, System.Xml.Linq.XDocument.Load (parser), "xml", root, attachToRoot);

		public View CreateView (string name, string prefix, IAttributeSet attrs) => LayoutReader.CreateView (Context, (prefix ?? "") + name, attrs, false);

		sealed class DeviceLayoutInflater : LayoutInflater
		{
			internal DeviceLayoutInflater (Context context)
				: base (context)
			{
			}
		}
	}
}
