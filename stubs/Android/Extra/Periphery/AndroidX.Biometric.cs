// Stand-in for the Android platform (AndroidX Biometric): AndroidX.Biometric. This device has no biometric hardware
// and no screen lock: asking whether the user can authenticate answers no hardware (biometrics only) or none enrolled
// (when the device credential is allowed too), and a prompt ends at once with the no-hardware error.

using System;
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

		/// <summary>
		/// Whether the user can authenticate with the authenticator types: there is no biometric hardware here, and with
		/// the device credential allowed, no screen lock is set up.
		/// </summary>
		public int CanAuthenticate (int authenticators)
			=> (authenticators & IAuthenticators.DeviceCredential) != 0 ? BiometricErrorNoneEnrolled : BiometricErrorNoHardware;
	}

	/// <summary>The system's prompt to authenticate; on this device it ends at once with ErrorHwNotPresent.</summary>
	[Register ("androidx/biometric/BiometricPrompt", DoNotGenerateAcw = true)]
	public partial class BiometricPrompt : Java.Lang.Object
	{
		public const int ErrorLockout = 7;
		public const int ErrorHwNotPresent = 12;
		public const int ErrorNegativeButton = 13;

		readonly IExecutor executor;
		readonly AuthenticationCallback callback;

		public BiometricPrompt (AndroidX.Fragment.App.FragmentActivity activity, IExecutor executor, AuthenticationCallback callback)
		{
			if (activity == null)
				throw new Java.Lang.IllegalArgumentException ("FragmentActivity must not be null.");
			this.executor = executor ?? throw new Java.Lang.IllegalArgumentException ("Executor must not be null.");
			this.callback = callback ?? throw new Java.Lang.IllegalArgumentException ("AuthenticationCallback must not be null.");
		}

		/// <summary>Shows the prompt; here the callback hears, on the executor, that there is no biometric hardware.</summary>
		public void Authenticate (PromptInfo info)
		{
			if (info == null)
				throw new Java.Lang.IllegalArgumentException ("PromptInfo cannot be null.");
			executor.Execute (new Runnable (() => callback.OnAuthenticationError (ErrorHwNotPresent, new Java.Lang.String ("This device does not have a biometric sensor"))));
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
