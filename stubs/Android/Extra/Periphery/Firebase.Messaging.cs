// Stand-in for Firebase Cloud Messaging (the Xamarin.Firebase.Messaging binding): the messaging service an app
// declares, the messages it receives, and the phone's side of them. When the app starts on a phone that has given it
// no messaging token yet, the phone makes one for the install (kept in the device folder) and gives it to the app's
// service (OnNewToken); each push message the device is given (its push command) reaches the service's
// OnMessageReceived. The service is made as the system makes one.

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using Android.App;
using Android.Content;
using Android.Runtime;

namespace Firebase.Messaging
{
	[Register ("com/google/firebase/messaging/FirebaseMessagingService", DoNotGenerateAcw = true)]
	public abstract partial class FirebaseMessagingService : Service
	{
		protected FirebaseMessagingService ()
		{
		}

		public virtual void OnNewToken (string token)
		{
		}

		public virtual void OnMessageReceived (RemoteMessage message)
		{
		}

		public override Android.Views.IBinder OnBind (Intent intent) => null;

		static string TokenFile => Path.Combine (Android.Content.Res.DeviceFolders.DataDirectory, "firebase_messaging_token");

		/// <summary>The app's messaging service, made and started; null when the app declares none.</summary>
		static FirebaseMessagingService MakeService ()
		{
			var app = Application.Current?.GetType ().Assembly;
			Type [] types;
			try {
				types = app?.GetTypes () ?? Array.Empty<Type> ();
			} catch (ReflectionTypeLoadException e) {
				types = e.Types.Where (t => t != null).ToArray ();
			}
			var type = types.FirstOrDefault (t => typeof (FirebaseMessagingService).IsAssignableFrom (t) && !t.IsAbstract);
			if (type == null)
				return null;
			var service = (FirebaseMessagingService) Activator.CreateInstance (type, true);
			service.OnCreate ();
			return service;
		}

		/// <summary>The phone's messaging as the app starts: an install without a token is given one.</summary>
		public static void DeviceStarted ()
		{
			if (File.Exists (TokenFile))
				return;
			var token = Convert.ToHexString (RandomNumberGenerator.GetBytes (32)).ToLowerInvariant ();
			Directory.CreateDirectory (Path.GetDirectoryName (TokenFile));
			File.WriteAllText (TokenFile, token);
			MakeService ()?.OnNewToken (token);
		}

		/// <summary>A push message with that data reaches the app's service; false when the app has none.</summary>
		public static bool Deliver (IDictionary<string, string> data)
		{
			var service = MakeService ();
			if (service == null)
				return false;
			service.OnMessageReceived (new RemoteMessage (data));
			return true;
		}
	}

	/// <summary>A push message: its data, and no notification part (the phone gives data messages to the app).</summary>
	[Register ("com/google/firebase/messaging/RemoteMessage", DoNotGenerateAcw = true)]
	public sealed partial class RemoteMessage : Java.Lang.Object
	{
		internal RemoteMessage (IDictionary<string, string> data)
		{
			Data = new Dictionary<string, string> (data ?? new Dictionary<string, string> ());
		}

		public IDictionary<string, string> Data { get; }

		public Notification GetNotification () => null;

		[Register ("com/google/firebase/messaging/RemoteMessage$Notification", DoNotGenerateAcw = true)]
		public sealed partial class Notification : Java.Lang.Object
		{
			Notification ()
			{
			}

			public string Title { get; }

			public string Body { get; }
		}
	}
}
