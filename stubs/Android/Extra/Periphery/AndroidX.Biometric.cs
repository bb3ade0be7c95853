// Stand-in for the Android platform (AndroidX Biometric): AndroidX.Biometric. This device has a fingerprint sensor
// with one enrolled fingerprint and a screen lock: asking whether the user can authenticate answers success, and a
// prompt shows as the system's dialog over the activity until a finger touches the sensor (the device's
// "finger ok|fail", through Touch), its negative button is tapped or it is cancelled.

using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Runtime;
using Java.Lang;
using Java.Util.Concurrent;

namespace AndroidX.Biometric
{
	[Register ("androidx/biometric/BiometricManager", DoNotGenerateAcw = true)]
	public partial class BiometricManager : Java.Lang.Object
	{
		public const int BiometricSuccess = 0;
		public const int BiometricStatusUnknown = -1;
		public const int BiometricErrorHwUnavailable = 1;
		public const int BiometricErrorNoneEnrolled = 11;
		public const int BiometricErrorNoHardware = 12;

		BiometricManager ()
		{
		}

		public static BiometricManager From (Context context)
			=> new BiometricManager ();

		/// <summary>The authenticator types (BiometricManager.Authenticators values).</summary>
		[Register ("androidx/biometric/BiometricManager$Authenticators", DoNotGenerateAcw = true)]
		public partial interface IAuthenticators : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
		{
			public const int DeviceCredential = 0x8000;
		}

		/// <summary>Whether the user can authenticate with the authenticator types: a fingerprint is enrolled here.</summary>
		public int CanAuthenticate (int authenticators)
			=> BiometricSuccess;
	}

	/// <summary>
	/// The system's prompt to authenticate: a dialog over the activity until the enrolled finger touches the sensor,
	/// five other fingers lock it out, its negative button is tapped or it is cancelled.
	/// </summary>
	[Register ("androidx/biometric/BiometricPrompt", DoNotGenerateAcw = true)]
	public partial class BiometricPrompt : Java.Lang.Object
	{
		public const int ErrorLockout = 7;
		public const int ErrorUserCanceled = 10;
		public const int ErrorHwNotPresent = 12;
		public const int ErrorNegativeButton = 13;
		public const int AuthenticationResultTypeBiometric = 2;

		const int FailuresBeforeLockout = 5;

		readonly Android.Content.Context activity;
		readonly IExecutor executor;
		readonly AuthenticationCallback callback;
		AlertDialog dialog;
		int failures;

		/// <summary>The prompt showing on the device, if any.</summary>
		public static BiometricPrompt Showing { get; private set; }

		public BiometricPrompt (AndroidX.Fragment.App.FragmentActivity activity, IExecutor executor, AuthenticationCallback callback)
		{
			if (activity == null)
				throw new Java.Lang.IllegalArgumentException ("FragmentActivity must not be null.");
			this.executor = executor ?? throw new Java.Lang.IllegalArgumentException ("Executor must not be null.");
			this.callback = callback ?? throw new Java.Lang.IllegalArgumentException ("AuthenticationCallback must not be null.");
			this.activity = activity;
		}

		/// <summary>Shows the prompt as a dialog with the info's texts and its negative button.</summary>
		public void Authenticate (PromptInfo info)
		{
			if (info == null)
				throw new Java.Lang.IllegalArgumentException ("PromptInfo cannot be null.");
			Showing?.Close ();
			failures = 0;
			var message = string.Join ("\n", new [] { info.Subtitle, info.Description }.Where (x => !string.IsNullOrEmpty (x)));
			var builder = new AlertDialog.Builder (activity)
				.SetTitle (info.Title)
				.SetMessage (message);
			if (!string.IsNullOrEmpty (info.NegativeButtonText))
				builder.SetNegativeButton (info.NegativeButtonText, (s, e) => End (() => callback.OnAuthenticationError (ErrorNegativeButton, new Java.Lang.String (info.NegativeButtonText))));
			dialog = builder.Create ();
			dialog.CancelEvent += (s, e) => End (() => callback.OnAuthenticationError (ErrorUserCanceled, new Java.Lang.String ("Authentication canceled by user.")));
			// A prompt whose activity went away is no longer there to touch.
			var shown = dialog;
			dialog.DismissEvent += (s, e) => {
				if (Showing == this && dialog == shown)
					Close ();
			};
			Showing = this;
			dialog.Show ();
		}

		/// <summary>
		/// A finger touches the sensor: the enrolled one ends the prompt with success; another is refused and the
		/// prompt stays, until the fifth refusal locks the sensor out.
		/// </summary>
		public void Touch (bool enrolledFinger)
		{
			if (enrolledFinger) {
				End (() => callback.OnAuthenticationSucceeded (new AuthenticationResult (AuthenticationResultTypeBiometric)));
			} else if (++failures < FailuresBeforeLockout) {
				executor.Execute (new Runnable (callback.OnAuthenticationFailed));
			} else {
				End (() => callback.OnAuthenticationError (ErrorLockout, new Java.Lang.String ("Too many attempts. Try again later.")));
			}
		}

		/// <summary>Closes the prompt without telling the callback, as the app's cancelAuthentication does.</summary>
		public void CancelAuthentication () => Close ();

		void End (Action report)
		{
			Close ();
			executor.Execute (new Runnable (report));
		}

		void Close ()
		{
			if (Showing == this)
				Showing = null;
			var shown = dialog;
			dialog = null;
			shown?.Dismiss ();
		}

		/// <summary>Hears how an authentication ended.</summary>
		[Register ("androidx/biometric/BiometricPrompt$AuthenticationCallback", DoNotGenerateAcw = true)]
		public abstract partial class AuthenticationCallback : Java.Lang.Object
		{
			protected AuthenticationCallback ()
			{
			}

			protected AuthenticationCallback (IntPtr javaReference, JniHandleOwnership transfer)
				: base (javaReference, transfer)
			{
			}

			public virtual void OnAuthenticationError (int errorCode, ICharSequence errString)
			{
			}

			public virtual void OnAuthenticationSucceeded (AuthenticationResult result)
			{
			}

			public virtual void OnAuthenticationFailed ()
			{
			}
		}

		/// <summary>What a successful authentication used.</summary>
		[Register ("androidx/biometric/BiometricPrompt$AuthenticationResult", DoNotGenerateAcw = true)]
		public partial class AuthenticationResult : Java.Lang.Object
		{
			internal AuthenticationResult (int authenticationType) => AuthenticationType = authenticationType;

			public int AuthenticationType { get; }
		}

		/// <summary>What the prompt shows.</summary>
		[Register ("androidx/biometric/BiometricPrompt$PromptInfo", DoNotGenerateAcw = true)]
		public partial class PromptInfo : Java.Lang.Object
		{
			PromptInfo (Builder builder)
			{
				Title = builder.title;
				Subtitle = builder.subtitle;
				Description = builder.description;
				NegativeButtonText = builder.negativeButtonText;
				IsConfirmationRequired = builder.confirmationRequired;
				AllowedAuthenticators = builder.allowedAuthenticators;
			}

			public string Title { get; }

			public string Subtitle { get; }

			public string Description { get; }

			public string NegativeButtonText { get; }

			public bool IsConfirmationRequired { get; }

			public int AllowedAuthenticators { get; }

			[Register ("androidx/biometric/BiometricPrompt$PromptInfo$Builder", DoNotGenerateAcw = true)]
			public partial class Builder : Java.Lang.Object
			{
				internal string title;
				internal string subtitle;
				internal string description;
				internal string negativeButtonText;
				internal bool confirmationRequired = true;
				internal int allowedAuthenticators;

				public Builder ()
				{
				}

				public Builder SetTitle (string title)
				{
					this.title = title;
					return this;
				}

				public Builder SetSubtitle (string subtitle)
				{
					this.subtitle = subtitle;
					return this;
				}

				public Builder SetDescription (string description)
				{
					this.description = description;
					return this;
				}

				public Builder SetNegativeButtonText (string negativeButtonText)
				{
					this.negativeButtonText = negativeButtonText;
					return this;
				}

				public Builder SetConfirmationRequired (bool confirmationRequired)
				{
					this.confirmationRequired = confirmationRequired;
					return this;
				}

				/// <summary>The prompt; a title is needed, and a negative button text unless the device credential is allowed.</summary>
				public PromptInfo Build ()
				{
					if (string.IsNullOrEmpty (title))
						throw new Java.Lang.IllegalArgumentException ("Title must be set and non-empty.");
					bool credentialAllowed = (allowedAuthenticators & BiometricManager.IAuthenticators.DeviceCredential) != 0;
					if (!credentialAllowed && string.IsNullOrEmpty (negativeButtonText))
						throw new Java.Lang.IllegalArgumentException ("Negative text must be set and non-empty.");
					if (credentialAllowed && !string.IsNullOrEmpty (negativeButtonText))
						throw new Java.Lang.IllegalArgumentException ("Negative text must not be set if device credential authentication is allowed.");
					return new PromptInfo (this);
				}
			}
		}
	}
}
