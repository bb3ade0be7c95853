// Stand-in for the Android platform (Mono.Android and AndroidX Core): the notifications an app posts
// (Android.App.Notification, NotificationChannel, NotificationManager, PendingIntent, and AndroidX.Core.App's
// NotificationCompat.Builder that makes them). The device keeps the notifications showing, oldest first, as its
// notification shade; a tap on one sends its content intent and takes away one that cancels itself.

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Runtime;

namespace Android.App
{
	public enum NotificationImportance
	{
		Unspecified = -1000,
		None = 0,
		Min = 1,
		Low = 2,
		Default = 3,
		High = 4,
		Max = 5
	}

	[Flags]
	public enum PendingIntentFlags
	{
		Mutable = 33554432,
		Immutable = 67108864,
		UpdateCurrent = 134217728,
		CancelCurrent = 268435456,
		NoCreate = 536870912,
		OneShot = 1073741824
	}

	/// <summary>An intent that the system sends later for the app: here, when its notification is tapped.</summary>
	[Register ("android/app/PendingIntent", DoNotGenerateAcw = true)]
	public sealed partial class PendingIntent : Java.Lang.Object
	{
		readonly Context context;
		readonly Intent intent;

		PendingIntent (Context context, Intent intent)
		{
			this.context = context;
			this.intent = new Intent (intent);
		}

		public static PendingIntent GetActivity (Context context, int requestCode, Intent intent, PendingIntentFlags flags)
		{
			if (intent == null)
				throw new ArgumentNullException (nameof (intent));
			return new PendingIntent (context ?? Application.Context, intent);
		}

		/// <summary>Starts the activity as the system does for a pending intent: in a task of its own.</summary>
		public void Send () => context.StartActivity (new Intent (intent).AddFlags (ActivityFlags.NewTask));
	}

	[Register ("android/app/NotificationChannel", DoNotGenerateAcw = true)]
	public sealed partial class NotificationChannel : Java.Lang.Object
	{
		public NotificationChannel (string id, Java.Lang.ICharSequence name, NotificationImportance importance)
			: this (id, name?.ToString (), importance)
		{
		}

		public NotificationChannel (string id, string name, NotificationImportance importance)
		{
			Id = id;
			Name = name;
			Importance = importance;
		}

		public string Id { get; }

		public string Name { get; }

		public NotificationImportance Importance { get; }

		public string Description { get; set; }
	}

	/// <summary>A notification as the builder made it: its channel, texts, icon and what a tap on it does.</summary>
	[Register ("android/app/Notification", DoNotGenerateAcw = true)]
	public sealed partial class Notification : Java.Lang.Object
	{
		internal Notification (string channelId, string title, string text, int smallIcon, PendingIntent contentIntent, bool autoCancel)
		{
			ChannelId = channelId;
			Title = title;
			Text = text;
			SmallIcon = smallIcon;
			ContentIntent = contentIntent;
			AutoCancel = autoCancel;
		}

		public string ChannelId { get; }

		public string Title { get; }

		public string Text { get; }

		public int SmallIcon { get; }

		public PendingIntent ContentIntent { get; }

		public bool AutoCancel { get; }

		public override string ToString () => "\"" + Title + "\" \"" + Text + "\"";
	}

	/// <summary>The notification shade: what the app posts shows there, on a channel the app has made.</summary>
	[Register ("android/app/NotificationManager", DoNotGenerateAcw = true)]
	public sealed partial class NotificationManager : Java.Lang.Object
	{
		static readonly List<(int Id, Notification Notification)> shown = new List<(int, Notification)> ();
		static readonly Dictionary<string, NotificationChannel> channels = new Dictionary<string, NotificationChannel> ();

		NotificationManager ()
		{
		}

		/// <summary>Context.GetSystemService(NotificationService) answers with the NotificationManager.</summary>
		[ModuleInitializer]
		internal static void RegisterService ()
			=> Android.Content.Context.SystemServiceFactories [Android.Content.Context.NotificationService] = context => new NotificationManager ();

		public void CreateNotificationChannel (NotificationChannel channel)
		{
			lock (shown)
				channels [channel.Id] = channel;
		}

		/// <summary>Shows the notification, in place of one with the same id; one on a channel not made is not shown.</summary>
		public void Notify (int id, Notification notification)
		{
			lock (shown) {
				if (notification == null || notification.ChannelId == null || !channels.ContainsKey (notification.ChannelId))
					return;
				shown.RemoveAll (x => x.Id == id);
				shown.Add ((id, notification));
			}
		}

		public void Cancel (int id)
		{
			lock (shown)
				shown.RemoveAll (x => x.Id == id);
		}

		/// <summary>The notifications showing, oldest first.</summary>
		public static IReadOnlyList<Notification> Shown {
			get {
				lock (shown)
					return shown.Select (x => x.Notification).ToList ();
			}
		}

		/// <summary>A tap on the notification at that place in the shade; false when there is none there.</summary>
		public static bool Tap (int position)
		{
			(int Id, Notification Notification) tapped;
			lock (shown) {
				if (position < 0 || position >= shown.Count)
					return false;
				tapped = shown [position];
				if (tapped.Notification.AutoCancel)
					shown.RemoveAt (position);
			}
			tapped.Notification.ContentIntent?.Send ();
			return true;
		}
	}
}

namespace AndroidX.Core.App
{
	[Register ("androidx/core/app/NotificationCompat", DoNotGenerateAcw = true)]
	public partial class NotificationCompat : Java.Lang.Object
	{
		public const int PriorityDefault = 0;
		public const int PriorityHigh = 1;

		protected NotificationCompat ()
		{
		}

		[Register ("androidx/core/app/NotificationCompat$Builder", DoNotGenerateAcw = true)]
		public partial class Builder : Java.Lang.Object
		{
			readonly string channelId;
			string title;
			string text;
			int smallIcon;
			Android.App.PendingIntent contentIntent;
			bool autoCancel;

			public Builder (Context context, string channelId)
			{
				this.channelId = channelId;
			}

			public Builder SetContentTitle (string title)
			{
				this.title = title;
				return this;
			}

			public Builder SetContentText (string text)
			{
				this.text = text;
				return this;
			}

			public Builder SetSmallIcon (int icon)
			{
				smallIcon = icon;
				return this;
			}

			public Builder SetContentIntent (Android.App.PendingIntent intent)
			{
				contentIntent = intent;
				return this;
			}

			public Builder SetAutoCancel (bool autoCancel)
			{
				this.autoCancel = autoCancel;
				return this;
			}

			public Builder SetPriority (int priority) => this;

			public Android.App.Notification Build () => new Android.App.Notification (channelId, title, text, smallIcon, contentIntent, autoCancel);
		}
	}
}
