/*
 * Shows a recipient's name, postcode, a QR code decoded from a base64 string and the current date
 * and time in a dialog, then either prints a snapshot of that dialog or saves it to the gallery.
 * The constructor stores its inputs and shows itself through a fragment transaction, while
 * OnSaveInstanceState and OnCreate carry those inputs through a Bundle so they survive recreation.
 * The floating button hides the controls and renders the view to a bitmap. Saving first checks
 * write-storage permission, and OnActivityResult resumes the save or offers the app settings
 * screen.
 */
using AndroidX.Fragment.App;
using Android.Widget;
using Google.Android.Material.FloatingActionButton;
using SelveTor.Droid.CustomWidgets;
using System;
using SelveTor.Droid.HelperUI;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Portable.Utils;
using SelveTor.Droid.HelperGeneral;
using Library.SelveTor.Portable.Enums;
using Android.Net;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using AndroidX.Print;
using Google.Android.Material.ProgressIndicator;
using AndroidX.Core.Content;
using AndroidX.Activity;
using AndroidX.Activity.Result;
using AndroidX.AppCompat.App;
using AndroidX.Activity.Result.Contract;

namespace SelveTor.Droid.Dialogs
{
	/// <summary>
	/// Implements the callback so this same instance receives the results of both launchers
	/// registered in OnCreateView.
	/// </summary>
	public class QRCodeDialog : DialogFragment, IActivityResultCallback
	{
		private Bitmap imageBitmap;
		public bool isPrint;
		private string base64EncodedQrCode;
		private string recipientFirstName;
		private string recipientLastName;
		private string recipientPostcode;
		private readonly string QRDialogTag = "qr_code_dialog";
		private ActivityResultLauncher requestPermissionLauncher;
		private ActivityResultLauncher launchSettingsLauncher;

		/// <summary>
		/// Used when Android recreates the fragment; the fields are then filled from the saved
		/// Bundle in OnCreate.
		/// </summary>
		public QRCodeDialog()
		{
		}

		public QRCodeDialog(bool isPrint, FragmentManager fm, string base64EncodedQrCode, string recipientFirstName, string recipientLastName, string recipientPostcode)
		{
			this.isPrint = isPrint;
			this.base64EncodedQrCode = base64EncodedQrCode;
			this.recipientFirstName = recipientFirstName;
			this.recipientLastName = recipientLastName;
			this.recipientPostcode = recipientPostcode;

			// Any dialog already shown under the same tag is removed in this transaction, so only
			// one stays on screen; adding it to the back stack lets Back pop it.
			var ft = fm.BeginTransaction();
			var prev = fm.FindFragmentByTag(QRDialogTag);
			if (prev != null)
			{
				ft.Remove(prev);
			}
			ft.AddToBackStack(null);

			Show(ft, QRDialogTag);
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			// The Bundle is null on first creation, when the constructor has already set the
			// fields.
			if (savedInstanceState != null)
			{
				isPrint = savedInstanceState.GetBoolean("isPrint");
				base64EncodedQrCode = savedInstanceState.GetString("base64EncodedQrCode");
				recipientFirstName = savedInstanceState.GetString("recipientFirstName");
				recipientLastName = savedInstanceState.GetString("recipientLastName");
				recipientPostcode = savedInstanceState.GetString("recipientPostcode");
			}

			SetStyle(DialogFragment.StyleNoTitle, Resource.Style.DialogTheme);
			Cancelable = true;
		}

		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);

			outState.PutBoolean("isPrint", isPrint);
			outState.PutString("base64EncodedQrCode", base64EncodedQrCode);
			outState.PutString("recipientFirstName", recipientFirstName);
			outState.PutString("recipientLastName", recipientLastName);
			outState.PutString("recipientPostcode", recipientPostcode);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			// Both launchers send their results to OnActivityResult, which re-checks the
			// permission itself rather than reading the result object.
			requestPermissionLauncher = RegisterForActivityResult(new ActivityResultContracts.RequestMultiplePermissions(), this);

			launchSettingsLauncher = RegisterForActivityResult(new ActivityResultContracts.StartActivityForResult(), this);
			View view = inflater.Inflate(Resource.Layout.dialog_qr_code, container, false);

			ImageView ButtonClose = view.FindViewById<ImageView>(Resource.Id.closeImageView);
			ButtonClose.Click += (_, _) => Dismiss();

			view.FindViewById<ImageView>(Resource.Id.QRCodeImageViewLogo).SetImageResource(Resource.Drawable.icon_qrcode_logo);

			HelperUI.FontHelper.SetStyle(Activity, view.FindViewById<TextviewPrimary>(Resource.Id.customerNameTextView), recipientFirstName + " " + recipientLastName, FontSizeType.Small, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);

			HelperUI.FontHelper.SetStyle(Activity, view.FindViewById<TextviewPrimary>(Resource.Id.postCodeTextView), recipientPostcode, FontSizeType.Tiny, FontFaceType.Medium, ColorHelper.DarkGreyHex6C6C6C);

			ImageView imageView = view.FindViewById<ImageView>(Resource.Id.qrCodeImageView);

			// The bitmap is kept in a field and shown as the QR image.
			imageBitmap = ConvertionHelper.ConvertImageBase64ToImage(base64EncodedQrCode);
			imageView.SetImageBitmap(imageBitmap);

			// The time is read when the view is built, so a recreated view shows a new timestamp.
			HelperUI.FontHelper.SetStyle(Activity, view.FindViewById<TextviewPrimary>(Resource.Id.dayDateTimeTextView), FormatJsonModel.FormatDateAndTime(DateTime.Now.ToString()), FontSizeType.ExtremeSmall, FontFaceType.Bold, ColorHelper.RedHexD40918);

			FloatingActionButton fab_print = view.FindViewById<FloatingActionButton>(Resource.Id.fab_print);
			fab_print.SetImageResource(isPrint == true ? Resource.Drawable.icon_printer : Resource.Drawable.icon_export);
			fab_print.Click += (_, _) =>
			{
				// The close button and this button are hidden and the background swapped before
				// any snapshot, so the captured bitmap holds only the card content; they stay
				// hidden while a permission request is pending.
				ButtonClose.Visibility = ViewStates.Gone;
				fab_print.Visibility = ViewStates.Gone;
				view.Background = ContextCompat.GetDrawable(Activity, Resource.Drawable.rectangle_dialog_confirm_bg);

				if (isPrint == true)
				{
					// This path prints immediately and does not dismiss the dialog, unlike
					// ShowPrintSaveDialog.
					Bitmap convertedViewToImage = BitmapHelper.CreateBitmapFromView(view);
					if (convertedViewToImage != null)
					{
						PrintHelper photoPrinter = new PrintHelper(Activity)
						{
							ScaleMode = PrintHelper.ScaleModeFit
						};

						photoPrinter.PrintBitmap("QR Print", convertedViewToImage);
					}
				}
				else
				{
					// Without the permission the request is launched and the save continues in
					// OnActivityResult; otherwise it goes ahead now.
					if (!PermissionRequestHelper.IsPermissionGranted(Activity, Android.Manifest.Permission.WriteExternalStorage))
						requestPermissionLauncher.Launch(new[]
						{
								Android.Manifest.Permission.WriteExternalStorage
						});
					else
						ShowPrintSaveDialog();
				}
			};

			return view;
		}

		private void ShowPrintSaveDialog()
		{
			// Captures the fragment's root view; if no bitmap is produced nothing is printed or
			// saved, but the dialog is still dismissed.
			Bitmap convertedViewToImage = BitmapHelper.CreateBitmapFromView(View);
			if (convertedViewToImage != null)
			{
				if (isPrint == true)
				{
					PrintHelper photoPrinter = new PrintHelper(Activity)
					{
						ScaleMode = PrintHelper.ScaleModeFit
					};

					photoPrinter.PrintBitmap("QR Code Print", convertedViewToImage);
				}
				else
				{
					GalleryHelper.SaveImageToGallery(Activity, convertedViewToImage);
				}
			}

			Dismiss();
		}

		/// <summary>
		/// The argument is ignored; the permission state is read directly, so this works both after
		/// the permission prompt and after returning from settings.
		/// </summary>
		public void OnActivityResult(Java.Lang.Object p0)
		{
			if (PermissionRequestHelper.IsPermissionGranted(Activity, Android.Manifest.Permission.WriteExternalStorage))
				ShowPrintSaveDialog();
			else
			{
				var dialog = AlertHelper.GetDialog(Activity, StringResource.permissions_denied, StringResource.please_enable_storage_permission, Resource.Style.MyDialogTheme);
				AlertHelper.SetPositiveButton(dialog, StringResource.change_permission_settings, () =>
				{
					Intent intent = new Intent();
					intent.SetAction(Android.Provider.Settings.ActionApplicationDetailsSettings);
					// Opens this app's details page in system settings; returning from it calls
					// this method again, which re-shows the alert if the permission is still
					// missing.
					intent.SetData(Android.Net.Uri.FromParts("package", Context.PackageName, null));
					launchSettingsLauncher.Launch(intent);
				});

				// Passing null gives a cancel button that only closes the alert.
				AlertHelper.SetNegativeButton(dialog, StringResource.cancel, null);

				AlertHelper.Show(Activity, dialog);
			}
		}
	}
}
