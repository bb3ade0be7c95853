/*
 * Shows a label preview in a web view and lets the user either print it or save it to the gallery,
 * chosen by a flag passed through the fragment arguments. NewInstance packs the values into a
 * Bundle, OnCreate unpacks them, and OnCreateView builds the view and its single action button.
 * The preview content comes from the PDF label bytes held by the shared progress model, which the
 * inner web view client injects into the page once it has loaded. Saving goes through a storage
 * permission request, and both the print and save paths render the dialog's own view to a bitmap.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using AndroidX.Print;
using Google.Android.Material.FloatingActionButton;
using Library.SelveTor.Portable.Models.SendAnItem;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Utils;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using System;
using System.Collections.Generic;

namespace SelveTor.Droid.Dialogs
{
    public class PrintSaveLabelDialog : DialogFragment
    {
        /// <summary>
        /// Bundle keys; each must match between NewInstance and OnCreate.
        /// </summary>
        private const string isPrintDialogString = "isPrintDialogString";
        private const string isLabelDialogString = "isLabelDialogString";
        private const string labelDateTimeString = "labelDateTimeString";
        private const string svgOrImageDataConstString = "svgOrImageDataConstString";

        /// <summary>
        /// Created in OnCreateView because it needs the host Activity.
        /// </summary>
        private PermissionRequestHelper permissionRequestHelper;

        private bool isPrintDialog;
        private bool isLabel;

        private string labelDateTime;

        private string svgOrImageDataString;

        private WebView _webView;

        private const int RequestPermissionWriteExternalStorage = 1;
        private const int RequestCodeStorageSettings = 1;

        /// <summary>
        /// Values go into the fragment's arguments Bundle rather than into fields, so they are kept
        /// when Android recreates the fragment; OnCreate reads them back.
        /// </summary>
        public static PrintSaveLabelDialog NewInstance(bool isPrintDialog, bool isLabel, string labelDateTime, string svgOrImageDataString)
        {
            PrintSaveLabelDialog dialog = new PrintSaveLabelDialog();

            Bundle bundle = new Bundle();
            bundle.PutBoolean(isPrintDialogString, isPrintDialog);
            bundle.PutString(labelDateTimeString, labelDateTime);
            bundle.PutString(svgOrImageDataConstString, svgOrImageDataString);

            dialog.Arguments = bundle;
            return dialog;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // A missing boolean reads as false, in which case the dialog behaves as a save dialog.
            isPrintDialog = Arguments.GetBoolean(isPrintDialogString);
            labelDateTime = Arguments.GetString(labelDateTimeString);
            svgOrImageDataString = Arguments.GetString(svgOrImageDataConstString);
        }

        //Set layout on the dialog
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            View view = inflater.Inflate(Resource.Layout.print_save_dialog, container, false);
            permissionRequestHelper = new PermissionRequestHelper(Activity);

            ImageView ImageviewClose = view.FindViewById<ImageView>(Resource.Id.ImageviewClose);
            ImageviewClose.SetImageResource(Resource.Drawable.cross_popup_dialog_selector);
            ImageviewClose.Click += (sender, e) => Dismiss();

            var imageViewBytes = System.Text.Encoding.UTF8.GetString(SendAnItemProgressModel.Instance.PdfLabelBinary);

            _webView = view.FindViewById<WebView>(Resource.Id.webView);
            _webView.SetOnTouchListener(new WebviewTouchListenerUnscrollable());
            // JavaScript is needed because both the reload in OnResume and the script injected by
            // CustomWebViewClient run as javascript: URLs.
            _webView.Settings.JavaScriptEnabled = true;
            _webView.Settings.AllowFileAccessFromFileURLs = true;
            _webView.Settings.AllowUniversalAccessFromFileURLs = true;
            _webView.Settings.BuiltInZoomControls = true;
            _webView.SetWebChromeClient(new WebChromeClient());
            _webView.SetWebViewClient(new CustomWebViewClient());
            TextviewPrimary TextViewDateAndTime = view.FindViewById<TextviewPrimary>(Resource.Id.TextViewDateAndTime);
            // The timestamp shown is the moment the view is built, not labelDateTime.
            TextViewDateAndTime.Text = FormatJsonModel.FormatDateAndTime(DateTime.Now.ToString());

            FloatingActionButton FabPrint = view.FindViewById<FloatingActionButton>(Resource.Id.Fab);
            FabPrint.SetImageResource(isPrintDialog ? Resource.Drawable.print_action_button_selector : Resource.Drawable.download_action_button_selector);
            FabPrint.Click += (sender, e) =>
            {
                // The close icon and the button are hidden, and a solid background is set, before
                // the view becomes a bitmap, so the captured image shows only the label content.
                ImageviewClose.Visibility = ViewStates.Gone;
                FabPrint.Visibility = ViewStates.Gone;
                view.Background = ContextCompat.GetDrawable(Activity, Resource.Color.theme_secondary);

                if (isPrintDialog)
                {
                    PrintHelper printHelper = new PrintHelper(Activity);
                    printHelper.ScaleMode = PrintHelper.ScaleModeFit;

                    // Printing happens here and the dialog is dismissed below. The save path does
                    // not dismiss here; it waits for the permission flow.
                    printHelper.PrintBitmap("Label Print", ConvertionHelper.ConvertViewToBitmap(view));
                }
                else
                {
                    List<string[]> permissionSets = new List<string[]>
                    {
                        new string[] { Manifest.Permission.WriteExternalStorage, string.Format(StringResource.blank_permission_is_needed_to_blank, StringResource.storage, StringResource.save_images_to_your_gallery)}
                    };

                    // If the helper reports permission as available, saving runs now. Otherwise
                    // the answer arrives in OnRequestPermissionsResult, which calls the same
                    // method.
                    if (permissionRequestHelper.RequestPermission(RequestPermissionWriteExternalStorage, permissionSets))
                    {
                        SaveImageToGalleryIfPermissionIsGranted();
                    }
                }
                if (isPrintDialog)
                {
                    Dismiss();
                }
            };
            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            // Reloading on every resume loads the page again, which fires OnPageFinished and
            // injects the label data once more.
            _webView.LoadUrl("javascript:window.location.reload( true )");
        }

        public override void OnPause()
        {
            base.OnPause();
            _webView.ClearCache(true);
        }

        private class CustomWebViewClient : WebViewClient
        {
            public override void OnPageFinished(WebView view, string url)
            {
                base.OnPageFinished(view, url);
                // The label bytes are decoded as UTF-8 text and placed directly into the script as
                // the data argument, so the stored bytes must already form a valid JavaScript
                // expression.
                string javascript = "javascript: PDFJS.getDocument({data: " + System.Text.Encoding.UTF8.GetString(SendAnItemProgressModel.Instance.PdfLabelBinary) + "});";
                view.LoadUrl(javascript);
            }
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            if (requestCode == RequestPermissionWriteExternalStorage)
            {
                SaveImageToGalleryIfPermissionIsGranted();
            }
        }

        /// <summary>
        /// Runs on return from the app settings screen. Only an OK result closes the dialog; any
        /// other result leaves it open.
        /// </summary>
        public override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (resultCode == Result.Ok)
            {
                Dismiss();
            }
        }

        private void SaveImageToGalleryIfPermissionIsGranted()
        {
            if (PermissionRequestHelper.IsPermissionGranted(Activity, Manifest.Permission.WriteExternalStorage))
            {
                ShowPrintSaveDialog(isPrintDialog);
            }
            else
            {
                // The controls hidden for capture are shown again, so the user can retry or close
                // the dialog after permission is refused.
                View.FindViewById(Resource.Id.ImageviewClose).Visibility = ViewStates.Visible;
                View.FindViewById(Resource.Id.Fab).Visibility = ViewStates.Visible;
                var builder = AlertHelper.GetDialog(Activity, StringResource.permissions_denied, StringResource.please_enable_storage_permission,
                    Resource.Style.AlertDialogTheme);
                AlertHelper.SetPositiveButton(builder, StringResource.change_permission_settings, () =>
                {
                    Intent intent = new Intent();
                    intent.SetAction(Android.Provider.Settings.ActionApplicationDetailsSettings);
                    Android.Net.Uri uri = Android.Net.Uri.FromParts("package", Context.PackageName, null);
                    intent.SetData(uri);
                    // Opens this app's details page in settings so the user can grant storage
                    // access; the result comes back to OnActivityResult.
                    StartActivityForResult(intent, RequestCodeStorageSettings);
                });
                AlertHelper.SetNegativeButton(builder, StringResource.cancel, null);
                AlertHelper.Show(Activity, builder);
            }
        }

        /// <summary>
        /// Turns the current fragment view, with its controls still hidden, into a bitmap, then
        /// prints or saves it and dismisses the dialog in either case.
        /// </summary>
        private void ShowPrintSaveDialog(bool isPrintDialog)
        {
            if (isPrintDialog)
            {
                PrintHelper printHelper = new PrintHelper(Activity);
                printHelper.ScaleMode = PrintHelper.ScaleModeFit;

                printHelper.PrintBitmap("Label Print", ConvertionHelper.ConvertViewToBitmap(View));
            }
            else
            {
                GalleryHelper.SaveImageToGallery(Activity, ConvertionHelper.ConvertViewToBitmap(View));
            }
            Dismiss();
        }
    }
}
