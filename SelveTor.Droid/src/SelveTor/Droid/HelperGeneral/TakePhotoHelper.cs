/*
 * Helpers for capturing and preparing a proof-of-posting photo. For camera data,
 * CropFrameFromCameraApiData rotates the image a quarter turn and cuts out the part shown inside
 * an on-screen square, scaling view coordinates to bitmap pixels. For a content URI the image is
 * only re-encoded. The photo file lives in an Images folder under the first external cache
 * directory. GetPhotoDirectory creates that folder, GenerateFileUri points at the file,
 * AddImageFlags grants write access to it, and DeleteImagesSavedOnDevice empties the folder.
 */
using System.IO;
using AndroidX.Core.Content;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Views;
using SelveTor.Droid.HelperUI;
using Library.SelveTor.Portable.Utils;
using SelveTor.Droid.General;
using Application = Android.App.Application;
using File = Java.IO.File;
using Uri = Android.Net.Uri;
using Environment = Android.OS.Environment;

namespace SelveTor.Droid.HelperGeneral
{
    class TakePhotoHelper
    {
        private static readonly string FolderName = "Images";
        private static readonly string FileName = "ProofOfPosting.jpg";

        #region API CAMERA

        /// <summary>
        /// Decodes the bytes at device dimensions, rotates the bitmap by 90 degrees and encodes it
        /// again; null input gives null.
        /// </summary>
        private static byte[] FixOrientationCameraAPI(Context context, byte[] data)
        {
            // Rotate
            byte[] finalImage;
            if (data != null)
            {
                using (var rotatedBitmap = BitmapHelper.RotateBitmapByMatrix(ConvertionHelper.ConvertByteArrayToBitmapAtDeviceDimentions(context, data), 90f))
                {
                    finalImage = ConvertionHelper.ConvertBitmapToByteArray(rotatedBitmap);
                }
            }
            else return null;

            return finalImage;
        }

        /// <summary>
        /// Temporary should only used to obtain correct rectangle POD field
        /// </summary>
        /// <returns>The CropFrame.</returns>
        /// <param name="data">Data.</param>
        public static byte[] CropFrameFromCameraApiData(Context context, View squareView, View overlayView, byte[] data)
        {
            if(data != null)
            {
                // The rotated bytes are decoded a second time to get the bitmap that is cropped.
                var rotatedImageData = FixOrientationCameraAPI(context, data);

                using (var rotatedBitmap = ConvertionHelper.ConvertByteArrayToBitmapAtDeviceDimentions(context, rotatedImageData))
                {
                    if (rotatedBitmap == null)
                        return null;
                    
                    // Scale from view pixels to bitmap pixels on each axis. Example: a bitmap 600
                    // px wide under an overlay 1000 px wide gives a horizontal scale of 0.6.
                    var rotatedCameraHeightScale = (float)rotatedBitmap.Height / overlayView.Height;
                    var rotatedCameraWidthScale = (float)rotatedBitmap.Width / overlayView.Width;
                    
                    var squareRect = new Rect();
                    squareView.GetGlobalVisibleRect(squareRect);
                    
                    var overlayViewGlobalRect = new Rect();
                    overlayView.GetGlobalVisibleRect(overlayViewGlobalRect);

                    // The squareView is actually the correct dimenstion being displayed at the screen, and also it has a little margin applied
                    // to force the user to take the picture with enough padding. Now we need to obtain the correct position and dimension on the
                    // actual immage source comming from Camera Api. Remeber that this image has one rotation, a differente dimemsion
                    // from the squareView dimension and may not be at the screen.

                    var relativeStartingSquareViewPortionX = squareRect.Left * rotatedCameraWidthScale;
                    // Y is measured from the overlay's top, while X above uses the square's global
                    // left unchanged. Example with scale 0.6: a square left of 100 and width of
                    // 800 give x 60 and width 480. A square 100 px below the overlay top gives y
                    // equal to 100 times the height scale.
                    var relativeStartingSquareViewPortionY = (squareRect.Top - overlayViewGlobalRect.Top) * rotatedCameraHeightScale;
                    var relativeWidthSquareViewPortion = (squareRect.Right - squareRect.Left) * rotatedCameraWidthScale;
                    var relativeHeightSquareViewPortion = (squareRect.Bottom - squareRect.Top) * rotatedCameraHeightScale;

                    // Five extra rows are added to the height. CreateBitmap throws if the
                    // rectangle, including those rows, extends past the bitmap's edges.
                    using (var croppedBitmap = Bitmap.CreateBitmap(rotatedBitmap, (int)relativeStartingSquareViewPortionX, (int)relativeStartingSquareViewPortionY, (int)relativeWidthSquareViewPortion, (int)relativeHeightSquareViewPortion + 5))
                    {
                        return ConvertionHelper.ConvertBitmapToByteArray(croppedBitmap);
                    }
                }
            }
            return null;
        }
        #endregion

        #region API CONTENT URI
        /// <summary>
        /// This will obtain the image from an Uri
        /// No rotation or Crop frame is proceed here
        /// </summary>
        /// <returns>The image data.</returns>
        /// <param name="uri">Uri.</param>
        public static byte[] FixUriToByteArray(Context context, Android.Net.Uri uri)
        {
            if (uri != null)
            {
                var bitmap = ConvertionHelper.ConvertUriToBitmap(context, uri);
                if (bitmap != null)
                {
                    return ConvertionHelper.ConvertBitmapToByteArray(bitmap);
                }
            }
            return null;
        }

        #endregion

        #region IMAGES
        public static void DeleteImagesSavedOnDevice(Context context)
        {
            // Expects at least one external cache directory, since the first entry is read
            // directly. Deletes only the direct children of the Images folder.
            var directory = new File(context.GetExternalCacheDirs()[0], FolderName);
            if (directory.IsDirectory)
            {
                var children = directory.List();
                if (children != null)
                {
                    for (var i = 0; i < children.Length; i++)
                    {
                        new File(directory, children[i]).Delete();
                    }
                }
            }
        }
        #endregion

        #region Auxiliar

        public static void AddImageFlags (Context context, Intent intent, Uri uri)
        {
            // Lollipop is tested first because the Jelly Bean check also passes there. Between
            // Jelly Bean and Lollipop the URI is also placed in ClipData. Below Jelly Bean nothing
            // is added.
            if (VersionHelper.CheckSystemVersion(BuildVersionCodes.Lollipop))
            {
                intent.AddFlags(ActivityFlags.GrantWriteUriPermission);
            }
            else if (VersionHelper.CheckSystemVersion(BuildVersionCodes.JellyBean))
            {
                intent.ClipData = ClipData.NewUri(context.ContentResolver, "A photo", uri);
                intent.AddFlags(ActivityFlags.GrantWriteUriPermission);
            }
        }

        /// <summary>
        /// Points at the same file name every time; returns null when no photo directory is
        /// available.
        /// </summary>
        public static Android.Net.Uri GenerateFileUri(Context context) {
            Android.Net.Uri uri = null;
            var directory = TakePhotoHelper.GetPhotoDirectory(context);
            if (directory != null)
            {
                var file = new File(directory, FileName);
                if (VersionHelper.CheckSystemVersion(BuildVersionCodes.N))
                {
                    // From Nougat on, a FileProvider URI is used. Its authority is the package
                    // name plus ".provider", which must match a provider declared in the manifest.
                    // Older versions use a plain file URI.
                    uri = FileProvider.GetUriForFile(context, context.ApplicationContext.PackageName+ ".provider", file);
                }
                else {
                    uri = Android.Net.Uri.FromFile(file);
                }
            }

            return uri;
        }

        /// <summary>
        /// Creates the folder when it is missing, and records an analytics event for each reason it
        /// returns null.
        /// </summary>
        public static File GetPhotoDirectory(Context context)
        {
            File result = null;
            if (Environment.ExternalStorageState == Environment.MediaMounted)
            {
                var cacheDirs = context.GetExternalCacheDirs();
                if(cacheDirs != null && cacheDirs.Length != 0) 
                {
                    result = new File(cacheDirs[0].ToString(), FolderName);
                    if (!result.Exists()) { result.Mkdirs(); }
                }
                else {
                    MsAppCentreAnalyticsHelper.TrackEvent(typeof(TakePhotoHelper),"Cache Dir is null or empty");
                }
            }
            else {
                MsAppCentreAnalyticsHelper.TrackEvent(typeof(TakePhotoHelper), "External storoge state is NOT media mounted");
            }

            return result;

        }
        #endregion
    }
}
