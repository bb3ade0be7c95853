// Stand-in for the Android platform (Mono.Android): dialogs. A dialog has its own window; Show puts it on top of the
// screen (ActivityStack.Dialogs) and Dismiss takes it off. An alert dialog builds its views as Android's does: a title,
// the message (android:id/message), an optional custom view and the buttons android:id/button1 (positive),
// button2 (negative) and button3 (neutral), which call their listener and dismiss the dialog when clicked.

using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
	[Register ("android/app/Dialog", DoNotGenerateAcw = true)]
	public partial class Dialog : Java.Lang.Object, IDialogInterface
	{
		DeviceWindow window;
		bool created;
		bool showing;
		bool cancelable = true;
		bool canceledOnTouchOutside = true;
		IDialogInterfaceOnDismissListener onDismissListener;
		IDialogInterfaceOnCancelListener onCancelListener;
		IDialogInterfaceOnShowListener onShowListener;
		IDialogInterfaceOnKeyListener onKeyListener;

		public Dialog (Context context)
			: this (context, 0)
		{
		}

		public Dialog (Context context, int themeResId)
		{
			Context = context ?? throw new ArgumentNullException (nameof (context));
			ThemeResId = themeResId;
			OwnerActivity = FindActivity (context);
		}

		protected Dialog (Context context, bool cancelable, IDialogInterfaceOnCancelListener cancelListener)
			: this (context, 0)
		{
			this.cancelable = cancelable;
			onCancelListener = cancelListener;
		}

		protected Dialog (Context context, bool cancelable, EventHandler cancelHandler)
			: this (context, 0)
		{
			this.cancelable = cancelable;
			CancelEvent += cancelHandler;
		}

		protected Dialog (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		static Activity FindActivity (Context context)
		{
			while (context != null) {
				if (context is Activity activity)
					return activity;
				context = (context as ContextWrapper)?.BaseContext;
			}
			return null;
		}

		public Context Context { get; }

		internal int ThemeResId { get; }

		public Activity OwnerActivity { get; set; }

		public Android.Views.Window Window => window ?? (window = new DeviceWindow (Context));

		public LayoutInflater LayoutInflater => LayoutInflater.From (Context);

		public bool IsShowing => showing;

		public View CurrentFocus => window?.CurrentFocus;

		/// <summary>Whether Back and touches outside may cancel the dialog.</summary>
		public bool Cancelable => cancelable;

		public bool CanceledOnTouchOutside => canceledOnTouchOutside;

		public event EventHandler ShowEvent;

		public event EventHandler DismissEvent;

		public event EventHandler CancelEvent;

		public event EventHandler<DialogKeyEventArgs> KeyPress;

		protected virtual void OnCreate (Bundle savedInstanceState)
		{
		}

		protected virtual void OnStart ()
		{
		}

		protected virtual void OnStop ()
		{
		}

		public virtual void OnAttachedToWindow ()
		{
		}

		public virtual void OnDetachedFromWindow ()
		{
		}

		public virtual void OnWindowFocusChanged (bool hasFocus)
		{
		}

		public virtual void OnBackPressed ()
		{
			if (cancelable)
				Cancel ();
		}

		/// <summary>
		/// Always false in this stub. Android's Dialog.onTouchEvent cancels the dialog on a touch
		/// outside it when it is cancelable and canceled on touch outside.
		/// </summary>
		public virtual bool OnTouchEvent (MotionEvent e) => false;

		public virtual bool DispatchTouchEvent (MotionEvent ev)
		{
			if (Window.SuperDispatchTouchEvent (ev))
				return true;
			return OnTouchEvent (ev);
		}

		public virtual bool OnKeyDown ([GeneratedEnum] Keycode keyCode, KeyEvent e)
		{
			// Back runs OnBackPressed on key-down here. Android's Dialog only starts tracking on
			// key-down and calls onBackPressed on the matching key-up.
			if (keyCode == Keycode.Back) {
				OnBackPressed ();
				return true;
			}
			return false;
		}

		internal void PerformBack ()
		{
			var e = new KeyEvent (KeyEventActions.Down, Keycode.Back);
			if (onKeyListener != null && onKeyListener.OnKey (this, Keycode.Back, e))
				return;
			if (KeyPress != null) {
				var args = new DialogKeyEventArgs (true, Keycode.Back, e);
				KeyPress (this, args);
				if (args.Handled)
					return;
			}
			OnBackPressed ();
		}

		void EnsureCreated ()
		{
			if (created)
				return;
			created = true;
			DispatchOnCreate (null);
		}

		internal virtual void DispatchOnCreate (Bundle savedInstanceState) => OnCreate (savedInstanceState);

		public void Create () => EnsureCreated ();

		public virtual void SetContentView (int layoutResID) => Window.SetContentView (layoutResID);

		public virtual void SetContentView (View view) => Window.SetContentView (view);

		public virtual void SetContentView (View view, ViewGroup.LayoutParams @params) => Window.SetContentView (view, @params);

		public virtual void AddContentView (View view, ViewGroup.LayoutParams @params) => Window.AddContentView (view, @params);

		public virtual View FindViewById (int id) => window?.FindViewById (id);

		public T FindViewById<T> (int id)
			where T : View
		{
			var view = FindViewById (id);
			return view == null ? null : (T) view;
		}

		public T RequireViewById<T> (int id)
			where T : View
			=> FindViewById<T> (id) ?? throw new Java.Lang.IllegalArgumentException ("ID does not reference a View inside this Dialog");

		string title;

		/// <summary>The dialog's title.</summary>
		public string Title => title;

		public virtual void SetTitle (Java.Lang.ICharSequence title) => this.title = title?.ToString ();

		public void SetTitle (string title) => SetTitle (title == null ? null : new Java.Lang.String (title));

		public void SetTitle (int titleId) => SetTitle (Context.GetString (titleId));

		public void SetCancelable (bool flag) => cancelable = flag;

		public void SetCanceledOnTouchOutside (bool cancel)
		{
			if (cancel)
				cancelable = true;
			canceledOnTouchOutside = cancel;
		}

		public void SetOnDismissListener (IDialogInterfaceOnDismissListener listener) => onDismissListener = listener;

		public void SetOnCancelListener (IDialogInterfaceOnCancelListener listener) => onCancelListener = listener;

		public void SetOnShowListener (IDialogInterfaceOnShowListener listener) => onShowListener = listener;

		public void SetOnKeyListener (IDialogInterfaceOnKeyListener onKeyListener) => this.onKeyListener = onKeyListener;

		/// <summary>
		/// Puts the dialog on top of the screen; the show listeners are told on the UI loop. A dialog already there that
		/// was hidden shows again.
		/// </summary>
		public virtual void Show ()
		{
			if (showing) {
				if (window != null && window.HasDecor)
					window.Decor.Visibility = ViewStates.Visible;
				return;
			}
			EnsureCreated ();
			OnStart ();
			showing = true;
			ActivityStack.AddDialog (this);
			Window.Decor.DispatchAttachedToWindow ();
			OnAttachedToWindow ();
			OnWindowFocusChanged (true);
			UiLoop.Post (() => {
				onShowListener?.OnShow (this);
				ShowEvent?.Invoke (this, EventArgs.Empty);
			});
		}

		public virtual void Hide ()
		{
			if (window != null && window.HasDecor)
				window.Decor.Visibility = ViewStates.Gone;
		}

		/// <summary>Takes the dialog off the screen; the dismiss listeners are told on the UI loop.</summary>
		public virtual void Dismiss ()
		{
			if (!showing)
				return;
			ActivityStack.RemoveDialog (this);
		}

		/// <summary>Called by the device when the dialog leaves the screen (dismissed, or its activity went away).</summary>
		internal void OnRemovedFromScreen ()
		{
			if (!showing)
				return;
			showing = false;
			OnWindowFocusChanged (false);
			if (window != null && window.HasDecor && window.Decor.IsAttachedToWindow) {
				window.Decor.DispatchDetachedFromWindow ();
				OnDetachedFromWindow ();
			}
			OnStop ();
			UiLoop.Post (() => {
				onDismissListener?.OnDismiss (this);
				DismissEvent?.Invoke (this, EventArgs.Empty);
			});
		}

		public virtual void Cancel ()
		{
			if (showing) {
				UiLoop.Post (() => {
					onCancelListener?.OnCancel (this);
					CancelEvent?.Invoke (this, EventArgs.Empty);
				});
			}
			Dismiss ();
		}

		public override string ToString () => GetType ().Name + (title == null ? "" : " \"" + title + "\"");
	}

	public class DialogKeyEventArgs : EventArgs
	{
		public DialogKeyEventArgs (bool handled, Keycode keyCode, KeyEvent e)
		{
			Handled = handled;
			KeyCode = keyCode;
			Event = e;
		}

		public bool Handled { get; set; }

		public Keycode KeyCode { get; }

		public KeyEvent Event { get; }
	}

	/// <summary>What an alert dialog shows, gathered by its builder; it makes the dialog's views.</summary>
	internal sealed class AlertParams
	{
		internal string Title;
		internal Java.Lang.ICharSequence Message;
		/// <summary>
		/// Stored but never shown by BuildContent, unlike Android's alert dialog, which shows the
		/// icon beside the title.
		/// </summary>
		internal int IconId;
		internal View View;
		internal int ViewLayoutResId;
		internal bool Cancelable = true;
		internal string [] Items;
		internal EventHandler<DialogClickEventArgs> ItemsHandler;
		internal IDialogInterfaceOnClickListener ItemsListener;
		internal readonly Dictionary<int, (string Text, EventHandler<DialogClickEventArgs> Handler, IDialogInterfaceOnClickListener Listener)> Buttons =
			new Dictionary<int, (string, EventHandler<DialogClickEventArgs>, IDialogInterfaceOnClickListener)> ();
		internal readonly Dictionary<int, Button> ButtonViews = new Dictionary<int, Button> ();
		internal IDialogInterfaceOnDismissListener OnDismissListener;
		internal IDialogInterfaceOnCancelListener OnCancelListener;
		internal EventHandler DismissHandler;
		internal EventHandler CancelHandler;

		internal static int ButtonId (int which) =>
			which == DialogInterface.ButtonPositive ? global::Android.Resource.Id.Button1
			: which == DialogInterface.ButtonNegative ? global::Android.Resource.Id.Button2
			: global::Android.Resource.Id.Button3;

		/// <summary>The dialog's views: title, message, custom view or items, and the buttons in a row.</summary>
		internal View BuildContent (Dialog dialog, Context context)
		{
			var root = new LinearLayout (context) { Orientation = Orientation.Vertical };
			if (Title != null) {
				var titleView = new TextView (context) { Id = global::Android.Resource.Id.Title, Text = Title };
				root.AddView (titleView);
			}
			var messageView = new TextView (context) { Id = global::Android.Resource.Id.Message };
			if (Message != null)
				messageView.TextFormatted = Message;
			else
				messageView.Visibility = ViewStates.Gone;
			root.AddView (messageView);
			if (View == null && ViewLayoutResId != 0)
				View = LayoutInflater.From (context).Inflate (ViewLayoutResId, null);
			if (View != null) {
				var custom = new FrameLayout (context) { Id = global::Android.Resource.Id.Custom };
				if (View.Parent is ViewGroup oldParent)
					oldParent.RemoveView (View);
				custom.AddView (View);
				root.AddView (custom);
			}
			if (Items != null) {
				var list = new LinearLayout (context) { Orientation = Orientation.Vertical, Id = global::Android.Resource.Id.List };
				for (int i = 0; i < Items.Length; i++) {
					int which = i;
					var item = new TextView (context) { Id = global::Android.Resource.Id.Text1, Text = Items [i], Clickable = true };
					item.Click += (s, e) => {
						ItemsListener?.OnClick (dialog, which);
						ItemsHandler?.Invoke (dialog, new DialogClickEventArgs (which));
						dialog.Dismiss ();
					};
					list.AddView (item);
				}
				root.AddView (list);
			}
			var bar = new LinearLayout (context) { Orientation = Orientation.Horizontal, Id = global::Android.Resource.Id.ButtonPanel };
			foreach (var which in new [] { DialogInterface.ButtonNeutral, DialogInterface.ButtonNegative, DialogInterface.ButtonPositive }) {
				var button = new Button (context) { Id = ButtonId (which) };
				if (Buttons.TryGetValue (which, out var spec)) {
					button.Text = spec.Text;
					button.Click += (s, e) => {
						spec.Listener?.OnClick (dialog, which);
						spec.Handler?.Invoke (dialog, new DialogClickEventArgs (which));
						dialog.Dismiss ();
					};
				} else {
					button.Visibility = ViewStates.Gone;
				}
				ButtonViews [which] = button;
				bar.AddView (button);
			}
			root.AddView (bar);
			return root;
		}

		internal Button GetButton (int which) => ButtonViews.TryGetValue (which, out var button) ? button : null;

		/// <summary>Sets the message, on the dialog's message view too once it is shown.</summary>
		internal void SetMessage (Dialog dialog, Java.Lang.ICharSequence message)
		{
			Message = message;
			if (dialog.FindViewById (global::Android.Resource.Id.Message) is TextView view) {
				view.TextFormatted = message;
				view.Visibility = message == null ? ViewStates.Gone : ViewStates.Visible;
			}
		}

		/// <summary>Sets the title, on the dialog's title view too once it is shown.</summary>
		internal void SetTitle (Dialog dialog, Java.Lang.ICharSequence title)
		{
			Title = title?.ToString ();
			if (dialog.FindViewById (global::Android.Resource.Id.Title) is TextView view)
				view.TextFormatted = title;
		}

		internal void Apply (Dialog dialog)
		{
			dialog.SetCancelable (Cancelable);
			if (Title != null)
				dialog.SetTitle (Title);
			if (OnDismissListener != null)
				dialog.SetOnDismissListener (OnDismissListener);
			if (OnCancelListener != null)
				dialog.SetOnCancelListener (OnCancelListener);
			if (DismissHandler != null)
				dialog.DismissEvent += DismissHandler;
			if (CancelHandler != null)
				dialog.CancelEvent += CancelHandler;
		}
	}

	/// <summary>
	/// What the platform's and AppCompat's alert dialog builders share: each setter gathers into the AlertParams, and
	/// Create makes the dialog of TDialog with them.
	/// </summary>
	public abstract class AlertBuilder<TBuilder, TDialog> : Java.Lang.Object
		where TBuilder : AlertBuilder<TBuilder, TDialog>
		where TDialog : Dialog
	{
		private protected readonly AlertParams p = new AlertParams ();
		private protected readonly int themeResId;

		protected AlertBuilder (Context context, int themeResId)
		{
			Context = context;
			this.themeResId = themeResId;
		}

		protected AlertBuilder (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public Context Context { get; }

		public virtual TBuilder SetTitle (Java.Lang.ICharSequence title)
		{
			p.Title = title?.ToString ();
			return (TBuilder) this;
		}

		public TBuilder SetTitle (string title) => SetTitle (title == null ? null : new Java.Lang.String (title));

		public virtual TBuilder SetTitle (int titleId) => SetTitle (Context.GetString (titleId));

		public virtual TBuilder SetMessage (Java.Lang.ICharSequence message)
		{
			p.Message = message;
			return (TBuilder) this;
		}

		public TBuilder SetMessage (string message) => SetMessage (message == null ? null : new Java.Lang.String (message));

		public virtual TBuilder SetMessage (int messageId) => SetMessage (Context.GetString (messageId));

		public virtual TBuilder SetIcon (int iconId)
		{
			p.IconId = iconId;
			return (TBuilder) this;
		}

		public virtual TBuilder SetView (View view)
		{
			p.View = view;
			return (TBuilder) this;
		}

		public virtual TBuilder SetView (int layoutResId)
		{
			p.ViewLayoutResId = layoutResId;
			return (TBuilder) this;
		}

		public virtual TBuilder SetCancelable (bool cancelable)
		{
			p.Cancelable = cancelable;
			return (TBuilder) this;
		}

		TBuilder AddButton (int which, string text, EventHandler<DialogClickEventArgs> handler, IDialogInterfaceOnClickListener listener)
		{
			p.Buttons [which] = (text, handler, listener);
			return (TBuilder) this;
		}

		public TBuilder SetPositiveButton (string text, EventHandler<DialogClickEventArgs> handler) => AddButton (DialogInterface.ButtonPositive, text, handler, null);

		public TBuilder SetPositiveButton (int textId, EventHandler<DialogClickEventArgs> handler) => AddButton (DialogInterface.ButtonPositive, Context.GetString (textId), handler, null);

		public virtual TBuilder SetPositiveButton (Java.Lang.ICharSequence text, IDialogInterfaceOnClickListener listener) => AddButton (DialogInterface.ButtonPositive, text?.ToString (), null, listener);

		public TBuilder SetPositiveButton (string text, IDialogInterfaceOnClickListener listener) => AddButton (DialogInterface.ButtonPositive, text, null, listener);

		public TBuilder SetNegativeButton (string text, EventHandler<DialogClickEventArgs> handler) => AddButton (DialogInterface.ButtonNegative, text, handler, null);

		public TBuilder SetNegativeButton (int textId, EventHandler<DialogClickEventArgs> handler) => AddButton (DialogInterface.ButtonNegative, Context.GetString (textId), handler, null);

		public virtual TBuilder SetNegativeButton (Java.Lang.ICharSequence text, IDialogInterfaceOnClickListener listener) => AddButton (DialogInterface.ButtonNegative, text?.ToString (), null, listener);

		public TBuilder SetNegativeButton (string text, IDialogInterfaceOnClickListener listener) => AddButton (DialogInterface.ButtonNegative, text, null, listener);

		public TBuilder SetNeutralButton (string text, EventHandler<DialogClickEventArgs> handler) => AddButton (DialogInterface.ButtonNeutral, text, handler, null);

		public TBuilder SetNeutralButton (int textId, EventHandler<DialogClickEventArgs> handler) => AddButton (DialogInterface.ButtonNeutral, Context.GetString (textId), handler, null);

		public virtual TBuilder SetNeutralButton (Java.Lang.ICharSequence text, IDialogInterfaceOnClickListener listener) => AddButton (DialogInterface.ButtonNeutral, text?.ToString (), null, listener);

		public TBuilder SetNeutralButton (string text, IDialogInterfaceOnClickListener listener) => AddButton (DialogInterface.ButtonNeutral, text, null, listener);

		public TBuilder SetItems (string [] items, EventHandler<DialogClickEventArgs> handler)
		{
			p.Items = items;
			p.ItemsHandler = handler;
			return (TBuilder) this;
		}

		public virtual TBuilder SetItems (Java.Lang.ICharSequence [] items, IDialogInterfaceOnClickListener listener)
		{
			p.Items = items?.Select (i => i?.ToString ()).ToArray ();
			p.ItemsListener = listener;
			return (TBuilder) this;
		}

		public virtual TBuilder SetOnDismissListener (IDialogInterfaceOnDismissListener onDismissListener)
		{
			p.OnDismissListener = onDismissListener;
			return (TBuilder) this;
		}

		public virtual TBuilder SetOnCancelListener (IDialogInterfaceOnCancelListener onCancelListener)
		{
			p.OnCancelListener = onCancelListener;
			return (TBuilder) this;
		}

		private protected abstract TDialog NewDialog ();

		public virtual TDialog Create ()
		{
			var dialog = NewDialog ();
			p.Apply (dialog);
			return dialog;
		}

		public virtual TDialog Show ()
		{
			var dialog = Create ();
			dialog.Show ();
			return dialog;
		}
	}

	[Register ("android/app/AlertDialog", DoNotGenerateAcw = true)]
	public partial class AlertDialog : Dialog
	{
		readonly AlertParams alert;

		protected AlertDialog (Context context)
			: this (context, 0)
		{
		}

		protected AlertDialog (Context context, int themeResId)
			: this (context, themeResId, new AlertParams ())
		{
		}

		internal AlertDialog (Context context, int themeResId, AlertParams alert)
			: base (context, themeResId)
		{
			this.alert = alert;
		}

		protected AlertDialog (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
			alert = new AlertParams ();
		}

		internal override void DispatchOnCreate (Bundle savedInstanceState)
		{
			base.DispatchOnCreate (savedInstanceState);
			Window.SetContentView (alert.BuildContent (this, Context));
		}

		/// <summary>The button for DialogInterface.ButtonPositive/Negative/Neutral, once the dialog has been shown.</summary>
		public Button GetButton (int whichButton) => alert.GetButton (whichButton);

		public Button GetButton (DialogButtonType whichButton) => GetButton ((int) whichButton);

		public void SetMessage (Java.Lang.ICharSequence message) => alert.SetMessage (this, message);

		public void SetMessage (string message) => SetMessage (message == null ? null : new Java.Lang.String (message));

		public override void SetTitle (Java.Lang.ICharSequence title)
		{
			base.SetTitle (title);
			alert.SetTitle (this, title);
		}

		public void SetView (View view) => alert.View = view;

		public void SetButton (int whichButton, string text, EventHandler<DialogClickEventArgs> handler) => alert.Buttons [whichButton] = (text, handler, null);

		public void SetButton (int whichButton, Java.Lang.ICharSequence text, IDialogInterfaceOnClickListener listener) => alert.Buttons [whichButton] = (text?.ToString (), null, listener);

		public void SetIcon (int resId) => alert.IconId = resId;

		[Register ("android/app/AlertDialog$Builder", DoNotGenerateAcw = true)]
		public partial class Builder : AlertBuilder<Builder, AlertDialog>
		{
			public Builder (Context context)
				: this (context, 0)
			{
			}

			public Builder (Context context, int themeResId)
				: base (context, themeResId)
			{
			}

			protected Builder (IntPtr javaReference, JniHandleOwnership transfer)
				: base (javaReference, transfer)
			{
			}

			private protected override AlertDialog NewDialog () => new AlertDialog (Context, themeResId, p);
		}
	}

	public enum DialogButtonType
	{
		Positive = -1,
		Negative = -2,
		Neutral = -3,
	}
}
