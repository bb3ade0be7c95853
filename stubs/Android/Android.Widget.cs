// Stand-in for the Android platform (Mono.Android): Android.Widget. Widgets keep their state (text, hint, checked,
// progress, images, orientation) and raise their events: TextChanged/AfterTextChanged when the text is set,
// CheckedChange when checked changes, EditorAction for the IME action. Toasts are recorded by the device.

using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
	public enum Orientation
	{
		Horizontal = 0,
		Vertical = 1,
	}

	public enum ToastLength
	{
		Short = 0,
		Long = 1,
	}

	[Register ("android/widget/Checkable", DoNotGenerateAcw = true)]
	public partial interface ICheckable : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		bool Checked { get; set; }

		void Toggle ();
	}

	[Register ("android/widget/TextView", DoNotGenerateAcw = true)]
	public partial class TextView : View
	{
		Java.Lang.ICharSequence text = new Java.Lang.String (string.Empty);
		string hint;
		ColorStateList textColors = ColorStateList.ValueOf (Color.Black);
		readonly List<ITextWatcher> watchers = new List<ITextWatcher> ();
		IInputFilter [] filters = new IInputFilter [0];
		Drawable [] compoundDrawables = new Drawable [4];
		EditableText editable;

		public TextView (Context context)
			: base (context)
		{
		}

		public TextView (Context context, IAttributeSet attrs)
			: this (context, attrs, 0, 0)
		{
		}

		public TextView (Context context, IAttributeSet attrs, int defStyleAttr)
			: this (context, attrs, defStyleAttr, 0)
		{
		}

		public TextView (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
			: base (context, attrs, defStyleAttr, defStyleRes)
		{
			if (attrs == null)
				return;
			var textAttribute = attrs.GetAttributeValue (AppResources.AndroidNamespace, "text");
			if (textAttribute != null)
				text = new Java.Lang.String (LayoutAttributes.ResolveText (textAttribute));
			var hintAttribute = attrs.GetAttributeValue (AppResources.AndroidNamespace, "hint");
			if (hintAttribute != null)
				hint = LayoutAttributes.ResolveText (hintAttribute);
			var gravityAttribute = attrs.GetAttributeValue (AppResources.AndroidNamespace, "gravity");
			if (gravityAttribute != null)
				Gravity = LayoutAttributes.ParseGravity (gravityAttribute);
			var colorAttribute = attrs.GetAttributeValue (AppResources.AndroidNamespace, "textColor");
			if (colorAttribute != null && !colorAttribute.StartsWith ("?", StringComparison.Ordinal)) {
				int colorId = AppResources.ResolveReference (colorAttribute);
				textColors = colorId != 0 ? AppResources.GetColorStateList (colorId) : ColorStateList.ValueOf (new Color (AppResources.ParseColor (colorAttribute)));
			}
			var maxLength = attrs.GetAttributeIntValue (AppResources.AndroidNamespace, "maxLength", -1);
			if (maxLength >= 0)
				filters = new IInputFilter [] { new LengthFilter (maxLength) };
			MaxLines = attrs.GetAttributeIntValue (AppResources.AndroidNamespace, "maxLines", MaxLines);
			if (attrs.GetAttributeBooleanValue (AppResources.AndroidNamespace, "singleLine", false))
				MaxLines = 1;
			var inputType = attrs.GetAttributeValue (AppResources.AndroidNamespace, "inputType");
			if (inputType != null)
				inputTypes = ParseInputType (inputType);
			var imeOptions = attrs.GetAttributeValue (AppResources.AndroidNamespace, "imeOptions");
			if (imeOptions != null && Enum.TryParse<ImeAction> (imeOptions.Replace ("action", ""), true, out var ime))
				ImeOptions = ime;
		}

		protected TextView (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		static InputTypes ParseInputType (string text)
		{
			InputTypes result = InputTypes.Null;
			foreach (var part in text.Split ('|')) {
				switch (part.Trim ()) {
				case "text": result |= InputTypes.ClassText; break;
				case "number": result |= InputTypes.ClassNumber; break;
				case "numberDecimal": result |= InputTypes.ClassNumber | InputTypes.NumberFlagDecimal; break;
				case "phone": result |= InputTypes.ClassPhone; break;
				case "textPassword": result |= InputTypes.ClassText | InputTypes.TextVariationPassword; break;
				case "numberPassword": result |= InputTypes.ClassNumber | InputTypes.NumberVariationPassword; break;
				case "textVisiblePassword": result |= InputTypes.ClassText | InputTypes.TextVariationVisiblePassword; break;
				case "textEmailAddress": result |= InputTypes.ClassText | InputTypes.TextVariationEmailAddress; break;
				case "textPersonName": result |= InputTypes.ClassText | InputTypes.TextVariationPersonName; break;
				case "textPostalAddress": result |= InputTypes.ClassText | InputTypes.TextVariationPostalAddress; break;
				case "textCapCharacters": result |= InputTypes.ClassText | InputTypes.TextFlagCapCharacters; break;
				case "textCapWords": result |= InputTypes.ClassText | InputTypes.TextFlagCapWords; break;
				case "textCapSentences": result |= InputTypes.ClassText | InputTypes.TextFlagCapSentences; break;
				case "textMultiLine": result |= InputTypes.ClassText | InputTypes.TextFlagMultiLine; break;
				case "textNoSuggestions": result |= InputTypes.ClassText | InputTypes.TextFlagNoSuggestions; break;
				case "textUri": result |= InputTypes.ClassText | InputTypes.TextVariationUri; break;
				}
			}
			return result;
		}

		/// <summary>The text; setting it runs the input filters of an editable view and raises the text change events.</summary>
		public string Text {
			get => text?.ToString () ?? string.Empty;
			set => SetText (new Java.Lang.String (value ?? string.Empty), BufferType.Normal);
		}

		public Java.Lang.ICharSequence TextFormatted {
			get => text;
			set => SetText (value, BufferType.Normal);
		}

		public void SetText (string text, BufferType type) => SetText (new Java.Lang.String (text ?? string.Empty), type);

		public void SetText (int resid) => SetText (new Java.Lang.String (Context.GetString (resid)), BufferType.Normal);

		public void SetText (int resid, BufferType type) => SetText (new Java.Lang.String (Context.GetString (resid)), type);

		public void SetText (char [] text, int start, int len) => SetText (new Java.Lang.String (new string (text, start, len)), BufferType.Normal);

		public virtual void SetText (Java.Lang.ICharSequence text, BufferType type)
		{
			var newText = text ?? new Java.Lang.String (string.Empty);
			var oldLength = this.text?.Length () ?? 0;
			ReplaceText (0, oldLength, newText, true);
		}

		/// <summary>Replaces [start, end) by replacement, with the watchers told before and after, as typing does.</summary>
		internal void ReplaceText (int start, int end, Java.Lang.ICharSequence replacement, bool applyFilters)
		{
			var current = this.text?.ToString () ?? string.Empty;
			start = Math.Max (0, Math.Min (start, current.Length));
			end = Math.Max (start, Math.Min (end, current.Length));
			var insert = replacement ?? new Java.Lang.String (string.Empty);
			// Android's setText runs the input filters on every TextView. This stub runs them only
			// on editable views.
			if (applyFilters && filters.Length > 0 && IsEditable) {
				var dest = new EditableText (current);
				foreach (var filter in filters) {
					var filtered = filter.FilterFormatted (insert, 0, insert.Length (), dest, start, end);
					if (filtered != null)
						insert = filtered;
				}
			}
			var before = this.text ?? new Java.Lang.String (string.Empty);
			int count = end - start;
			int after = insert.Length ();
			foreach (var watcher in watchers.ToList ())
				watcher.BeforeTextChanged (before, start, count, after);
			BeforeTextChanged?.Invoke (this, new TextChangedEventArgs (before, start, count, after));
			if (start == 0 && end == current.Length)
				this.text = insert;
			else
				this.text = new Java.Lang.String (current.Substring (0, start) + insert.ToString () + current.Substring (end));
			if (selectionStart > Length || selectionEnd > Length || (start == 0 && end == current.Length))
				selectionStart = selectionEnd = IsEditable ? start + after : -1;
			OnTextChanged (this.text, start, count, after);
			foreach (var watcher in watchers.ToList ())
				watcher.OnTextChanged (this.text, start, count, after);
			TextChanged?.Invoke (this, new TextChangedEventArgs (this.text, start, count, after));
			var editableText = EditableText;
			foreach (var watcher in watchers.ToList ())
				watcher.AfterTextChanged (editableText);
			AfterTextChanged?.Invoke (this, new AfterTextChangedEventArgs (editableText));
		}

		protected virtual void OnTextChanged (Java.Lang.ICharSequence text, int start, int lengthBefore, int lengthAfter)
		{
		}

		/// <summary>Editable views (EditText) filter what is set and keep a cursor.</summary>
		internal virtual bool IsEditable => false;

		public int Length => text?.Length () ?? 0;

		/// <summary>The text as an editable that changes this view when changed.</summary>
		public IEditable EditableText => editable ?? (editable = new EditableText (this));

		public event EventHandler<TextChangedEventArgs> TextChanged;

		public event EventHandler<TextChangedEventArgs> BeforeTextChanged;

		public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

		public void AddTextChangedListener (ITextWatcher watcher) => watchers.Add (watcher);

		public void RemoveTextChangedListener (ITextWatcher watcher) => watchers.Remove (watcher);

		public void Append (string text) => Append (new Java.Lang.String (text ?? string.Empty));

		public void Append (Java.Lang.ICharSequence text) => ReplaceText (Length, Length, text, true);

		public string Hint {
			get => hint;
			set => hint = value;
		}

		public Java.Lang.ICharSequence HintFormatted {
			get => hint == null ? null : new Java.Lang.String (hint);
			set => hint = value?.ToString ();
		}

		public void SetHint (int resid) => hint = Context.GetString (resid);

		public ColorStateList HintTextColors { get; private set; }

		public void SetHintTextColor (Color color) => HintTextColors = ColorStateList.ValueOf (color);

		public void SetHintTextColor (ColorStateList colors) => HintTextColors = colors;

		public ColorStateList TextColors => textColors;

		public int CurrentTextColor => textColors.GetColorForState (GetDrawableState (), textColors.DefaultColor);

		public virtual void SetTextColor (Color color) => textColors = ColorStateList.ValueOf (color);

		public virtual void SetTextColor (ColorStateList colors) => textColors = colors ?? throw new ArgumentNullException (nameof (colors));

		public ColorStateList LinkTextColors { get; private set; }

		public void SetLinkTextColor (Color color) => LinkTextColors = ColorStateList.ValueOf (color);

		public void SetLinkTextColor (ColorStateList colors) => LinkTextColors = colors;

		public Color HighlightColor { get; set; }

		/// <summary>The text size in pixels.</summary>
		public float TextSize {
			get => textSize;
			set => SetTextSize (ComplexUnitType.Sp, value);
		}

		float textSize = 14f * DisplayMetrics.Device ().ScaledDensity;

		public void SetTextSize (ComplexUnitType unit, float size) => textSize = TypedValue.ApplyDimension (unit, size, DisplayMetrics.Device ());

		public Typeface Typeface { get; set; } = Typeface.Default;

		public virtual void SetTypeface (Typeface tf) => Typeface = tf;

		public virtual void SetTypeface (Typeface tf, TypefaceStyle style) => Typeface = Typeface.Create (tf, style);

		/// <summary>
		/// Only the id is kept. Android also applies the style's text size, color and typeface.
		/// </summary>
		public void SetTextAppearance (int resId) => TextAppearance = resId;

		[Obsolete ("deprecated")]
		public void SetTextAppearance (Context context, int resId) => TextAppearance = resId;

		/// <summary>The style resource last given as text appearance.</summary>
		public int TextAppearance { get; private set; }

		public GravityFlags Gravity { get; set; } = GravityFlags.Top | GravityFlags.Start;

		public bool AllCaps { get; private set; }

		public void SetAllCaps (bool allCaps) => AllCaps = allCaps;

		public float LineSpacingExtra { get; private set; }

		public float LineSpacingMultiplier { get; private set; } = 1f;

		public void SetLineSpacing (float add, float mult)
		{
			LineSpacingExtra = add;
			LineSpacingMultiplier = mult;
		}

		public int LineHeight => (int) Math.Round (textSize * LineSpacingMultiplier + LineSpacingExtra);

		public float LetterSpacing { get; set; }

		public int MaxLines { get; set; } = int.MaxValue;

		public int MinLines { get; set; }

		public void SetMaxLines (int maxLines) => MaxLines = maxLines;

		public void SetMinLines (int minLines) => MinLines = minLines;

		public void SetLines (int lines)
		{
			MaxLines = lines;
			MinLines = lines;
		}

		public void SetSingleLine () => SetSingleLine (true);

		public virtual void SetSingleLine (bool singleLine) => MaxLines = singleLine ? 1 : int.MaxValue;

		/// <summary>
		/// Counts only the lines split by '\n'. Android counts laid-out lines, including wrapped
		/// ones.
		/// </summary>
		public int LineCount => Text.Length == 0 ? 0 : Math.Min (MaxLines, Text.Split ('\n').Length);

		/// <summary>
		/// This stub ignores ems limits, here and in SetEms; Android uses them when measuring.
		/// </summary>
		public void SetMaxEms (int maxEms)
		{
		}

		public void SetEms (int ems)
		{
		}

		public int MaxWidth { get; private set; } = int.MaxValue;

		public void SetMaxWidth (int maxPixels) => MaxWidth = maxPixels;

		public int MaxHeight { get; private set; } = int.MaxValue;

		public void SetMaxHeight (int maxPixels) => MaxHeight = maxPixels;

		public void SetMinWidth (int minPixels) => SetMinimumWidth (minPixels);

		public void SetMinHeight (int minPixels) => SetMinimumHeight (minPixels);

		public TextUtils.TruncateAt Ellipsize { get; set; }

		public AutoSizeTextType AutoSizeTextType { get; private set; }

		public void SetAutoSizeTextTypeUniformWithConfiguration (int autoSizeMinTextSize, int autoSizeMaxTextSize, int autoSizeStepGranularity, [GeneratedEnum] ComplexUnitType unit) => AutoSizeTextType = AutoSizeTextType.Uniform;

		public void SetAutoSizeTextTypeUniformWithConfiguration (int autoSizeMinTextSize, int autoSizeMaxTextSize, int autoSizeStepGranularity, int unit) => AutoSizeTextType = AutoSizeTextType.Uniform;

		public void SetAutoSizeTextTypeWithDefaults (AutoSizeTextType autoSizeTextType) => AutoSizeTextType = autoSizeTextType;

		public void SetHorizontallyScrolling (bool whether)
		{
		}

		public bool IncludeFontPadding { get; set; } = true;

		public void SetIncludeFontPadding (bool includepad) => IncludeFontPadding = includepad;

		public void SetShadowLayer (float radius, float dx, float dy, Color color)
		{
		}

		public PaintFlags PaintFlags { get; set; } = PaintFlags.AntiAlias;

		InputTypes inputTypes = InputTypes.Null;

		public virtual InputTypes InputType {
			get => inputTypes;
			set => inputTypes = value;
		}

		public void SetRawInputType (InputTypes type) => inputTypes = type;

		public ImeAction ImeOptions { get; set; }

		public string ImeActionLabel { get; private set; }

		public int ImeActionId { get; private set; }

		public void SetImeActionLabel (Java.Lang.ICharSequence label, ImeAction actionId)
		{
			ImeActionLabel = label?.ToString ();
			ImeActionId = (int) actionId;
		}

		public void SetImeActionLabel (string label, ImeAction actionId)
		{
			ImeActionLabel = label;
			ImeActionId = (int) actionId;
		}

		public event EventHandler<EditorActionEventArgs> EditorAction;

		IOnEditorActionListener editorActionListener;

		public void SetOnEditorActionListener (IOnEditorActionListener l) => editorActionListener = l;

		/// <summary>Does what pressing the keyboard's action key does: tells the editor action listeners.</summary>
		public virtual void OnEditorAction (ImeAction actionCode)
		{
			if (editorActionListener != null && editorActionListener.OnEditorAction (this, actionCode, null))
				return;
			if (EditorAction != null) {
				var args = new EditorActionEventArgs (true, actionCode, null);
				EditorAction (this, args);
				if (args.Handled)
					return;
			}
			// Unlike Android's default handling, Next moves no focus here.
			if (actionCode == ImeAction.Done || actionCode == ImeAction.Go || actionCode == ImeAction.Search || actionCode == ImeAction.Send)
				InputMethodManager.Instance.HideSoftInputFromWindow (WindowToken, 0);
		}

		public void SetFilters (IInputFilter [] filters) => this.filters = filters ?? new IInputFilter [0];

		public IInputFilter [] GetFilters () => (IInputFilter []) filters.Clone ();

		public Text.Method.IMovementMethod MovementMethod { get; set; }

		/// <summary>
		/// What a tap on the words linkText in the text does: with the link movement method, the link (ClickableSpan)
		/// under them is clicked. Answers whether there was a link there.
		/// </summary>
		public bool TapLink (string linkText)
		{
			int index = string.IsNullOrEmpty (linkText) ? -1 : Text.IndexOf (linkText, StringComparison.Ordinal);
			if (index < 0 || !(MovementMethod is Text.Method.LinkMovementMethod) || !(text is Text.SpannableString spannable))
				return false;
			foreach (var span in spannable.SpansAt (index))
				if (span is Text.Style.ClickableSpan link) {
					link.OnClick (this);
					return true;
				}
			return false;
		}

		public Text.Method.ITransformationMethod TransformationMethod { get; set; }

		public Text.Method.IKeyListener KeyListener { get; set; }

		public bool LinksClickable { get; set; } = true;

		public MatchOptions AutoLinkMask { get; set; }

		public bool TextIsSelectable { get; private set; }

		public void SetTextIsSelectable (bool selectable) => TextIsSelectable = selectable;

		public bool CursorVisible { get; set; } = true;

		public void SetCursorVisible (bool visible) => CursorVisible = visible;

		public Drawable TextCursorDrawable { get; set; }

		string error;

		/// <summary>The error shown beside the text, or null.</summary>
		public string Error {
			get => error;
			set => error = value;
		}

		public Java.Lang.ICharSequence ErrorFormatted {
			get => error == null ? null : new Java.Lang.String (error);
			set => error = value?.ToString ();
		}

		/// <summary>
		/// This stub ignores the icon, which Android shows beside the error.
		/// </summary>
		public void SetError (string error, Drawable icon) => this.error = error;

		public int CompoundDrawablePadding { get; set; }

		public void SetCompoundDrawablesWithIntrinsicBounds (int left, int top, int right, int bottom) =>
			SetCompoundDrawablesWithIntrinsicBounds (FromId (left), FromId (top), FromId (right), FromId (bottom));

		public void SetCompoundDrawablesWithIntrinsicBounds (Drawable left, Drawable top, Drawable right, Drawable bottom) =>
			compoundDrawables = new [] { left, top, right, bottom };

		public void SetCompoundDrawables (Drawable left, Drawable top, Drawable right, Drawable bottom) =>
			compoundDrawables = new [] { left, top, right, bottom };

		public void SetCompoundDrawablesRelativeWithIntrinsicBounds (int start, int top, int end, int bottom) =>
			SetCompoundDrawablesWithIntrinsicBounds (start, top, end, bottom);

		public void SetCompoundDrawablesRelativeWithIntrinsicBounds (Drawable start, Drawable top, Drawable end, Drawable bottom) =>
			SetCompoundDrawablesWithIntrinsicBounds (start, top, end, bottom);

		public void SetCompoundDrawablesRelative (Drawable start, Drawable top, Drawable end, Drawable bottom) =>
			SetCompoundDrawables (start, top, end, bottom);

		public Drawable [] GetCompoundDrawables () => (Drawable []) compoundDrawables.Clone ();

		public Drawable [] GetCompoundDrawablesRelative () => GetCompoundDrawables ();

		public ColorStateList CompoundDrawableTintList { get; set; }

		static Drawable FromId (int id) => id == 0 ? null : Drawable.FromResource (id);

		int selectionStart = -1;
		int selectionEnd = -1;

		public int SelectionStart => selectionStart;

		public int SelectionEnd => selectionEnd;

		public bool HasSelection => selectionStart >= 0 && selectionStart != selectionEnd;

		internal void Select (int start, int stop)
		{
			if (start < 0 || start > Length || stop < 0 || stop > Length)
				throw new Java.Lang.IndexOutOfBoundsException ("setSpan (" + start + " ... " + stop + ") ends beyond length " + Length);
			selectionStart = start;
			selectionEnd = stop;
		}

		public override void OnInitializeAccessibilityNodeInfo (Android.Views.Accessibility.AccessibilityNodeInfo info)
		{
			base.OnInitializeAccessibilityNodeInfo (info);
			info.Text = Text;
			info.HintText = hint;
		}

		public override string ToString () => base.ToString () + " \"" + Text + "\"";

		public enum BufferType
		{
			Normal = 0,
			Spannable = 1,
			Editable = 2,
		}

		[Register ("android/widget/TextView$OnEditorActionListener", DoNotGenerateAcw = true)]
		public partial interface IOnEditorActionListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
		{
			bool OnEditorAction (TextView v, ImeAction actionId, KeyEvent e);
		}

		public class EditorActionEventArgs : EventArgs
		{
			public EditorActionEventArgs (bool handled, ImeAction actionId, KeyEvent e)
			{
				Handled = handled;
				ActionId = actionId;
				Event = e;
			}

			public bool Handled { get; set; }

			public ImeAction ActionId { get; }

			public KeyEvent Event { get; }
		}

		/// <summary>The length filter that android:maxLength sets.</summary>
		sealed class LengthFilter : Java.Lang.Object, IInputFilter
		{
			readonly int max;

			internal LengthFilter (int max) => this.max = max;

			public Java.Lang.ICharSequence FilterFormatted (Java.Lang.ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
			{
				int keep = max - (dest.Length () - (dend - dstart));
				if (keep <= 0)
					return new Java.Lang.String (string.Empty);
				if (keep >= end - start)
					return null;
				return source.SubSequenceFormatted (start, start + keep);
			}
		}
	}

	public enum AutoSizeTextType
	{
		None = 0,
		Uniform = 1,
	}

	[Flags]
	public enum MatchOptions
	{
		WebUrls = 1,
		EmailAddresses = 2,
		PhoneNumbers = 4,
		MapAddresses = 8,
		All = 15,
	}

	/// <summary>The editable text of a text view (or a free-standing one): changing it changes the view's text.</summary>
	internal sealed partial class EditableText : Java.Lang.Object, IEditable
	{
		readonly TextView owner;
		string detached;
		IInputFilter [] filters = new IInputFilter [0];

		internal EditableText (TextView owner) => this.owner = owner;

		internal EditableText (string text) => detached = text ?? string.Empty;

		string Current => owner != null ? owner.Text : detached;

		void Replace (int start, int end, string replacement)
		{
			if (owner != null) {
				owner.ReplaceText (start, end, new Java.Lang.String (replacement), true);
			} else {
				detached = detached.Substring (0, start) + replacement + detached.Substring (end);
			}
		}

		public char CharAt (int index) => Current [index];

		public int Length () => Current.Length;

		public Java.Lang.ICharSequence SubSequenceFormatted (int start, int end) => new Java.Lang.String (Current.Substring (start, end - start));

		public override string ToString () => Current;

		public IEnumerator<char> GetEnumerator () => Current.GetEnumerator ();

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator () => GetEnumerator ();

		public IEditable Append (Java.Lang.ICharSequence text)
		{
			Replace (Length (), Length (), text?.ToString () ?? string.Empty);
			return this;
		}

		public IEditable Append (char text)
		{
			Replace (Length (), Length (), text.ToString ());
			return this;
		}

		public void Clear () => Replace (0, Length (), string.Empty);

		public void ClearSpans ()
		{
		}

		public IEditable Delete (int st, int en)
		{
			Replace (st, en, string.Empty);
			return this;
		}

		public IEditable Insert (int where, Java.Lang.ICharSequence text)
		{
			Replace (where, where, text?.ToString () ?? string.Empty);
			return this;
		}

		public IEditable Replace (int st, int en, Java.Lang.ICharSequence text)
		{
			Replace (st, en, text?.ToString () ?? string.Empty);
			return this;
		}

		public IInputFilter [] GetFilters () => owner != null ? owner.GetFilters () : filters;

		public void SetFilters (IInputFilter [] filters)
		{
			if (owner != null)
				owner.SetFilters (filters);
			else
				this.filters = filters ?? new IInputFilter [0];
		}
	}

	[Register ("android/widget/EditText", DoNotGenerateAcw = true)]
	public partial class EditText : TextView
	{
		public EditText (Context context)
			: base (context)
		{
			Focusable = true;
			FocusableInTouchMode = true;
			Clickable = true;
		}

		public EditText (Context context, IAttributeSet attrs)
			: this (context, attrs, 0, 0)
		{
		}

		public EditText (Context context, IAttributeSet attrs, int defStyleAttr)
			: this (context, attrs, defStyleAttr, 0)
		{
		}

		public EditText (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
			: base (context, attrs, defStyleAttr, defStyleRes)
		{
			Focusable = attrs?.GetAttributeBooleanValue (AppResources.AndroidNamespace, "focusable", true) ?? true;
			FocusableInTouchMode = Focusable && (attrs?.GetAttributeBooleanValue (AppResources.AndroidNamespace, "focusableInTouchMode", true) ?? true);
			Clickable = true;
			if (InputType == InputTypes.Null)
				InputType = InputTypes.ClassText;
		}

		protected EditText (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		internal override bool IsEditable => true;

		public void SetSelection (int index) => Select (index, index);

		public void SetSelection (int start, int stop) => Select (start, stop);

		public void SelectAll () => Select (0, Length);

		public void ExtendSelection (int index) => Select (SelectionStart < 0 ? index : SelectionStart, index);

		public bool ShowSoftInputOnFocus { get; set; } = true;
	}

	[Register ("android/widget/Button", DoNotGenerateAcw = true)]
	public partial class Button : TextView
	{
		public Button (Context context)
			: base (context)
		{
			Clickable = true;
			Focusable = true;
		}

		public Button (Context context, IAttributeSet attrs)
			: this (context, attrs, 0, 0)
		{
		}

		public Button (Context context, IAttributeSet attrs, int defStyleAttr)
			: this (context, attrs, defStyleAttr, 0)
		{
		}

		public Button (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
			: base (context, attrs, defStyleAttr, defStyleRes)
		{
			Clickable = attrs?.GetAttributeBooleanValue (AppResources.AndroidNamespace, "clickable", true) ?? true;
			Focusable = attrs?.GetAttributeBooleanValue (AppResources.AndroidNamespace, "focusable", true) ?? true;
		}

		protected Button (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}
	}

	/// <summary>A button with a checked state: clicking toggles it.</summary>
	[Register ("android/widget/CompoundButton", DoNotGenerateAcw = true)]
	public abstract partial class CompoundButton : Button, ICheckable
	{
		bool isChecked;
		bool broadcasting;
		IOnCheckedChangeListener onCheckedChangeListener;

		protected CompoundButton (Context context)
			: base (context)
		{
		}

		protected CompoundButton (Context context, IAttributeSet attrs)
			: this (context, attrs, 0, 0)
		{
		}

		protected CompoundButton (Context context, IAttributeSet attrs, int defStyleAttr)
			: this (context, attrs, defStyleAttr, 0)
		{
		}

		protected CompoundButton (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
			: base (context, attrs, defStyleAttr, defStyleRes)
		{
			if (attrs != null)
				isChecked = attrs.GetAttributeBooleanValue (AppResources.AndroidNamespace, "checked", false);
		}

		protected CompoundButton (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public virtual bool Checked {
			get => isChecked;
			set {
				if (isChecked == value)
					return;
				isChecked = value;
				RefreshDrawableState ();
				if (broadcasting)
					return;
				broadcasting = true;
				try {
					onCheckedChangeListener?.OnCheckedChanged (this, value);
					CheckedChange?.Invoke (this, new CheckedChangeEventArgs (value));
					OnCheckedChangeWidgetListener?.Invoke (this, value);
				} finally {
					broadcasting = false;
				}
			}
		}

		/// <summary>The radio group a radio button is in listens here, apart from the app's listeners.</summary>
		internal Action<CompoundButton, bool> OnCheckedChangeWidgetListener { get; set; }

		public virtual void Toggle () => Checked = !Checked;

		public override bool PerformClick ()
		{
			Toggle ();
			return base.PerformClick () || true;
		}

		public void SetOnCheckedChangeListener (IOnCheckedChangeListener listener) => onCheckedChangeListener = listener;

		public event EventHandler<CheckedChangeEventArgs> CheckedChange;

		public Drawable ButtonDrawable { get; private set; }

		public virtual void SetButtonDrawable (int resid) => ButtonDrawable = resid == 0 ? null : Drawable.FromResource (resid);

		public virtual void SetButtonDrawable (Drawable drawable) => ButtonDrawable = drawable;

		public ColorStateList ButtonTintList { get; set; }

		public PorterDuff.Mode ButtonTintMode { get; set; }

		public override void OnInitializeAccessibilityNodeInfo (Android.Views.Accessibility.AccessibilityNodeInfo info)
		{
			base.OnInitializeAccessibilityNodeInfo (info);
			info.Checkable = true;
			info.Checked = isChecked;
		}

		public override string ToString () => base.ToString () + (isChecked ? " [x]" : " [ ]");

		[Register ("android/widget/CompoundButton$OnCheckedChangeListener", DoNotGenerateAcw = true)]
		public partial interface IOnCheckedChangeListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
		{
			void OnCheckedChanged (CompoundButton buttonView, bool isChecked);
		}

		public class CheckedChangeEventArgs : EventArgs
		{
			public CheckedChangeEventArgs (bool isChecked) => IsChecked = isChecked;

			public bool IsChecked { get; }
		}
	}

	[Register ("android/widget/CheckBox", DoNotGenerateAcw = true)]
	public partial class CheckBox : CompoundButton
	{
		public CheckBox (Context context)
			: base (context)
		{
		}

		public CheckBox (Context context, IAttributeSet attrs)
			: base (context, attrs, 0, 0)
		{
		}

		public CheckBox (Context context, IAttributeSet attrs, int defStyleAttr)
			: base (context, attrs, defStyleAttr, 0)
		{
		}

		public CheckBox (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
			: base (context, attrs, defStyleAttr, defStyleRes)
		{
		}

		protected CheckBox (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}
	}

	/// <summary>A radio button: a click checks it; only its group unchecks it.</summary>
	[Register ("android/widget/RadioButton", DoNotGenerateAcw = true)]
	public partial class RadioButton : CompoundButton
	{
		public RadioButton (Context context)
			: base (context)
		{
		}

		public RadioButton (Context context, IAttributeSet attrs)
			: base (context, attrs, 0, 0)
		{
		}

		public RadioButton (Context context, IAttributeSet attrs, int defStyleAttr)
			: base (context, attrs, defStyleAttr, 0)
		{
		}

		public RadioButton (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
			: base (context, attrs, defStyleAttr, defStyleRes)
		{
		}

		protected RadioButton (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public override void Toggle ()
		{
			if (!Checked)
				base.Toggle ();
		}
	}

	[Register ("android/widget/Switch", DoNotGenerateAcw = true)]
	public partial class Switch : CompoundButton
	{
		public Switch (Context context)
			: base (context)
		{
		}

		public Switch (Context context, IAttributeSet attrs)
			: base (context, attrs, 0, 0)
		{
		}

		public Switch (Context context, IAttributeSet attrs, int defStyleAttr)
			: base (context, attrs, defStyleAttr, 0)
		{
		}

		protected Switch (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public string TextOn { get; set; }

		public string TextOff { get; set; }

		public bool ShowText { get; set; }

		public ColorStateList ThumbTintList { get; set; }

		public ColorStateList TrackTintList { get; set; }

		public Drawable ThumbDrawable { get; set; }

		public Drawable TrackDrawable { get; set; }
	}

	public enum ImageViewScaleType
	{
		Matrix = 0,
		FitXy = 1,
		FitStart = 2,
		FitCenter = 3,
		FitEnd = 4,
		Center = 5,
		CenterCrop = 6,
		CenterInside = 7,
	}

	[Register ("android/widget/ImageView", DoNotGenerateAcw = true)]
	public partial class ImageView : View
	{
		Drawable drawable;

		public ImageView (Context context)
			: base (context)
		{
		}

		public ImageView (Context context, IAttributeSet attrs)
			: this (context, attrs, 0, 0)
		{
		}

		public ImageView (Context context, IAttributeSet attrs, int defStyleAttr)
			: this (context, attrs, defStyleAttr, 0)
		{
		}

		public ImageView (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
			: base (context, attrs, defStyleAttr, defStyleRes)
		{
			if (attrs == null)
				return;
			var source = attrs.GetAttributeValue (AppResources.AndroidNamespace, "src") ?? attrs.GetAttributeValue (AppResources.AppNamespace, "srcCompat");
			if (source != null)
				drawable = LayoutAttributes.ParseDrawable (source);
		}

		protected ImageView (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public Drawable Drawable => drawable;

		/// <summary>The resource id of the image last set by id, or 0.</summary>
		public int ImageResourceId { get; private set; }

		public virtual void SetImageResource (int resId)
		{
			ImageResourceId = resId;
			drawable = resId == 0 ? null : Drawable.FromResource (resId);
		}

		public virtual void SetImageDrawable (Drawable drawable)
		{
			ImageResourceId = 0;
			this.drawable = drawable;
		}

		public virtual void SetImageBitmap (Bitmap bm) => SetImageDrawable (bm == null ? null : new BitmapDrawable (Context?.Resources, bm));

		public virtual void SetImageURI (Android.Net.Uri uri)
		{
			ImageResourceId = 0;
			// Android loads the image from the URI. Here Drawable stays null and only the URI is
			// recorded.
			drawable = null;
			ImageUri = uri;
		}

		/// <summary>The address of the image last set by URI.</summary>
		public Android.Net.Uri ImageUri { get; private set; }

		ImageViewScaleType scaleType = ImageViewScaleType.FitCenter;

		public void SetScaleType (ScaleType scaleType) => this.scaleType = scaleType?.Value ?? ImageViewScaleType.FitCenter;

		public ScaleType GetScaleType () => ScaleType.Of (scaleType);

		public bool AdjustViewBounds { get; set; }

		public void SetAdjustViewBounds (bool adjustViewBounds) => AdjustViewBounds = adjustViewBounds;

		public Matrix ImageMatrix { get; set; } = new Matrix ();

		public ColorStateList ImageTintList { get; set; }

		public PorterDuff.Mode ImageTintMode { get; set; }

		public ColorFilter ColorFilter { get; private set; }

		public void SetColorFilter (Color color) => ColorFilter = new PorterDuffColorFilter (color, PorterDuff.Mode.SrcAtop);

		public void SetColorFilter (Color color, PorterDuff.Mode mode) => ColorFilter = new PorterDuffColorFilter (color, mode);

		public void SetColorFilter (ColorFilter cf) => ColorFilter = cf;

		public void ClearColorFilter () => ColorFilter = null;

		public int ImageAlpha { get; set; } = 255;

		/// <summary>
		/// Ignored in this stub, as is SetMaxWidth below. Android caps the view's size with these
		/// when AdjustViewBounds is on.
		/// </summary>
		public void SetMaxHeight (int maxHeight)
		{
		}

		public void SetMaxWidth (int maxWidth)
		{
		}

		public override string ToString () => base.ToString () + (drawable == null ? "" : " " + drawable);

		[Register ("android/widget/ImageView$ScaleType", DoNotGenerateAcw = true)]
		public sealed partial class ScaleType : Java.Lang.Enum
		{
			ScaleType (ImageViewScaleType value)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				=> Value = value;

			internal ImageViewScaleType Value { get; }

			internal static ScaleType Of (ImageViewScaleType value) =>
				new [] { Matrix, FitXy, FitStart, FitCenter, FitEnd, Center, CenterCrop, CenterInside }.First (s => s.Value == value);

			public override string ToString () => Value.ToString ();

			public static ScaleType Matrix { get; } = new ScaleType (ImageViewScaleType.Matrix);
			public static ScaleType FitXy { get; } = new ScaleType (ImageViewScaleType.FitXy);
			public static ScaleType FitStart { get; } = new ScaleType (ImageViewScaleType.FitStart);
			public static ScaleType FitCenter { get; } = new ScaleType (ImageViewScaleType.FitCenter);
			public static ScaleType FitEnd { get; } = new ScaleType (ImageViewScaleType.FitEnd);
			public static ScaleType Center { get; } = new ScaleType (ImageViewScaleType.Center);
			public static ScaleType CenterCrop { get; } = new ScaleType (ImageViewScaleType.CenterCrop);
			public static ScaleType CenterInside { get; } = new ScaleType (ImageViewScaleType.CenterInside);
		}
	}

	[Register ("android/widget/ImageButton", DoNotGenerateAcw = true)]
	public partial class ImageButton : ImageView
	{
		public ImageButton (Context context)
			: base (context)
		{
			Clickable = true;
			Focusable = true;
		}

		public ImageButton (Context context, IAttributeSet attrs)
			: this (context, attrs, 0, 0)
		{
		}

		public ImageButton (Context context, IAttributeSet attrs, int defStyleAttr)
			: this (context, attrs, defStyleAttr, 0)
		{
		}

		public ImageButton (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
			: base (context, attrs, defStyleAttr, defStyleRes)
		{
			Clickable = true;
			Focusable = true;
		}

		protected ImageButton (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}
	}

	[Register ("android/widget/ProgressBar", DoNotGenerateAcw = true)]
	public partial class ProgressBar : View
	{
		int progress;
		int max = 100;

		public ProgressBar (Context context)
			: base (context)
		{
		}

		public ProgressBar (Context context, IAttributeSet attrs)
			: this (context, attrs, 0, 0)
		{
		}

		public ProgressBar (Context context, IAttributeSet attrs, int defStyleAttr)
			: this (context, attrs, defStyleAttr, 0)
		{
		}

		public ProgressBar (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
			: base (context, attrs, defStyleAttr, defStyleRes)
		{
			if (attrs == null)
				return;
			max = attrs.GetAttributeIntValue (AppResources.AndroidNamespace, "max", max);
			progress = attrs.GetAttributeIntValue (AppResources.AndroidNamespace, "progress", progress);
			var style = attrs.GetAttributeValue (null, "style") ?? "";
			Indeterminate = attrs.GetAttributeBooleanValue (AppResources.AndroidNamespace, "indeterminate", style.IndexOf ("Horizontal", StringComparison.Ordinal) < 0);
		}

		protected ProgressBar (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public virtual int Progress {
			get => progress;
			set => progress = Math.Max (Min, Math.Min (max, value));
		}

		public void SetProgress (int progress, bool animate) => Progress = progress;

		public virtual int Max {
			get => max;
			set {
				max = value;
				if (progress > max)
					progress = max;
			}
		}

		public virtual int Min { get; set; }

		public virtual int SecondaryProgress { get; set; }

		public bool Indeterminate { get; set; } = true;

		public Drawable IndeterminateDrawable { get; set; }

		public Drawable ProgressDrawable { get; set; }

		public ColorStateList ProgressTintList { get; set; }

		public ColorStateList ProgressBackgroundTintList { get; set; }

		public ColorStateList IndeterminateTintList { get; set; }

		public void IncrementProgressBy (int diff) => Progress += diff;

		public override string ToString () => base.ToString () + (Indeterminate ? " (busy)" : " " + progress + "/" + max);
	}

	[Register ("android/widget/Space", DoNotGenerateAcw = true)]
	public sealed partial class Space : View
	{
		public Space (Context context)
			: base (context)
		{
		}

		public Space (Context context, IAttributeSet attrs)
			: base (context, attrs)
		{
		}

		public Space (Context context, IAttributeSet attrs, int defStyleAttr)
			: base (context, attrs, defStyleAttr)
		{
		}
	}

	[Register ("android/widget/FrameLayout", DoNotGenerateAcw = true)]
	public partial class FrameLayout : ViewGroup
	{
		public FrameLayout (Context context)
			: base (context)
		{
		}

		public FrameLayout (Context context, IAttributeSet attrs)
			: this (context, attrs, 0, 0)
		{
		}

		public FrameLayout (Context context, IAttributeSet attrs, int defStyleAttr)
			: this (context, attrs, defStyleAttr, 0)
		{
		}

		public FrameLayout (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
			: base (context, attrs, defStyleAttr, defStyleRes)
		{
		}

		protected FrameLayout (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public bool MeasureAllChildren { get; set; }

		public Drawable ForegroundDrawable { get; set; }

		public GravityFlags ForegroundGravity { get; set; }

		protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams () => new LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

		public override ViewGroup.LayoutParams GenerateLayoutParams (IAttributeSet attrs) => new LayoutParams (Context, attrs);

		protected override ViewGroup.LayoutParams GenerateLayoutParams (ViewGroup.LayoutParams p) => p is LayoutParams ? p : new LayoutParams (p);

		protected override bool CheckLayoutParams (ViewGroup.LayoutParams p) => p is LayoutParams;

		[Register ("android/widget/FrameLayout$LayoutParams", DoNotGenerateAcw = true)]
		public new partial class LayoutParams : MarginLayoutParams
		{
			public LayoutParams (int width, int height)
				: base (width, height)
			{
			}

			public LayoutParams (int width, int height, GravityFlags gravity)
				: base (width, height)
				=> Gravity = gravity;

			public LayoutParams (ViewGroup.LayoutParams source)
				: base (source)
			{
				if (source is LayoutParams frame)
					Gravity = frame.Gravity;
			}

			public LayoutParams (Context c, IAttributeSet attrs)
				: base (c, attrs)
				=> Gravity = LayoutAttributes.ParseGravity (attrs?.GetAttributeValue (AppResources.AndroidNamespace, "layout_gravity"));

			public GravityFlags Gravity { get; set; } = GravityFlags.NoGravity;
		}
	}

	[Register ("android/widget/LinearLayout", DoNotGenerateAcw = true)]
	public partial class LinearLayout : ViewGroup
	{
		public LinearLayout (Context context)
			: base (context)
		{
		}

		public LinearLayout (Context context, IAttributeSet attrs)
			: this (context, attrs, 0, 0)
		{
		}

		public LinearLayout (Context context, IAttributeSet attrs, int defStyleAttr)
			: this (context, attrs, defStyleAttr, 0)
		{
		}

		public LinearLayout (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
			: base (context, attrs, defStyleAttr, defStyleRes)
		{
			if (attrs == null)
				return;
			if (attrs.GetAttributeValue (AppResources.AndroidNamespace, "orientation") == "vertical")
				Orientation = Orientation.Vertical;
			WeightSum = attrs.GetAttributeFloatValue (AppResources.AndroidNamespace, "weightSum", -1f);
			var gravity = attrs.GetAttributeValue (AppResources.AndroidNamespace, "gravity");
			if (gravity != null)
				Gravity = LayoutAttributes.ParseGravity (gravity);
		}

		protected LinearLayout (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public Orientation Orientation { get; set; } = Orientation.Horizontal;

		public float WeightSum { get; set; } = -1f;

		public GravityFlags Gravity { get; private set; } = GravityFlags.Start | GravityFlags.Top;

		public void SetGravity (GravityFlags gravity) => Gravity = gravity;

		public void SetHorizontalGravity (GravityFlags horizontalGravity) => Gravity = (Gravity & GravityFlags.FillVertical) | horizontalGravity;

		public void SetVerticalGravity (GravityFlags verticalGravity) => Gravity = (Gravity & ~GravityFlags.FillVertical) | verticalGravity;

		public bool BaselineAligned { get; set; } = true;

		public ShowDividers ShowDividers { get; set; }

		public Drawable DividerDrawable { get; set; }

		protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams () =>
			Orientation == Orientation.Horizontal
				? new LayoutParams (ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent)
				: new LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

		public override ViewGroup.LayoutParams GenerateLayoutParams (IAttributeSet attrs) => new LayoutParams (Context, attrs);

		protected override ViewGroup.LayoutParams GenerateLayoutParams (ViewGroup.LayoutParams p) => p is LayoutParams ? p : new LayoutParams (p);

		protected override bool CheckLayoutParams (ViewGroup.LayoutParams p) => p is LayoutParams;

		[Register ("android/widget/LinearLayout$LayoutParams", DoNotGenerateAcw = true)]
		public new partial class LayoutParams : MarginLayoutParams
		{
			public LayoutParams (int width, int height)
				: base (width, height)
			{
			}

			public LayoutParams (int width, int height, float weight)
				: base (width, height)
				=> Weight = weight;

			public LayoutParams (ViewGroup.LayoutParams source)
				: base (source)
			{
				if (source is LayoutParams linear) {
					Weight = linear.Weight;
					Gravity = linear.Gravity;
				}
			}

			public LayoutParams (MarginLayoutParams source)
				: this ((ViewGroup.LayoutParams) source)
			{
			}

			public LayoutParams (Context c, IAttributeSet attrs)
				: base (c, attrs)
			{
				Weight = attrs?.GetAttributeFloatValue (AppResources.AndroidNamespace, "layout_weight", 0f) ?? 0f;
				Gravity = LayoutAttributes.ParseGravity (attrs?.GetAttributeValue (AppResources.AndroidNamespace, "layout_gravity"));
				if (Gravity == GravityFlags.NoGravity)
					Gravity = (GravityFlags) (-1);
			}

			public float Weight { get; set; }

			public GravityFlags Gravity { get; set; } = (GravityFlags) (-1);
		}
	}

	[Flags]
	public enum ShowDividers
	{
		None = 0,
		Beginning = 1,
		Middle = 2,
		End = 4,
	}

	public enum LayoutRules
	{
		LeftOf = 0,
		RightOf = 1,
		Above = 2,
		Below = 3,
		AlignBaseline = 4,
		AlignLeft = 5,
		AlignTop = 6,
		AlignRight = 7,
		AlignBottom = 8,
		AlignParentLeft = 9,
		AlignParentTop = 10,
		AlignParentRight = 11,
		AlignParentBottom = 12,
		CenterInParent = 13,
		CenterHorizontal = 14,
		CenterVertical = 15,
		StartOf = 16,
		EndOf = 17,
		AlignStart = 18,
		AlignEnd = 19,
		AlignParentStart = 20,
		AlignParentEnd = 21,
		True = -1,
	}

	[Register ("android/widget/RelativeLayout", DoNotGenerateAcw = true)]
	public partial class RelativeLayout : ViewGroup
	{
		public const int True = -1;

		public RelativeLayout (Context context)
			: base (context)
		{
		}

		public RelativeLayout (Context context, IAttributeSet attrs)
			: this (context, attrs, 0, 0)
		{
		}

		public RelativeLayout (Context context, IAttributeSet attrs, int defStyleAttr)
			: this (context, attrs, defStyleAttr, 0)
		{
		}

		public RelativeLayout (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
			: base (context, attrs, defStyleAttr, defStyleRes)
		{
			var gravity = attrs?.GetAttributeValue (AppResources.AndroidNamespace, "gravity");
			if (gravity != null)
				Gravity = LayoutAttributes.ParseGravity (gravity);
		}

		protected RelativeLayout (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public GravityFlags Gravity { get; private set; } = GravityFlags.Start | GravityFlags.Top;

		public void SetGravity (GravityFlags gravity) => Gravity = gravity;

		public void SetHorizontalGravity (GravityFlags horizontalGravity) => Gravity = (Gravity & GravityFlags.FillVertical) | horizontalGravity;

		public void SetVerticalGravity (GravityFlags verticalGravity) => Gravity = (Gravity & ~GravityFlags.FillVertical) | verticalGravity;

		protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams () => new LayoutParams (ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

		public override ViewGroup.LayoutParams GenerateLayoutParams (IAttributeSet attrs) => new LayoutParams (Context, attrs);

		protected override ViewGroup.LayoutParams GenerateLayoutParams (ViewGroup.LayoutParams p) => p is LayoutParams ? p : new LayoutParams (p);

		protected override bool CheckLayoutParams (ViewGroup.LayoutParams p) => p is LayoutParams;

		[Register ("android/widget/RelativeLayout$LayoutParams", DoNotGenerateAcw = true)]
		public new partial class LayoutParams : MarginLayoutParams
		{
			readonly int [] rules = new int [22];

			public LayoutParams (int width, int height)
				: base (width, height)
			{
			}

			public LayoutParams (ViewGroup.LayoutParams source)
				: base (source)
			{
				if (source is LayoutParams relative)
					Array.Copy (relative.rules, rules, rules.Length);
			}

			public LayoutParams (MarginLayoutParams source)
				: this ((ViewGroup.LayoutParams) source)
			{
			}

			public LayoutParams (Context c, IAttributeSet attrs)
				: base (c, attrs)
			{
				if (attrs == null)
					return;
				foreach (LayoutRules rule in Enum.GetValues (typeof (LayoutRules))) {
					if (rule == LayoutRules.True)
						continue;
					var name = "layout_" + char.ToLowerInvariant (rule.ToString () [0]) + rule.ToString ().Substring (1);
					if (rule == LayoutRules.LeftOf || rule == LayoutRules.RightOf || rule == LayoutRules.StartOf || rule == LayoutRules.EndOf)
						name = "layout_to" + rule;
					var value = attrs.GetAttributeValue (AppResources.AndroidNamespace, name);
					if (value == null)
						continue;
					rules [(int) rule] = value == "true" ? True : value == "false" ? 0 : AppResources.ResolveReference (value);
				}
			}

			public void AddRule (LayoutRules verb) => rules [(int) verb] = True;

			public void AddRule (LayoutRules verb, int subject) => rules [(int) verb] = subject;

			public void RemoveRule (LayoutRules verb) => rules [(int) verb] = 0;

			public int GetRule (LayoutRules verb) => rules [(int) verb];

			public int [] GetRules () => (int []) rules.Clone ();

			public bool AlignWithParent { get; set; }
		}
	}

	[Register ("android/widget/ScrollView", DoNotGenerateAcw = true)]
	public partial class ScrollView : FrameLayout
	{
		public ScrollView (Context context)
			: base (context)
		{
		}

		public ScrollView (Context context, IAttributeSet attrs)
			: this (context, attrs, 0, 0)
		{
		}

		public ScrollView (Context context, IAttributeSet attrs, int defStyleAttr)
			: this (context, attrs, defStyleAttr, 0)
		{
		}

		public ScrollView (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
			: base (context, attrs, defStyleAttr, defStyleRes)
		{
			FillViewport = attrs?.GetAttributeBooleanValue (AppResources.AndroidNamespace, "fillViewport", false) ?? false;
		}

		protected ScrollView (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public bool FillViewport { get; set; }

		public bool SmoothScrollingEnabled { get; set; } = true;

		public override void ScrollTo (int x, int y)
		{
			int oldX = ScrollX, oldY = ScrollY;
			base.ScrollTo (Math.Max (0, x), Math.Max (0, y));
			if (oldX != ScrollX || oldY != ScrollY)
				RaiseScrollChanged (ScrollX, ScrollY, oldX, oldY);
		}

		public void SmoothScrollTo (int x, int y) => ScrollTo (x, y);

		public void SmoothScrollBy (int dx, int dy) => ScrollTo (ScrollX + dx, ScrollY + dy);

		public bool FullScroll (FocusSearchDirection direction)
		{
			// With no content height, Down leaves the scroll position as it is. Android scrolls to
			// the bottom of the child.
			ScrollTo (ScrollX, direction == FocusSearchDirection.Up ? 0 : ScrollY);
			return true;
		}

		public bool PageScroll (FocusSearchDirection direction) => FullScroll (direction);

		/// <summary>
		/// Android answers by direction and by whether content extends past that edge. This stub
		/// answers true whenever there is a child.
		/// </summary>
		public override bool CanScrollVertically (int direction) => ChildCount > 0;
	}

	[Register ("android/widget/HorizontalScrollView", DoNotGenerateAcw = true)]
	public partial class HorizontalScrollView : FrameLayout
	{
		public HorizontalScrollView (Context context)
			: base (context)
		{
		}

		public HorizontalScrollView (Context context, IAttributeSet attrs)
			: base (context, attrs, 0, 0)
		{
		}

		protected HorizontalScrollView (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public void SmoothScrollTo (int x, int y) => ScrollTo (x, y);

		/// <summary>
		/// Returns true without scrolling, unlike Android.
		/// </summary>
		public bool FullScroll (FocusSearchDirection direction) => true;
	}

	/// <summary>A group of radio buttons: checking one unchecks the others.</summary>
	[Register ("android/widget/RadioGroup", DoNotGenerateAcw = true)]
	public partial class RadioGroup : LinearLayout
	{
		int checkedId = NoId;
		bool updating;
		IOnCheckedChangeListener onCheckedChangeListener;

		public RadioGroup (Context context)
			: base (context)
		{
			Orientation = Orientation.Vertical;
		}

		public RadioGroup (Context context, IAttributeSet attrs)
			: base (context, attrs, 0, 0)
		{
			if (attrs?.GetAttributeValue (AppResources.AndroidNamespace, "orientation") == null)
				Orientation = Orientation.Vertical;
			var initial = attrs?.GetAttributeValue (AppResources.AndroidNamespace, "checkedButton");
			if (initial != null)
				checkedId = AppResources.ResolveReference (initial);
		}

		protected RadioGroup (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public int CheckedRadioButtonId => checkedId;

		public event EventHandler<CheckedChangeEventArgs> CheckedChange;

		public void SetOnCheckedChangeListener (IOnCheckedChangeListener listener) => onCheckedChangeListener = listener;

		IEnumerable<RadioButton> Buttons => Descendants (this).OfType<RadioButton> ();

		static IEnumerable<View> Descendants (ViewGroup group)
		{
			foreach (var child in group.ChildViews) {
				yield return child;
				if (child is ViewGroup inner && !(inner is RadioGroup))
					foreach (var view in Descendants (inner))
						yield return view;
			}
		}

		public override void OnViewAdded (View child)
		{
			base.OnViewAdded (child);
			foreach (var button in child is RadioButton single ? new [] { single } : child is ViewGroup g ? Descendants (g).OfType<RadioButton> ().ToArray () : new RadioButton [0]) {
				if (button.Id == NoId)
					button.Id = GenerateViewId ();
				button.OnCheckedChangeWidgetListener = ChildCheckedChanged;
				if (button.Checked) {
					updating = true;
					if (checkedId != NoId && checkedId != button.Id)
						SetButtonChecked (checkedId, false);
					updating = false;
					SetCheckedId (button.Id);
				} else if (button.Id == checkedId) {
					updating = true;
					button.Checked = true;
					updating = false;
				}
			}
		}

		void ChildCheckedChanged (CompoundButton button, bool isChecked)
		{
			if (updating)
				return;
			updating = true;
			if (isChecked && checkedId != NoId && checkedId != button.Id)
				SetButtonChecked (checkedId, false);
			updating = false;
			if (isChecked)
				SetCheckedId (button.Id);
			else if (button.Id == checkedId)
				SetCheckedId (NoId);
		}

		void SetButtonChecked (int id, bool value)
		{
			var button = Buttons.FirstOrDefault (b => b.Id == id);
			if (button != null)
				button.Checked = value;
		}

		void SetCheckedId (int id)
		{
			if (checkedId == id)
				return;
			checkedId = id;
			onCheckedChangeListener?.OnCheckedChanged (this, id);
			CheckedChange?.Invoke (this, new CheckedChangeEventArgs (id));
		}

		public void Check (int id)
		{
			if (id != NoId && id == checkedId)
				return;
			updating = true;
			if (checkedId != NoId)
				SetButtonChecked (checkedId, false);
			if (id != NoId)
				SetButtonChecked (id, true);
			updating = false;
			SetCheckedId (id);
		}

		public void ClearCheck () => Check (NoId);

		[Register ("android/widget/RadioGroup$OnCheckedChangeListener", DoNotGenerateAcw = true)]
		public partial interface IOnCheckedChangeListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
		{
			void OnCheckedChanged (RadioGroup group, int checkedId);
		}

		public class CheckedChangeEventArgs : EventArgs
		{
			public CheckedChangeEventArgs (int checkedId) => CheckedId = checkedId;

			public int CheckedId { get; }
		}
	}

	/// <summary>Short messages over the screen; the device keeps the ones shown (ActivityStack.Toasts).</summary>
	[Register ("android/widget/Toast", DoNotGenerateAcw = true)]
	public partial class Toast : Java.Lang.Object
	{
		public Toast (Context context) => Context = context;

		protected Toast (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public Context Context { get; }

		/// <summary>The toast's message.</summary>
		public string Text { get; private set; }

		public ToastLength Duration { get; set; }

		public View View { get; set; }

		public GravityFlags Gravity { get; private set; }

		public static Toast MakeText (Context context, string text, ToastLength duration) => new Toast (context) { Text = text, Duration = duration };

		public static Toast MakeText (Context context, Java.Lang.ICharSequence text, ToastLength duration) => MakeText (context, text?.ToString (), duration);

		public static Toast MakeText (Context context, int resId, ToastLength duration) => MakeText (context, context.GetString (resId), duration);

		public void SetText (string text) => Text = text;

		public void SetText (int resId) => Text = Context.GetString (resId);

		public void SetGravity (GravityFlags gravity, int xOffset, int yOffset) => Gravity = gravity;

		public virtual void Show () => ActivityStack.ShowToast (this);

		public virtual void Cancel () => ActivityStack.CancelToast (this);

		public override string ToString () => Text;
	}

	/// <summary>Holds views and shows one of them.</summary>
	[Register ("android/widget/ViewAnimator", DoNotGenerateAcw = true)]
	public partial class ViewAnimator : FrameLayout
	{
		int displayed;

		public ViewAnimator (Context context)
			: base (context)
		{
		}

		public ViewAnimator (Context context, IAttributeSet attrs)
			: base (context, attrs, 0, 0)
		{
		}

		public int DisplayedChild {
			get => displayed;
			set {
				if (ChildCount == 0)
					return;
				displayed = ((value % ChildCount) + ChildCount) % ChildCount;
				for (int i = 0; i < ChildCount; i++)
					GetChildAt (i).Visibility = i == displayed ? ViewStates.Visible : ViewStates.Gone;
			}
		}

		public View CurrentView => GetChildAt (displayed);

		public Android.Views.Animations.Animation InAnimation { get; set; }

		public Android.Views.Animations.Animation OutAnimation { get; set; }

		public void SetInAnimation (Context context, int resourceID) => InAnimation = Android.Views.Animations.AnimationUtils.LoadAnimation (context, resourceID);

		public void SetOutAnimation (Context context, int resourceID) => OutAnimation = Android.Views.Animations.AnimationUtils.LoadAnimation (context, resourceID);

		public void ShowNext () => DisplayedChild = displayed + 1;

		public void ShowPrevious () => DisplayedChild = displayed - 1;

		public override void OnViewAdded (View child)
		{
			base.OnViewAdded (child);
			child.Visibility = IndexOfChild (child) == displayed ? ViewStates.Visible : ViewStates.Gone;
		}
	}

	[Register ("android/widget/ViewSwitcher", DoNotGenerateAcw = true)]
	public partial class ViewSwitcher : ViewAnimator
	{
		IViewFactory factory;

		public ViewSwitcher (Context context)
			: base (context)
		{
		}

		public ViewSwitcher (Context context, IAttributeSet attrs)
			: base (context, attrs)
		{
		}

		public View NextView => GetChildAt (DisplayedChild == 0 ? 1 : 0);

		/// <summary>Makes the two views that take turns being shown.</summary>
		public void SetFactory (IViewFactory factory)
		{
			this.factory = factory;
			while (ChildCount < 2)
				AddView (factory.MakeView ());
		}

		/// <summary>
		/// Empty in this stub. Android hides both children here and resets the first-time animation
		/// state.
		/// </summary>
		public void Reset ()
		{
		}

		[Register ("android/widget/ViewSwitcher$ViewFactory", DoNotGenerateAcw = true)]
		public partial interface IViewFactory : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
		{
			View MakeView ();
		}
	}

	/// <summary>Switches between two text views to show a new text.</summary>
	[Register ("android/widget/TextSwitcher", DoNotGenerateAcw = true)]
	public partial class TextSwitcher : ViewSwitcher
	{
		public TextSwitcher (Context context)
			: base (context)
		{
		}

		public TextSwitcher (Context context, IAttributeSet attrs)
			: base (context, attrs)
		{
		}

		public override void AddView (View child, int index, ViewGroup.LayoutParams @params)
		{
			if (!(child is TextView))
				throw new Java.Lang.IllegalArgumentException ("TextSwitcher children must be instances of TextView");
			base.AddView (child, index, @params);
		}

		public void SetText (Java.Lang.ICharSequence text)
		{
			if (NextView is TextView next)
				next.TextFormatted = text;
			ShowNext ();
		}

		public void SetText (string text) => SetText (new Java.Lang.String (text ?? string.Empty));

		public void SetCurrentText (Java.Lang.ICharSequence text)
		{
			if (CurrentView is TextView current)
				current.TextFormatted = text;
		}

		public void SetCurrentText (string text) => SetCurrentText (new Java.Lang.String (text ?? string.Empty));
	}
}
