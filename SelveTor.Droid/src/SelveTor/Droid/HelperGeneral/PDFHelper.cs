/*
 * Writes PDF bytes to the external cache directory and offers them in a chooser of PDF viewers.
 * ShowPdf saves through SavePDFOnDevice, then builds a Uri for the same file name through
 * GenerateFileUri, so both must resolve the same directory. Each failure shows an alert dialog,
 * which requires the context to be an Activity.
 */
using Android.Content;
using Android.Net;
using Android.OS;
using Library.SelveTor.Portable.SharedResources;
using SelveTor.Droid.HelperUI;
using System;
using System.IO;
using AndroidX.Core.Content;
using Exception = System.Exception;

namespace SelveTor.Droid.HelperGeneral
{
    class PDFHelper
    {
        public const string CertificateOfPostingFileName = "SelveTor Certificate of Posting.pdf";
        public const string ShippingLabelFileName = "ShippingLabel.pdf";

        public static void ShowPdf(Context context, byte[] pdfLabelBinary, string fileName)
        {
            if (SavePDFOnDevice(context, pdfLabelBinary, fileName))
            {
                Intent shareIntent = new Intent(Intent.ActionView);
                // Grants the chosen viewer read access to the content Uri; without it a
                // FileProvider Uri cannot be opened by another app.
                shareIntent.SetFlags(ActivityFlags.GrantReadUriPermission);

                Android.Net.Uri uri = GenerateFileUri(context, fileName);
                shareIntent.SetDataAndType(uri, "application/pdf");

                // A null result means no installed app handles PDFs, so an alert is shown instead
                // of the chooser.
                if (shareIntent.ResolveActivity(context.PackageManager) != null)
                {
                    try
                    {
                        context.StartActivity(Intent.CreateChooser(shareIntent, StringResource.open_pdf_file));
                    }
                    catch (Exception)
                    {
                        AlertHelper.ShowOkDialog(
                            (Android.App.Activity)context,
                            StringResource.error,
                            StringResource.cannot_open_or_share_created_);
                    }
                }
                else
                {
                    AlertHelper.ShowOkDialog(
                    (Android.App.Activity)context,
                    null,
                    StringResource.your_phone_might_not_support_pdf_);
                }
            }
        }

        public static string PDFFilenameFromString(string fileBaseName)
        {
            // The base name fills the format placeholder of the certificate file name resource.
            return string.Format(StringResource.selvetor_certificate_of_posting_, fileBaseName);
        }

        static bool SavePDFOnDevice(Context context, byte[] buffer, string fileName)
        {
            try
            {
                var storagePath = StorageHelper.GetExternalCacheDirectory(context);
                var path = Path.Combine(storagePath.AbsolutePath, fileName);

                // A file with the same name is replaced, so repeated saves keep only the latest
                // bytes.
                if (File.Exists(path))
                {
                    File.Delete(path);
                }

                File.WriteAllBytes(path, buffer);

                storagePath.Dispose();

                return true;
            }
            catch (Exception)
            {
                // On any failure the user sees an alert and the method returns false, so ShowPdf
                // stops without opening anything.
                AlertHelper.ShowOkDialog((Android.App.Activity)context, message: StringResource.unable_to_save_pdf_file);
            }
            return false;
        }

        static Android.Net.Uri GenerateFileUri(Context context, string fileName)
        {
            Android.Net.Uri uri = null;
            var cacheDir = StorageHelper.GetExternalCacheDirectory(context);

            // With no cache directory the Uri stays null and is still passed to SetDataAndType.
            if (cacheDir != null)
            {
                Java.IO.File downloadPath = new Java.IO.File(cacheDir, fileName);

                // From Android N on, a content Uri from FileProvider is used; the authority is the
                // package name plus ".provider" and must match a provider declared in the
                // manifest, or GetUriForFile throws. Older versions get a plain file Uri.
                if (VersionHelper.CheckSystemVersion(BuildVersionCodes.N))
                {
                    uri = FileProvider.GetUriForFile(context, context.ApplicationContext.PackageName + ".provider", downloadPath);
                }
                else
                {
                    uri = Android.Net.Uri.FromFile(downloadPath);
                }
            }

            return uri;
        }
    }
}
