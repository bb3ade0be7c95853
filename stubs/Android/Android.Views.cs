// Stand-in for the Android platform (Mono.Android): Android.Views. Views keep their state (id, visibility, enabled,
// focus, tag, layout parameters, background, children) and raise their events (Click from PerformClick, Touch,
// FocusChange, LongClick, KeyPress); FindViewById searches the tree. Nothing is measured or drawn: a view's size
// is the fixed size its layout parameters give it, else 0.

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
using Android.Views.Accessibility;
using Android.Views.Animations;
using Action = System.Action;

namespace Android.Views
{
	public enum ViewStates
	{
		Visible = 0,
		Invisible = 4,
		Gone = 8,
	}

	public enum ImportantForAccessibility
	{
		Auto = 0,
		Yes = 1,
		No = 2,
		NoHideDescendants = 4,
	}

	public enum TextAlignment
	{
		Inherit = 0,
		Gravity = 1,
		TextStart = 2,
		TextEnd = 3,
		Center = 4,
		ViewStart = 5,
		ViewEnd = 6,
	}

	public enum LayoutDirection
	{
		Ltr = 0,
		Rtl = 1,
		Inherit = 2,
		Locale = 3,
	}

	public enum DescendantFocusability
	{
		BeforeDescendants = 131072,
		AfterDescendants = 262144,
		BlockDescendants = 393216,
	}

	public enum ScrollbarStyles
	{
		InsideOverlay = 0,
		InsideInset = 16777216,
		OutsideOverlay = 33554432,
		OutsideInset = 50331648,
	}

	public enum OverScrollMode
	{
		Always = 0,
		IfContentScrolls = 1,
		Never = 2,
	}

	[Flags]
	public enum GravityFlags
	{
		NoGravity = 0,
		AxisSpecified = 1,
		AxisPullBefore = 2,
		AxisPullAfter = 4,
		CenterHorizontal = 1,
		Left = 3,
		Right = 5,
		CenterVertical = 16,
		Top = 48,
		Bottom = 80,
		Center = 17,
		FillHorizontal = 7,
		FillVertical = 112,
		Fill = 119,
		ClipHorizontal = 8,
		ClipVertical = 128,
		Start = 8388611,
		End = 8388613,
		RelativeLayoutDirection = 8388608,
	}

	[Flags]
	public enum SoftInput
	{
		StateUnspecified = 0,
		StateUnchanged = 1,
		StateHidden = 2,
		StateAlwaysHidden = 3,
		StateVisible = 4,
		StateAlwaysVisible = 5,
		MaskState = 15,
		AdjustUnspecified = 0,
		AdjustResize = 16,
		AdjustPan = 32,
		AdjustNothing = 48,
		MaskAdjust = 240,
		IsForwardNavigation = 256,
	}

	[Flags]
	public enum WindowManagerFlags
	{
		AllowLockWhileScreenOn = 1,
		DimBehind = 2,
		BlurBehind = 4,
		NotFocusable = 8,
		NotTouchable = 16,
		NotTouchModal = 32,
		TouchableWhenWaking = 64,
		KeepScreenOn = 128,
		LayoutInScreen = 256,
		LayoutNoLimits = 512,
		Fullscreen = 1024,
		ForceNotFullscreen = 2048,
		Dither = 4096,
		Secure = 8192,
		ScaleD = 16384,
		IgnoreCheekPresses = 32768,
		LayoutInsetDecor = 65536,
		AltFocusableIm = 131072,
		WatchOutsideTouch = 262144,
		ShowWhenLocked = 524288,
		ShowWallpaper = 1048576,
		TurnScreenOn = 2097152,
		DismissKeyguard = 4194304,
		SplitTouch = 8388608,
		HardwareAccelerated = 16777216,
		LayoutInOverscan = 33554432,
		TranslucentStatus = 67108864,
		TranslucentNavigation = 134217728,
		LocalFocusMode = 268435456,
		LayoutAttachedInDecor = 1073741824,
		DrawsSystemBarBackgrounds = unchecked ((int) 0x80000000),
	}

	[Flags]
	public enum SystemUiFlags
	{
		Visible = 0,
		LowProfile = 1,
		HideNavigation = 2,
		Fullscreen = 4,
		LightNavigationBar = 16,
		LayoutStable = 256,
		LayoutHideNavigation = 512,
		LayoutFullscreen = 1024,
		Immersive = 2048,
		ImmersiveSticky = 4096,
		LightStatusBar = 8192,
	}

	[Flags]
	public enum StatusBarVisibility
	{
		Visible = 0,
		Hidden = 1,
	}

	public enum MotionEventActions
	{
		Down = 0,
		Up = 1,
		Move = 2,
		Cancel = 3,
		Outside = 4,
		PointerDown = 5,
		PointerUp = 6,
		HoverMove = 7,
		Scroll = 8,
		HoverEnter = 9,
		HoverExit = 10,
		ButtonPress = 11,
		ButtonRelease = 12,
		Mask = 255,
		PointerIndexMask = 65280,
		PointerIndexShift = 8,
	}

	/// <summary>A touch: where and what happened. The device makes these for taps; the app may make them too.</summary>
	[Register ("android/view/MotionEvent", DoNotGenerateAcw = true)]
	public sealed partial class MotionEvent : InputEvent
	{
		MotionEvent (MotionEventActions action, float x, float y, long downTime, long eventTime)
		{
			Action = action;
			X = x;
			Y = y;
			DownTime = downTime;
			EventTime = eventTime;
		}

		public static MotionEvent Obtain (long downTime, long eventTime, MotionEventActions action, float x, float y, MetaKeyStates metaState) => new MotionEvent (action, x, y, downTime, eventTime);

		public static MotionEvent Obtain (long downTime, long eventTime, int action, float x, float y, int metaState) => new MotionEvent ((MotionEventActions) action, x, y, downTime, eventTime);

		public static MotionEvent Obtain (MotionEvent other) => new MotionEvent (other.Action, other.X, other.Y, other.DownTime, other.EventTime) { Target = other.Target };

		/// <summary>The view a device tap was made on.</summary>
		internal View Target { get; set; }

		public MotionEventActions Action { get; set; }

		public MotionEventActions ActionMasked => (MotionEventActions) ((int) Action & 0xff);

		public int ActionIndex => ((int) Action & 0xff00) >> 8;

		public float X { get; private set; }

		public float Y { get; private set; }

		/// <summary>
		/// Follows SetLocation and OffsetLocation here. On Android the raw coordinates stay the
		/// screen position and OffsetLocation does not move them.
		/// </summary>
		public float RawX => X;

		public float RawY => Y;

		public long DownTime { get; }

		public override long EventTime { get; }

		/// <summary>
		/// Only one pointer exists here, and every index gives the same X and Y. Android events can
		/// carry several pointers.
		/// </summary>
		public int PointerCount => 1;

		public float GetX () => X;

		public float GetY () => Y;

		public float GetX (int pointerIndex) => X;

		public float GetY (int pointerIndex) => Y;

		public float GetRawX (int pointerIndex) => X;

		public float GetRawY (int pointerIndex) => Y;

		public int GetPointerId (int pointerIndex) => 0;

		public int FindPointerIndex (int pointerId) => pointerId == 0 ? 0 : -1;

		public void SetLocation (float x, float y)
		{
			X = x;
			Y = y;
		}

		public void OffsetLocation (float deltaX, float deltaY)
		{
			X += deltaX;
			Y += deltaY;
		}

		public void Recycle ()
		{
		}

		public override string ToString () => "MotionEvent { action=" + Action + ", x=" + X + ", y=" + Y + " }";
	}

	[Register ("android/view/InputEvent", DoNotGenerateAcw = true)]
	public abstract partial class InputEvent : Java.Lang.Object
	{
		public abstract long EventTime { get; }
	}

	[Flags]
	public enum MetaKeyStates
	{
		None = 0,
		ShiftOn = 1,
		AltOn = 2,
		CtrlOn = 4096,
	}

	public enum KeyEventActions
	{
		Down = 0,
		Up = 1,
		Multiple = 2,
	}

	public enum Keycode
	{
		Unknown = 0,
		Back = 4,
		Num0 = 7,
		Num1 = 8,
		Num2 = 9,
		Num3 = 10,
		Num4 = 11,
		Num5 = 12,
		Num6 = 13,
		Num7 = 14,
		Num8 = 15,
		Num9 = 16,
		DpadUp = 19,
		DpadDown = 20,
		DpadLeft = 21,
		DpadRight = 22,
		DpadCenter = 23,
		A = 29,
		Z = 54,
		Comma = 55,
		Period = 56,
		Tab = 61,
		Space = 62,
		Enter = 66,
		Del = 67,
		Menu = 82,
		Search = 84,
		Escape = 111,
		ForwardDel = 112,
		NumpadEnter = 160,
	}

	[Register ("android/view/KeyEvent", DoNotGenerateAcw = true)]
	public partial class KeyEvent : InputEvent
	{
		public KeyEvent (KeyEventActions action, Keycode code)
		{
			Action = action;
			KeyCode = code;
			// Wall-clock Unix milliseconds. Android event times are SystemClock uptime
			// milliseconds, so the two do not compare.
			time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds ();
		}

		readonly long time;

		public KeyEventActions Action { get; }

		public Keycode KeyCode { get; }

		public override long EventTime => time;

		public int RepeatCount => 0;

		public MetaKeyStates MetaState => MetaKeyStates.None;

		public bool IsCanceled => false;
	}

	[Register ("android/view/View", DoNotGenerateAcw = true)]
	public partial class View : Java.Lang.Object
	{
		public const int NoId = -1;

		Context context;
		int id = NoId;
		ViewStates visibility = ViewStates.Visible;
		bool enabled = true;
		bool clickable;
		bool longClickable;
		bool focusable;
		bool focusableInTouchMode;
		bool selected;
		bool activated;
		bool pressed;
		string contentDescription;
		ViewGroup.LayoutParams layoutParameters;
		Drawable background;
		Java.Lang.Object tag;
		Dictionary<int, Java.Lang.Object> keyedTags;
		ViewTreeObserver viewTreeObserver;
		IOnClickListener onClickListener;
		IOnTouchListener onTouchListener;
		IOnLongClickListener onLongClickListener;
		IOnFocusChangeListener onFocusChangeListener;
		IOnKeyListener onKeyListener;
		EventHandler click;
		bool attached;

		public View (Context context)
		{
			this.context = context;
		}

		public View (Context context, IAttributeSet attrs)
			: this (context, attrs, 0, 0)
		{
		}

		public View (Context context, IAttributeSet attrs, int defStyleAttr)
			: this (context, attrs, defStyleAttr, 0)
		{
		}

		public View (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
		{
			this.context = context;
			ReadViewAttributes (attrs);
		}

		protected View (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		/// <summary>Takes the attributes every view reads from its layout element.</summary>
		void ReadViewAttributes (IAttributeSet attrs)
		{
			if (attrs == null)
				return;
			LayoutAttributes.SourceTag (this, attrs);
			var idText = attrs.GetAttributeValue (AppResources.AndroidNamespace, "id");
			if (idText != null)
				id = AppResources.ResolveReference (idText);
			var visibilityText = attrs.GetAttributeValue (AppResources.AndroidNamespace, "visibility");
			if (visibilityText != null)
				visibility = LayoutAttributes.ParseVisibility (visibilityText);
			var enabledText = attrs.GetAttributeValue (AppResources.AndroidNamespace, "enabled");
			if (enabledText != null)
				enabled = !string.Equals (enabledText, "false", StringComparison.OrdinalIgnoreCase);
			var description = attrs.GetAttributeValue (AppResources.AndroidNamespace, "contentDescription");
			if (description != null)
				contentDescription = LayoutAttributes.ResolveText (description);
			var tagText = attrs.GetAttributeValue (AppResources.AndroidNamespace, "tag");
			if (tagText != null)
				tag = new Java.Lang.String (LayoutAttributes.ResolveText (tagText));
			clickable = attrs.GetAttributeBooleanValue (AppResources.AndroidNamespace, "clickable", clickable);
			focusable = attrs.GetAttributeBooleanValue (AppResources.AndroidNamespace, "focusable", focusable);
			focusableInTouchMode = attrs.GetAttributeBooleanValue (AppResources.AndroidNamespace, "focusableInTouchMode", focusableInTouchMode);
			var backgroundText = attrs.GetAttributeValue (AppResources.AndroidNamespace, "background");
			if (backgroundText != null)
				background = LayoutAttributes.ParseDrawable (backgroundText);
			var alphaText = attrs.GetAttributeValue (AppResources.AndroidNamespace, "alpha");
			if (alphaText != null)
				Alpha = attrs.GetAttributeFloatValue (AppResources.AndroidNamespace, "alpha", 1f);
			var importance = attrs.GetAttributeValue (AppResources.AndroidNamespace, "importantForAccessibility");
			if (importance != null && Enum.TryParse<ImportantForAccessibility> (importance.Replace ("noHideDescendants", "NoHideDescendants"), true, out var value))
				ImportantForAccessibility = value;
		}

		/// <summary>The tag of the layout element this view was made from, when it came from a layout.</summary>
		internal string LayoutTag { get; set; }

		public Context Context => context;

		public virtual int Id {
			get => id;
			set => id = value;
		}

		public virtual ViewStates Visibility {
			get => visibility;
			set {
				if (visibility == value)
					return;
				visibility = value;
				if (value != ViewStates.Visible && IsFocused)
					ClearFocus ();
				OnVisibilityChanged (this, value);
			}
		}

		protected virtual void OnVisibilityChanged (View changedView, ViewStates visibility)
		{
		}

		/// <summary>Visible, and every parent up to a window visible too.</summary>
		public bool IsShown {
			get {
				View view = this;
				while (view != null) {
					if (view.visibility != ViewStates.Visible)
						return false;
					if (view is DecorView)
						return true;
					view = view.Parent as View;
				}
				return false;
			}
		}

		public virtual bool Enabled {
			get => enabled;
			set {
				if (enabled == value)
					return;
				enabled = value;
				RefreshDrawableState ();
			}
		}

		public bool Clickable {
			get => clickable;
			set => clickable = value;
		}

		public bool LongClickable {
			get => longClickable;
			set => longClickable = value;
		}

		public bool Focusable {
			get => focusable;
			set {
				focusable = value;
				if (!value)
					focusableInTouchMode = false;
			}
		}

		public void SetFocusable (ViewFocusability focusability) => Focusable = focusability != ViewFocusability.NotFocusable;

		public bool FocusableInTouchMode {
			get => focusableInTouchMode;
			set {
				focusableInTouchMode = value;
				if (value)
					focusable = true;
			}
		}

		public bool Selected {
			get => selected;
			set {
				selected = value;
				RefreshDrawableState ();
			}
		}

		public bool Activated {
			get => activated;
			set {
				activated = value;
				RefreshDrawableState ();
			}
		}

		public bool Pressed {
			get => pressed;
			set => pressed = value;
		}

		public bool Hovered { get; set; }

		public bool SoundEffectsEnabled { get; set; } = true;

		public bool HapticFeedbackEnabled { get; set; } = true;

		public bool Focused => IsFocused;

		public bool IsFocused => FocusHost?.focused == this;

		/// <summary>This view or one of its descendants has the focus.</summary>
		public virtual bool HasFocus {
			get {
				var focused = FocusHost?.focused;
				for (var view = focused; view != null; view = view.Parent as View)
					if (view == this)
						return true;
				return false;
			}
		}

		/// <summary>
		/// Looks at this view only. Android's ViewGroup also answers true when a visible descendant
		/// is focusable.
		/// </summary>
		public bool HasFocusable => focusable && visibility == ViewStates.Visible;

		public virtual string ContentDescription {
			get => contentDescription;
			set => contentDescription = value;
		}

		public Java.Lang.ICharSequence ContentDescriptionFormatted {
			get => contentDescription == null ? null : new Java.Lang.String (contentDescription);
			set => contentDescription = value?.ToString ();
		}

		public ImportantForAccessibility ImportantForAccessibility { get; set; }

		public int AccessibilityLiveRegion { get; set; }

		public bool AccessibilityHeading { get; set; }

		public int LabelFor { get; set; } = NoId;

		public int AccessibilityTraversalAfter { get; set; } = NoId;

		public int AccessibilityTraversalBefore { get; set; } = NoId;

		public virtual Java.Lang.Object Tag {
			get => tag;
			set => tag = value;
		}

		public Java.Lang.Object GetTag (int key) => keyedTags != null && keyedTags.TryGetValue (key, out var value) ? value : null;

		public void SetTag (int key, Java.Lang.Object tag)
		{
			if (keyedTags == null)
				keyedTags = new Dictionary<int, Java.Lang.Object> ();
			keyedTags [key] = tag;
		}

		public IViewParent Parent { get; internal set; }

		/// <summary>The view this one is a child of, if that is a view.</summary>
		internal ViewGroup ParentGroup => Parent as ViewGroup;

		public View RootView {
			get {
				View view = this;
				while (view.Parent is View parent)
					view = parent;
				return view;
			}
		}

		public virtual ViewGroup.LayoutParams LayoutParameters {
			get => layoutParameters;
			set {
				layoutParameters = value;
				RequestLayout ();
			}
		}

		public Drawable Background {
			get => background;
			set => SetBackground (value);
		}

		public virtual void SetBackground (Drawable background) => this.background = background;

		[Obsolete ("deprecated")]
		public void SetBackgroundDrawable (Drawable background) => SetBackground (background);

		public virtual void SetBackgroundColor (Color color) => SetBackground (new ColorDrawable (color));

		public virtual void SetBackgroundResource (int resid) => SetBackground (resid == 0 ? null : Drawable.FromResource (resid));

		public ColorStateList BackgroundTintList { get; set; }

		public PorterDuff.Mode BackgroundTintMode { get; set; }

		public Drawable Foreground { get; set; }

		public ColorStateList ForegroundTintList { get; set; }

		public virtual float Alpha { get; set; } = 1f;

		public virtual float TranslationX { get; set; }

		public virtual float TranslationY { get; set; }

		public virtual float TranslationZ { get; set; }

		public virtual float ScaleX { get; set; } = 1f;

		public virtual float ScaleY { get; set; } = 1f;

		public virtual float Rotation { get; set; }

		public virtual float RotationX { get; set; }

		public virtual float RotationY { get; set; }

		public virtual float PivotX { get; set; }

		public virtual float PivotY { get; set; }

		public virtual float Elevation { get; set; }

		public virtual float CameraDistance { get; set; }

		public float GetX () => Left + TranslationX;

		public float GetY () => Top + TranslationY;

		public void SetX (float x) => TranslationX = x - Left;

		public void SetY (float y) => TranslationY = y - Top;

		public bool ClipToOutline { get; set; }

		public void SetClipToOutline (bool clipToOutline) => ClipToOutline = clipToOutline;

		public float Z {
			get => Elevation + TranslationZ;
			set => TranslationZ = value - Elevation;
		}

		public void SetZ (float z) => Z = z;

		/// <summary>The controller of the window this view is in, once attached.</summary>
		public IWindowInsetsController WindowInsetsController => (RootView as DecorView)?.Window.InsetsController;

		/// <summary>The part of the screen the window shows: the whole screen here.</summary>
		public void GetWindowVisibleDisplayFrame (Rect outRect)
		{
			var metrics = DisplayMetrics.Device ();
			outRect.Set (0, 0, metrics.WidthPixels, metrics.HeightPixels);
		}

		public ViewOutlineProvider OutlineProvider { get; set; }

		public bool SaveEnabled { get; set; } = true;

		public bool NestedScrollingEnabled { get; set; }

		public bool VerticalScrollBarEnabled { get; set; } = true;

		public bool HorizontalScrollBarEnabled { get; set; } = true;

		public OverScrollMode OverScrollMode { get; set; }

		public ScrollbarStyles ScrollBarStyle { get; set; }

		public bool KeepScreenOn { get; set; }

		public bool FitsSystemWindows { get; set; }

		public TextAlignment TextAlignment { get; set; }

		public LayoutDirection LayoutDirection { get; set; }

		[Obsolete ("deprecated")]
		public StatusBarVisibility SystemUiVisibility { get; set; }

		public LayerType LayerType { get; private set; }

		public void SetLayerType (LayerType layerType, Paint paint) => LayerType = layerType;

		public int MinimumHeight { get; private set; }

		public int MinimumWidth { get; private set; }

		public void SetMinimumHeight (int minHeight) => MinimumHeight = minHeight;

		public void SetMinimumWidth (int minWidth) => MinimumWidth = minWidth;

		public int PaddingLeft { get; private set; }

		public int PaddingTop { get; private set; }

		public int PaddingRight { get; private set; }

		public int PaddingBottom { get; private set; }

		public int PaddingStart => PaddingLeft;

		public int PaddingEnd => PaddingRight;

		public virtual void SetPadding (int left, int top, int right, int bottom)
		{
			PaddingLeft = left;
			PaddingTop = top;
			PaddingRight = right;
			PaddingBottom = bottom;
		}

		public virtual void SetPaddingRelative (int start, int top, int end, int bottom) => SetPadding (start, top, end, bottom);

		public int Left { get; set; }

		public int Top { get; set; }

		public int Right { get; set; }

		public int Bottom { get; set; }

		public int ScrollX { get; set; }

		public int ScrollY { get; set; }

		/// <summary>Nothing is laid out; a view is as big as a fixed size in its layout parameters says, else 0.</summary>
		public int Width => layoutParameters != null && layoutParameters.Width > 0 ? layoutParameters.Width : Right - Left;

		public int Height => layoutParameters != null && layoutParameters.Height > 0 ? layoutParameters.Height : Bottom - Top;

		public int MeasuredWidth => Width;

		public int MeasuredHeight => Height;

		public int MeasuredWidthAndState => Width;

		public int MeasuredHeightAndState => Height;

		public void Measure (int widthMeasureSpec, int heightMeasureSpec) => OnMeasure (widthMeasureSpec, heightMeasureSpec);

		protected virtual void OnMeasure (int widthMeasureSpec, int heightMeasureSpec)
		{
		}

		protected void SetMeasuredDimension (int measuredWidth, int measuredHeight)
		{
			Right = Left + measuredWidth;
			Bottom = Top + measuredHeight;
		}

		public void Layout (int l, int t, int r, int b)
		{
			bool changed = l != Left || t != Top || r != Right || b != Bottom;
			Left = l;
			Top = t;
			Right = r;
			Bottom = b;
			OnLayout (changed, l, t, r, b);
		}

		protected virtual void OnLayout (bool changed, int left, int top, int right, int bottom)
		{
		}

		protected virtual void OnSizeChanged (int w, int h, int oldw, int oldh)
		{
		}

		public virtual void RequestLayout ()
		{
		}

		public bool IsLayoutRequested => false;

		/// <summary>
		/// True from attachment on. Android sets it only after the first layout pass.
		/// </summary>
		public bool IsLaidOut => attached;

		public virtual void Invalidate ()
		{
		}

		public void Invalidate (Rect dirty)
		{
		}

		public void PostInvalidate ()
		{
		}

		public void ForceLayout ()
		{
		}

		/// <summary>
		/// Only OnDraw runs. Android's Draw also paints the background, calls DispatchDraw for the
		/// children and paints the foreground.
		/// </summary>
		public void Draw (Canvas canvas) => OnDraw (canvas);

		protected virtual void OnDraw (Canvas canvas)
		{
		}

		protected virtual void DispatchDraw (Canvas canvas)
		{
		}

		public virtual void RefreshDrawableState ()
		{
			background?.SetState (GetDrawableState ());
			DrawableStateChanged ();
		}

		protected virtual void DrawableStateChanged ()
		{
		}

		/// <summary>The state ids (Android.Resource.Attribute.State*) that hold for this view now.</summary>
		public int [] GetDrawableState ()
		{
			var states = new List<int> ();
			if (enabled)
				states.Add (global::Android.Resource.Attribute.StateEnabled);
			if (pressed)
				states.Add (global::Android.Resource.Attribute.StatePressed);
			if (selected)
				states.Add (global::Android.Resource.Attribute.StateSelected);
			if (activated)
				states.Add (global::Android.Resource.Attribute.StateActivated);
			if (IsFocused)
				states.Add (global::Android.Resource.Attribute.StateFocused);
			if (this is Android.Widget.ICheckable checkable && checkable.Checked)
				states.Add (global::Android.Resource.Attribute.StateChecked);
			return states.ToArray ();
		}

		public int [] DrawableState => GetDrawableState ();

		public bool GetGlobalVisibleRect (Rect r)
		{
			if (!IsShown)
				return false;
			// Uses this view's own Left and Top with no parent offsets or clipping, so the result
			// is in parent coordinates. Android gives window coordinates clipped by every
			// ancestor.
			r?.Set (Left, Top, Left + Width, Top + Height);
			return true;
		}

		public bool GetLocalVisibleRect (Rect r) => GetGlobalVisibleRect (r);

		public void GetLocationOnScreen (int [] outLocation)
		{
			// Parent positions, translation and scroll are left out. Android adds them all up to
			// reach screen coordinates.
			outLocation [0] = Left;
			outLocation [1] = Top;
		}

		public void GetLocationInWindow (int [] outLocation) => GetLocationOnScreen (outLocation);

		public void GetHitRect (Rect outRect) => outRect.Set (Left, Top, Left + Width, Top + Height);

		public void GetDrawingRect (Rect outRect) => outRect.Set (ScrollX, ScrollY, ScrollX + Width, ScrollY + Height);

		public virtual void ScrollTo (int x, int y)
		{
			ScrollX = x;
			ScrollY = y;
		}

		public virtual void ScrollBy (int x, int y) => ScrollTo (ScrollX + x, ScrollY + y);

		public virtual bool CanScrollVertically (int direction) => false;

		public virtual bool CanScrollHorizontally (int direction) => false;

		public bool RequestRectangleOnScreen (Rect rectangle) => false;

		public void BringToFront ()
		{
			if (Parent is ViewGroup group)
				group.BringChildToFront (this);
		}

		public void SetOnClickListener (IOnClickListener l)
		{
			onClickListener = l;
			if (l != null)
				clickable = true;
		}

		public event EventHandler Click {
			add {
				click += value;
				clickable = true;
			}
			remove => click -= value;
		}

		public void SetOnTouchListener (IOnTouchListener l) => onTouchListener = l;

		public event EventHandler<TouchEventArgs> Touch;

		public void SetOnLongClickListener (IOnLongClickListener l)
		{
			onLongClickListener = l;
			if (l != null)
				longClickable = true;
		}

		EventHandler<LongClickEventArgs> longClick;

		public event EventHandler<LongClickEventArgs> LongClick {
			add {
				longClick += value;
				longClickable = true;
			}
			remove => longClick -= value;
		}

		public IOnFocusChangeListener OnFocusChangeListener {
			get => onFocusChangeListener;
			set => onFocusChangeListener = value;
		}

		public void SetOnFocusChangeListener (IOnFocusChangeListener l) => onFocusChangeListener = l;

		public event EventHandler<FocusChangeEventArgs> FocusChange;

		public void SetOnKeyListener (IOnKeyListener l) => onKeyListener = l;

		public event EventHandler<KeyEventArgs> KeyPress;

		public event EventHandler<ViewAttachedToWindowEventArgs> ViewAttachedToWindow;

		public event EventHandler<ViewDetachedFromWindowEventArgs> ViewDetachedFromWindow;

		public event EventHandler<LayoutChangeEventArgs> LayoutChange;

		public bool HasOnClickListeners => onClickListener != null || click != null;

		/// <summary>Calls the click listeners; answers whether there was one.</summary>
		public virtual bool PerformClick ()
		{
			SendAccessibilityEvent (EventTypes.ViewClicked);
			bool handled = false;
			// Both the listener and the Click handlers run. In Mono.Android the Click event is
			// carried by the view's single click listener, so there SetOnClickListener and Click
			// replace each other.
			if (onClickListener != null) {
				onClickListener.OnClick (this);
				handled = true;
			}
			if (click != null) {
				click (this, EventArgs.Empty);
				handled = true;
			}
			return handled;
		}

		public bool CallOnClick () => PerformClick ();

		public virtual bool PerformLongClick ()
		{
			bool handled = false;
			if (onLongClickListener != null)
				handled = onLongClickListener.OnLongClick (this);
			if (!handled && longClick != null) {
				var args = new LongClickEventArgs (true);
				longClick (this, args);
				handled = args.Handled;
			}
			return handled;
		}

		/// <summary>Touch listeners first; when none handles the event, OnTouchEvent (which turns a tap into a click).</summary>
		public virtual bool DispatchTouchEvent (MotionEvent e)
		{
			// ViewGroup keeps this method, so a touch stays with the view it was sent to.
			// Android's ViewGroup hands it on to the child under the point.
			if (enabled && onTouchListener != null && onTouchListener.OnTouch (this, e))
				return true;
			if (enabled && Touch != null) {
				var args = new TouchEventArgs (true, e);
				Touch (this, args);
				if (args.Handled)
					return true;
			}
			return OnTouchEvent (e);
		}

		/// <summary>A tap (down then up) on a clickable, enabled view clicks it.</summary>
		public virtual bool OnTouchEvent (MotionEvent e)
		{
			// No long press is ever detected, and an up outside the view still clicks. Android
			// starts a long click after the long-press timeout and clicks only while the touch
			// stays inside.
			if (!clickable && !longClickable)
				return false;
			if (!enabled)
				return true;
			switch (e.ActionMasked) {
			case MotionEventActions.Down:
				pressed = true;
				// Focus is taken on down and the click still follows. Android takes the focus on
				// up, and a tap that takes the focus does not click.
				if (focusableInTouchMode && !IsFocused)
					RequestFocus ();
				break;
			case MotionEventActions.Up:
				bool wasPressed = pressed;
				pressed = false;
				if (wasPressed && clickable)
					PerformClick ();
				break;
			case MotionEventActions.Cancel:
				pressed = false;
				break;
			}
			return true;
		}

		public virtual bool DispatchKeyEvent (KeyEvent e)
		{
			if (onKeyListener != null && onKeyListener.OnKey (this, e.KeyCode, e))
				return true;
			if (KeyPress != null) {
				var args = new KeyEventArgs (true, e.KeyCode, e);
				KeyPress (this, args);
				if (args.Handled)
					return true;
			}
			return e.Action == KeyEventActions.Down ? OnKeyDown (e.KeyCode, e) : OnKeyUp (e.KeyCode, e);
		}

		public virtual bool OnKeyDown (Keycode keyCode, KeyEvent e) => false;

		public virtual bool OnKeyUp (Keycode keyCode, KeyEvent e) => false;

		public virtual bool OnKeyPreIme (Keycode keyCode, KeyEvent e) => false;

		public virtual bool DispatchKeyEventPreIme (KeyEvent e) => OnKeyPreIme (e.KeyCode, e);

		/// <summary>The view that keeps track of focus for this view's tree: its window's decor view, else the tree's root.</summary>
		View FocusHost => RootView;

		View focused;

		/// <summary>Called when a layout has made this view and its children.</summary>
		protected virtual void OnFinishInflate ()
		{
		}

		internal void FinishInflate () => OnFinishInflate ();

		public View FindFocus ()
		{
			var focusedView = FocusHost?.focused;
			return focusedView != null && (focusedView == this || focusedView.IsDescendantOf (this)) ? focusedView : null;
		}

		internal bool IsDescendantOf (View ancestor)
		{
			for (var view = Parent as View; view != null; view = view.Parent as View)
				if (view == ancestor)
					return true;
			return false;
		}

		public bool RequestFocus () => RequestFocus (FocusSearchDirection.Down);

		public virtual bool RequestFocus (FocusSearchDirection direction)
		{
			// DescendantFocusability is ignored, so a focusable group always takes the focus
			// itself. Touch mode is not modelled either; in touch mode Android refuses focus to a
			// view that is not focusable in touch mode.
			if (!focusable || visibility != ViewStates.Visible || !enabled) {
				if (this is ViewGroup group) {
					foreach (var child in group.ChildViews)
						if (child.RequestFocus (direction))
							return true;
				}
				return false;
			}
			var host = FocusHost;
			var old = host.focused;
			if (old == this)
				return true;
			host.focused = this;
			old?.OnFocusChanged (false);
			OnFocusChanged (true);
			return true;
		}

		public bool RequestFocusFromTouch () => RequestFocus ();

		public virtual void ClearFocus ()
		{
			var host = FocusHost;
			if (host?.focused != this)
				return;
			host.focused = null;
			OnFocusChanged (false);
		}

		void OnFocusChanged (bool hasFocus)
		{
			RefreshDrawableState ();
			OnFocusChanged (hasFocus, FocusSearchDirection.Down, null);
			onFocusChangeListener?.OnFocusChange (this, hasFocus);
			FocusChange?.Invoke (this, new FocusChangeEventArgs (true, hasFocus));
		}

		protected virtual void OnFocusChanged (bool gainFocus, FocusSearchDirection direction, Rect previouslyFocusedRect)
		{
		}

		/// <summary>Moves focus away from a view of this tree that is leaving it.</summary>
		internal void DropFocusWithin (View host)
		{
			if (host?.focused != null && (host.focused == this || host.focused.IsDescendantOf (this))) {
				var old = host.focused;
				host.focused = null;
				old.OnFocusChanged (false);
			}
		}

		public IBinder WindowToken => attached ? WindowTokenInstance : null;

		static readonly IBinder WindowTokenInstance = new Binder ();

		public IBinder ApplicationWindowToken => WindowToken;

		public bool IsAttachedToWindow => attached;

		internal void DispatchAttachedToWindow ()
		{
			if (attached)
				return;
			attached = true;
			OnAttachedToWindow ();
			ViewAttachedToWindow?.Invoke (this, new ViewAttachedToWindowEventArgs (this));
			if (this is ViewGroup group)
				foreach (var child in group.ChildViews.ToList ())
					child.DispatchAttachedToWindow ();
			// GlobalLayout is raised once per attachment, on a later pass of the UI loop. Android
			// raises it after every layout pass.
			if (viewTreeObserver != null)
				UiLoop.Post (() => {
					if (attached)
						viewTreeObserver.DispatchGlobalLayout ();
				});
		}

		internal void DispatchDetachedFromWindow ()
		{
			if (!attached)
				return;
			if (this is ViewGroup group)
				foreach (var child in group.ChildViews.ToList ())
					child.DispatchDetachedFromWindow ();
			attached = false;
			OnDetachedFromWindow ();
			ViewDetachedFromWindow?.Invoke (this, new ViewDetachedFromWindowEventArgs (this));
		}

		protected virtual void OnAttachedToWindow ()
		{
		}

		protected virtual void OnDetachedFromWindow ()
		{
		}

		public ViewTreeObserver ViewTreeObserver => viewTreeObserver ?? (viewTreeObserver = new ViewTreeObserver ());

		public virtual View FindViewById (int id) => FindViewTraversal (id);

		public T FindViewById<T> (int id)
			where T : View
		{
			var view = FindViewById (id);
			return view == null ? null : (T) view;
		}

		public T RequireViewById<T> (int id)
			where T : View
		{
			var view = FindViewById<T> (id);
			if (view == null)
				throw new Java.Lang.IllegalArgumentException ("ID does not reference a View inside this View");
			return view;
		}

		protected internal virtual View FindViewTraversal (int id) => id == this.id && id != NoId ? this : null;

		public View FindViewWithTag (Java.Lang.Object tag)
		{
			if (tag == null)
				return null;
			if (tag.Equals (this.tag))
				return this;
			if (this is ViewGroup group)
				foreach (var child in group.ChildViews) {
					var found = child.FindViewWithTag (tag);
					if (found != null)
						return found;
				}
			return null;
		}

		public bool Post (Action action)
		{
			UiLoop.Enqueue (action, TimeSpan.Zero, this, action);
			return true;
		}

		public bool Post (Java.Lang.IRunnable action)
		{
			UiLoop.Enqueue (action.Run, TimeSpan.Zero, this, action);
			return true;
		}

		public bool PostDelayed (Action action, long delayMillis)
		{
			UiLoop.Enqueue (action, TimeSpan.FromMilliseconds (delayMillis), this, action);
			return true;
		}

		public bool PostDelayed (Java.Lang.IRunnable action, long delayMillis)
		{
			UiLoop.Enqueue (action.Run, TimeSpan.FromMilliseconds (delayMillis), this, action);
			return true;
		}

		public bool RemoveCallbacks (Action action)
		{
			UiLoop.Remove (this, action);
			return true;
		}

		public bool RemoveCallbacks (Java.Lang.IRunnable action)
		{
			UiLoop.Remove (this, action);
			return true;
		}

		/// <summary>
		/// A new, unattached Handler is made on each call. Android returns the window's handler, or
		/// null when the view is not attached.
		/// </summary>
		public Handler Handler => new Handler ();

		public Android.Views.Animations.Animation Animation { get; private set; }

		/// <summary>Animations finish at once on this device: start, the final transformation, end.</summary>
		public void StartAnimation (Android.Views.Animations.Animation animation)
		{
			Animation = animation;
			animation?.RunOn (this);
		}

		public void ClearAnimation ()
		{
			Animation?.Cancel ();
			Animation = null;
		}

		protected virtual void OnAnimationStart ()
		{
		}

		protected virtual void OnAnimationEnd ()
		{
		}

		ViewPropertyAnimator animator;

		public ViewPropertyAnimator Animate () => animator ?? (animator = new ViewPropertyAnimator (this));

		public void SetAccessibilityDelegate (AccessibilityDelegate @delegate) => AccessibilityDelegateValue = @delegate;

		internal AccessibilityDelegate AccessibilityDelegateValue { get; private set; }

		public virtual void SendAccessibilityEvent (EventTypes eventType)
		{
		}

		public void AnnounceForAccessibility (string text) => AnnounceForAccessibility (new Java.Lang.String (text ?? string.Empty));

		public virtual void AnnounceForAccessibility (Java.Lang.ICharSequence text) => LastAnnouncement = text?.ToString ();

		/// <summary>What the view last announced to accessibility services.</summary>
		internal static string LastAnnouncement { get; private set; }

		public virtual void OnInitializeAccessibilityNodeInfo (AccessibilityNodeInfo info)
		{
			info.ContentDescription = contentDescription;
			info.Clickable = clickable;
			info.Enabled = enabled;
			info.ClassName = GetType ().FullName;
		}

		public AccessibilityNodeInfo CreateAccessibilityNodeInfo ()
		{
			var info = new AccessibilityNodeInfo ();
			if (AccessibilityDelegateValue != null)
				AccessibilityDelegateValue.OnInitializeAccessibilityNodeInfo (this, info);
			else
				OnInitializeAccessibilityNodeInfo (info);
			return info;
		}

		public bool PerformAccessibilityAction (Android.Views.Accessibility.Action action, Bundle arguments)
		{
			if (action == Android.Views.Accessibility.Action.Click)
				return PerformClick ();
			if (action == Android.Views.Accessibility.Action.Focus)
				return RequestFocus ();
			return false;
		}

		public void PerformHapticFeedback (FeedbackConstants feedbackConstant)
		{
		}

		public void PlaySoundEffect (SoundEffects soundConstant)
		{
		}

		public void JumpDrawablesToCurrentState ()
		{
		}

		public void SetWillNotDraw (bool willNotDraw)
		{
		}

		public void SetOnScrollChangeListener (IOnScrollChangeListener l) => onScrollChangeListener = l;

		IOnScrollChangeListener onScrollChangeListener;

		public event EventHandler<ScrollChangeEventArgs> ScrollChange;

		protected virtual void OnScrollChanged (int l, int t, int oldl, int oldt)
		{
			onScrollChangeListener?.OnScrollChange (this, l, t, oldl, oldt);
			ScrollChange?.Invoke (this, new ScrollChangeEventArgs (this, l, t, oldl, oldt));
		}

		internal void RaiseScrollChanged (int l, int t, int oldl, int oldt) => OnScrollChanged (l, t, oldl, oldt);

		internal void RaiseLayoutChange () => LayoutChange?.Invoke (this, new LayoutChangeEventArgs (this, Left, Top, Right, Bottom, Left, Top, Right, Bottom));

		/// <summary>
		/// The first id is 0x00100001, and the count has no ceiling, so it turns negative after
		/// int.MaxValue. Android starts at 1 and wraps before 0x01000000.
		/// </summary>
		public static int GenerateViewId () => System.Threading.Interlocked.Increment (ref nextGeneratedId);

		static int nextGeneratedId = 0x00100000;

		public static View Inflate (Context context, int resource, ViewGroup root) => LayoutInflater.From (context).Inflate (resource, root);

		public override string ToString ()
		{
			var name = id == NoId ? "" : " #" + (AppResources.GetEntryName (id) ?? id.ToString ("x"));
			return GetType ().Name + name;
		}

		[Register ("android/view/View$OnClickListener", DoNotGenerateAcw = true)]
		public partial interface IOnClickListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
		{
			void OnClick (View v);
		}

		[Register ("android/view/View$OnTouchListener", DoNotGenerateAcw = true)]
		public partial interface IOnTouchListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
		{
			bool OnTouch (View v, MotionEvent e);
		}

		[Register ("android/view/View$OnLongClickListener", DoNotGenerateAcw = true)]
		public partial interface IOnLongClickListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
		{
			bool OnLongClick (View v);
		}

		[Register ("android/view/View$OnFocusChangeListener", DoNotGenerateAcw = true)]
		public partial interface IOnFocusChangeListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
		{
			void OnFocusChange (View v, bool hasFocus);
		}

		[Register ("android/view/View$OnKeyListener", DoNotGenerateAcw = true)]
		public partial interface IOnKeyListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
		{
			bool OnKey (View v, Keycode keyCode, KeyEvent e);
		}

		[Register ("android/view/View$OnScrollChangeListener", DoNotGenerateAcw = true)]
		public partial interface IOnScrollChangeListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
		{
			void OnScrollChange (View v, int scrollX, int scrollY, int oldScrollX, int oldScrollY);
		}

		[Register ("android/view/View$OnLayoutChangeListener", DoNotGenerateAcw = true)]
		public partial interface IOnLayoutChangeListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
		{
			void OnLayoutChange (View v, int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom);
		}

		/// <summary>Lets an object other than the view fill in what accessibility services are told about it.</summary>
		[Register ("android/view/View$AccessibilityDelegate", DoNotGenerateAcw = true)]
		public partial class AccessibilityDelegate : Java.Lang.Object
		{
			public AccessibilityDelegate ()
			{
			}

			public virtual void OnInitializeAccessibilityNodeInfo (View host, AccessibilityNodeInfo info) => host.OnInitializeAccessibilityNodeInfo (info);

			public virtual void SendAccessibilityEvent (View host, EventTypes eventType) => host.SendAccessibilityEvent (eventType);

			public virtual bool PerformAccessibilityAction (View host, Android.Views.Accessibility.Action action, Bundle args) => host.PerformAccessibilityAction (action, args);
		}

		public class TouchEventArgs : EventArgs
		{
			public TouchEventArgs (bool handled, MotionEvent e)
			{
				Handled = handled;
				Event = e;
			}

			public bool Handled { get; set; }

			public MotionEvent Event { get; }
		}

		public class LongClickEventArgs : EventArgs
		{
			public LongClickEventArgs (bool handled) => Handled = handled;

			public bool Handled { get; set; }
		}

		public class FocusChangeEventArgs : EventArgs
		{
			public FocusChangeEventArgs (bool handled, bool hasFocus)
			{
				Handled = handled;
				HasFocus = hasFocus;
			}

			public bool Handled { get; set; }

			public bool HasFocus { get; }
		}

		public class KeyEventArgs : EventArgs
		{
			public KeyEventArgs (bool handled, Keycode keyCode, KeyEvent e)
			{
				Handled = handled;
				KeyCode = keyCode;
				Event = e;
			}

			public bool Handled { get; set; }

			public Keycode KeyCode { get; }

			public KeyEvent Event { get; }
		}

		public class ViewAttachedToWindowEventArgs : EventArgs
		{
			public ViewAttachedToWindowEventArgs (View attachedView) => AttachedView = attachedView;

			public View AttachedView { get; }
		}

		public class ViewDetachedFromWindowEventArgs : EventArgs
		{
			public ViewDetachedFromWindowEventArgs (View detachedView) => DetachedView = detachedView;

			public View DetachedView { get; }
		}

		public class ScrollChangeEventArgs : EventArgs
		{
			public ScrollChangeEventArgs (View v, int scrollX, int scrollY, int oldScrollX, int oldScrollY)
			{
				V = v;
				ScrollX = scrollX;
				ScrollY = scrollY;
				OldScrollX = oldScrollX;
				OldScrollY = oldScrollY;
			}

			public View V { get; }

			public int ScrollX { get; }

			public int ScrollY { get; }

			public int OldScrollX { get; }

			public int OldScrollY { get; }
		}

		public class LayoutChangeEventArgs : EventArgs
		{
			public LayoutChangeEventArgs (View v, int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom)
			{
				V = v;
				Left = left;
				Top = top;
				Right = right;
				Bottom = bottom;
				OldLeft = oldLeft;
				OldTop = oldTop;
				OldRight = oldRight;
				OldBottom = oldBottom;
			}

			public View V { get; }

			public int Left { get; }

			public int Top { get; }

			public int Right { get; }

			public int Bottom { get; }

			public int OldLeft { get; }

			public int OldTop { get; }

			public int OldRight { get; }

			public int OldBottom { get; }
		}

		[Register ("android/view/View$MeasureSpec", DoNotGenerateAcw = true)]
		public partial class MeasureSpec : Java.Lang.Object
		{
			public static int MakeMeasureSpec (int size, MeasureSpecMode mode) => (size & 0x3fffffff) | (int) mode;

			public static int GetSize (int measureSpec) => measureSpec & 0x3fffffff;

			public static MeasureSpecMode GetMode (int measureSpec) => (MeasureSpecMode) (measureSpec & unchecked ((int) 0xc0000000));
		}
	}

	public enum MeasureSpecMode
	{
		Unspecified = 0,
		Exactly = 1073741824,
		AtMost = unchecked ((int) 0x80000000),
	}

	public enum FocusSearchDirection
	{
		Backward = 1,
		Forward = 2,
		Left = 17,
		Up = 33,
		Right = 66,
		Down = 130,
	}

	public enum ViewFocusability
	{
		NotFocusable = 0,
		Focusable = 1,
		FocusableAuto = 16,
	}

	public enum LayerType
	{
		None = 0,
		Software = 1,
		Hardware = 2,
	}

	public enum FeedbackConstants
	{
		LongPress = 0,
		VirtualKey = 1,
		KeyboardTap = 3,
		ContextClick = 6,
		Confirm = 16,
		Reject = 17,
	}

	public enum SoundEffects
	{
		Click = 0,
	}

	/// <summary>Stands for a window connection; there is one, shared by attached views.</summary>
	public partial interface IBinder : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
	}

	internal sealed class Binder : Java.Lang.Object, IBinder
	{
	}

	[Register ("android/view/ViewParent", DoNotGenerateAcw = true)]
	public partial interface IViewParent : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		IViewParent Parent { get; }

		void RequestLayout ();

		void RequestDisallowInterceptTouchEvent (bool disallowIntercept);
	}

	[Register ("android/view/ViewOutlineProvider", DoNotGenerateAcw = true)]
	public abstract partial class ViewOutlineProvider : Java.Lang.Object
	{
		public static ViewOutlineProvider Background { get; } = new NamedOutlineProvider ();

		public static ViewOutlineProvider Bounds { get; } = new NamedOutlineProvider ();

		public static ViewOutlineProvider PaddedBounds { get; } = new NamedOutlineProvider ();

		public abstract void GetOutline (View view, Outline outline);

		sealed class NamedOutlineProvider : ViewOutlineProvider
		{
			public override void GetOutline (View view, Outline outline)
			{
			}
		}
	}

	[Register ("android/graphics/Outline", DoNotGenerateAcw = true)]
	public sealed partial class Outline : Java.Lang.Object
	{
		public void SetRoundRect (int left, int top, int right, int bottom, float radius)
		{
		}

		public void SetOval (int left, int top, int right, int bottom)
		{
		}
	}

	/// <summary>Tells listeners about the layout of a view tree; GlobalLayout is raised after the tree is attached to a window.</summary>
	[Register ("android/view/ViewTreeObserver", DoNotGenerateAcw = true)]
	public sealed partial class ViewTreeObserver : Java.Lang.Object
	{
		readonly List<IOnGlobalLayoutListener> globalLayoutListeners = new List<IOnGlobalLayoutListener> ();

		internal ViewTreeObserver ()
		{
		}

		public bool IsAlive => true;

		public event EventHandler GlobalLayout;

		/// <summary>
		/// Never raised in this stub. Android raises PreDraw before each frame is drawn.
		/// </summary>
		public event EventHandler<PreDrawEventArgs> PreDraw;

		public void AddOnGlobalLayoutListener (IOnGlobalLayoutListener listener) => globalLayoutListeners.Add (listener);

		public void RemoveOnGlobalLayoutListener (IOnGlobalLayoutListener victim) => globalLayoutListeners.Remove (victim);

		[Obsolete ("deprecated")]
		public void RemoveGlobalOnLayoutListener (IOnGlobalLayoutListener victim) => globalLayoutListeners.Remove (victim);

		public void DispatchOnGlobalLayout () => DispatchGlobalLayout ();

		internal void DispatchGlobalLayout ()
		{
			foreach (var listener in globalLayoutListeners.ToList ())
				listener.OnGlobalLayout ();
			GlobalLayout?.Invoke (this, EventArgs.Empty);
		}

		[Register ("android/view/ViewTreeObserver$OnGlobalLayoutListener", DoNotGenerateAcw = true)]
		public partial interface IOnGlobalLayoutListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
		{
			void OnGlobalLayout ();
		}

		public class PreDrawEventArgs : EventArgs
		{
			public PreDrawEventArgs (bool handled) => Handled = handled;

			public bool Handled { get; set; }
		}
	}

	/// <summary>Animates view properties; on this device the end values are set at once (on the UI loop) and the end actions run.</summary>
	[Register ("android/view/ViewPropertyAnimator", DoNotGenerateAcw = true)]
	public partial class ViewPropertyAnimator : Java.Lang.Object
	{
		readonly View view;
		readonly List<Action<View>> changes = new List<Action<View>> ();
		readonly List<Action> startActions = new List<Action> ();
		readonly List<Action> endActions = new List<Action> ();
		bool scheduled;

		internal ViewPropertyAnimator (View view) => this.view = view;

		public long Duration { get; private set; } = 300;

		public long StartDelay { get; private set; }

		public ITimeInterpolator Interpolator { get; private set; }

		ViewPropertyAnimator Change (Action<View> change)
		{
			changes.Add (change);
			Schedule ();
			return this;
		}

		void Schedule ()
		{
			if (scheduled)
				return;
			scheduled = true;
			UiLoop.Post (Run);
		}

		void Run ()
		{
			if (!scheduled)
				return;
			scheduled = false;
			var start = startActions.ToList ();
			var change = changes.ToList ();
			var end = endActions.ToList ();
			startActions.Clear ();
			changes.Clear ();
			endActions.Clear ();
			foreach (var action in start)
				action ();
			foreach (var action in change)
				action (view);
			foreach (var action in end)
				action ();
		}

		public ViewPropertyAnimator Alpha (float value) => Change (v => v.Alpha = value);

		public ViewPropertyAnimator AlphaBy (float value) => Change (v => v.Alpha += value);

		public ViewPropertyAnimator TranslationX (float value) => Change (v => v.TranslationX = value);

		public ViewPropertyAnimator TranslationY (float value) => Change (v => v.TranslationY = value);

		public ViewPropertyAnimator TranslationXBy (float value) => Change (v => v.TranslationX += value);

		public ViewPropertyAnimator TranslationYBy (float value) => Change (v => v.TranslationY += value);

		public ViewPropertyAnimator X (float value) => Change (v => v.SetX (value));

		public ViewPropertyAnimator Y (float value) => Change (v => v.SetY (value));

		public ViewPropertyAnimator ScaleX (float value) => Change (v => v.ScaleX = value);

		public ViewPropertyAnimator ScaleY (float value) => Change (v => v.ScaleY = value);

		public ViewPropertyAnimator Rotation (float value) => Change (v => v.Rotation = value);

		public ViewPropertyAnimator RotationBy (float value) => Change (v => v.Rotation += value);

		public ViewPropertyAnimator SetDuration (long duration)
		{
			Duration = duration;
			return this;
		}

		public ViewPropertyAnimator SetStartDelay (long startDelay)
		{
			StartDelay = startDelay;
			return this;
		}

		public ViewPropertyAnimator SetInterpolator (ITimeInterpolator interpolator)
		{
			Interpolator = interpolator;
			return this;
		}

		public ViewPropertyAnimator WithStartAction (Action runnable)
		{
			startActions.Add (runnable);
			Schedule ();
			return this;
		}

		public ViewPropertyAnimator WithStartAction (Java.Lang.IRunnable runnable) => WithStartAction (runnable.Run);

		public ViewPropertyAnimator WithEndAction (Action runnable)
		{
			endActions.Add (runnable);
			Schedule ();
			return this;
		}

		public ViewPropertyAnimator WithEndAction (Java.Lang.IRunnable runnable) => WithEndAction (runnable.Run);

		public ViewPropertyAnimator WithLayer () => this;

		public void Start ()
		{
			Schedule ();
		}

		public void Cancel ()
		{
			scheduled = false;
			changes.Clear ();
			startActions.Clear ();
			endActions.Clear ();
		}
	}

	/// <summary>Maps the fraction of an animation's time passed to the fraction of its change.</summary>
	[Register ("android/animation/TimeInterpolator", DoNotGenerateAcw = true)]
	public partial interface ITimeInterpolator : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		float GetInterpolation (float input);
	}

	/// <summary>An item of an options menu.</summary>
	[Register ("android/view/MenuItem", DoNotGenerateAcw = true)]
	public partial interface IMenuItem : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		int ItemId { get; }

		int GroupId { get; }

		Java.Lang.ICharSequence TitleFormatted { get; }

		bool IsVisible { get; }

		bool IsEnabled { get; }

		bool IsChecked { get; }

		IMenuItem SetVisible (bool visible);

		IMenuItem SetEnabled (bool enabled);

		IMenuItem SetChecked (bool @checked);

		IMenuItem SetTitle (string title);

		IMenuItem SetIcon (int iconRes);
	}

	[Register ("android/view/Menu", DoNotGenerateAcw = true)]
	public partial interface IMenu : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		int Size ();

		IMenuItem GetItem (int index);

		IMenuItem FindItem (int id);

		IMenuItem Add (int groupId, int itemId, int order, string title);

		void RemoveItem (int id);

		void Clear ();
	}

	/// <summary>A plain options menu: a list of items.</summary>
	internal sealed class Menu : Java.Lang.Object, IMenu
	{
		readonly List<MenuItem> items = new List<MenuItem> ();

		public int Size () => items.Count;

		public IMenuItem GetItem (int index) => items [index];

		public IMenuItem FindItem (int id) => items.FirstOrDefault (i => i.ItemId == id);

		public IMenuItem Add (int groupId, int itemId, int order, string title)
		{
			// The order argument is ignored, so items stay in the order they were added. Android
			// sorts menu items by order.
			var item = new MenuItem (groupId, itemId, title);
			items.Add (item);
			return item;
		}

		public void RemoveItem (int id) => items.RemoveAll (i => i.ItemId == id);

		public void Clear () => items.Clear ();
	}

	internal sealed class MenuItem : Java.Lang.Object, IMenuItem
	{
		string title;

		internal MenuItem (int groupId, int itemId, string title)
		{
			GroupId = groupId;
			ItemId = itemId;
			this.title = title;
		}

		public int ItemId { get; }

		public int GroupId { get; }

		public Java.Lang.ICharSequence TitleFormatted => title == null ? null : new Java.Lang.String (title);

		public bool IsVisible { get; private set; } = true;

		public bool IsEnabled { get; private set; } = true;

		public bool IsChecked { get; private set; }

		public IMenuItem SetVisible (bool visible)
		{
			IsVisible = visible;
			return this;
		}

		public IMenuItem SetEnabled (bool enabled)
		{
			IsEnabled = enabled;
			return this;
		}

		public IMenuItem SetChecked (bool @checked)
		{
			IsChecked = @checked;
			return this;
		}

		public IMenuItem SetTitle (string title)
		{
			this.title = title;
			return this;
		}

		public IMenuItem SetIcon (int iconRes) => this;
	}

	[Register ("android/view/MenuInflater", DoNotGenerateAcw = true)]
	public partial class MenuInflater : Java.Lang.Object
	{
		public MenuInflater (Context context)
		{
		}

		/// <summary>
		/// Empty in this stub, so no items are added. Android reads the menu resource and adds its
		/// items to the menu.
		/// </summary>
		public void Inflate (int menuRes, IMenu menu)
		{
		}
	}
}

namespace Android.Views.Accessibility
{
	public enum EventTypes
	{
		ViewClicked = 1,
		ViewLongClicked = 2,
		ViewSelected = 4,
		ViewFocused = 8,
		ViewTextChanged = 16,
		WindowStateChanged = 32,
		Announcement = 16384,
		ViewAccessibilityFocused = 32768,
		ViewHoverEnter = 128,
		ViewHoverExit = 256,
	}

	public enum Action
	{
		Focus = 1,
		ClearFocus = 2,
		Select = 4,
		ClearSelection = 8,
		Click = 16,
		LongClick = 32,
		AccessibilityFocus = 64,
		ClearAccessibilityFocus = 128,
	}

	/// <summary>What accessibility services are told about a view.</summary>
	[Register ("android/view/accessibility/AccessibilityNodeInfo", DoNotGenerateAcw = true)]
	public partial class AccessibilityNodeInfo : Java.Lang.Object
	{
		readonly List<AccessibilityAction> actions = new List<AccessibilityAction> ();

		public AccessibilityNodeInfo ()
		{
		}

		public string ContentDescription { get; set; }

		public string Text { get; set; }

		public string ClassName { get; set; }

		public string HintText { get; set; }

		public string RoleDescription { get; set; }

		public bool Clickable { get; set; }

		public bool Enabled { get; set; } = true;

		public bool Checkable { get; set; }

		public bool Checked { get; set; }

		public bool Heading { get; set; }

		public bool Focusable { get; set; }

		public bool Selected { get; set; }

		public IList<AccessibilityAction> ActionList => actions;

		public void AddAction (AccessibilityAction action) => actions.Add (action);

		public void AddAction (Action action) => actions.Add (new AccessibilityAction ((int) action, (string) null));

		public bool RemoveAction (AccessibilityAction action) => actions.Remove (action);

		[Register ("android/view/accessibility/AccessibilityNodeInfo$AccessibilityAction", DoNotGenerateAcw = true)]
		public sealed partial class AccessibilityAction : Java.Lang.Object
		{
			public AccessibilityAction (int actionId, Java.Lang.ICharSequence label)
			{
				Id = actionId;
				Label = label?.ToString ();
			}

			public AccessibilityAction (int actionId, string label)
			{
				Id = actionId;
				Label = label;
			}

			public int Id { get; }

			public string Label { get; }

			public static AccessibilityAction ActionClick { get; } = new AccessibilityAction ((int) Action.Click, (string) null);

			public static AccessibilityAction ActionFocus { get; } = new AccessibilityAction ((int) Action.Focus, (string) null);
		}
	}
}
