using System;
using System.IO;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Uri = Android.Net.Uri;

namespace SelveTor.Droid.HelperUI
{
    public static class ConvertionHelper
    {
        /// <summary>
        /// Converts density-independent pixels to whole pixels on this device's screen; the
        /// fraction is dropped.
        /// </summary>
        public static int DensityToPixels(this Context context, float densityPixels)
        {
            return (int) TypedValue.ApplyDimension(ComplexUnitType.Dip, densityPixels, context.Resources.DisplayMetrics);
        }

        /// <summary>
        /// Decodes image bytes (PNG, JPEG ...); null for null bytes or bytes that are not an image.
        /// </summary>
        public static Bitmap ConvertByteArrayToBitmap(byte[] byteArray)
        {
            if (byteArray == null)
            {
                return null;
            }

            return BitmapFactory.DecodeByteArray(byteArray, 0, byteArray.Length);
        }

        /// <summary>
        /// Decodes the image and scales it to width x height pixels, whatever its proportions.
        /// </summary>
        public static Bitmap ConvertByteArrayToBitmap(byte[] byteArray, int width, int height)
        {
            var bitmap = ConvertByteArrayToBitmap(byteArray);
            return bitmap == null ? null : Bitmap.CreateScaledBitmap(bitmap, width, height, true);
        }

        /// <summary>
        /// Decodes the image at a size close to the screen's: a large photo is halved (as often as
        /// it can be while staying at least as large as the screen) to save memory.
        /// </summary>
        public static Bitmap ConvertByteArrayToBitmapAtDeviceDimentions(Context context, byte[] byteArray)
        {
            if (byteArray == null)
            {
                return null;
            }

            var options = new BitmapFactory.Options { InJustDecodeBounds = true };
            BitmapFactory.DecodeByteArray(byteArray, 0, byteArray.Length, options);

            var metrics = context.Resources.DisplayMetrics;
            var sampleSize = 1;
            // The sample size is a power of two, as the decoder rounds it down to one.
            while (options.OutWidth / (sampleSize * 2) >= metrics.WidthPixels
                   && options.OutHeight / (sampleSize * 2) >= metrics.HeightPixels)
            {
                sampleSize *= 2;
            }

            options.InJustDecodeBounds = false;
            options.InSampleSize = sampleSize;
            return BitmapFactory.DecodeByteArray(byteArray, 0, byteArray.Length, options);
        }

        /// <summary>
        /// Decodes the image with each side divided by factor (1 keeps the full size).
        /// </summary>
        public static Bitmap ConvertByteArrayToBitmapScaledByFactor(this byte[] byteArray, int factor)
        {
            var options = new BitmapFactory.Options { InSampleSize = factor };
            return BitmapFactory.DecodeByteArray(byteArray, 0, byteArray.Length, options);
        }

        /// <summary>
        /// Encodes the bitmap as a PNG image.
        /// </summary>
        public static byte[] ConvertBitmapToByteArray(Bitmap bitmap)
        {
            using (var stream = new MemoryStream())
            {
                bitmap.Compress(Bitmap.CompressFormat.Png, 100, stream);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Draws the view, at its current size, into a new bitmap (for printing or saving a label).
        /// </summary>
        public static Bitmap ConvertViewToBitmap(View view)
        {
            var bitmap = Bitmap.CreateBitmap(view.Width, view.Height, Bitmap.Config.Argb8888);
            var canvas = new Canvas(bitmap);
            view.Draw(canvas);
            return bitmap;
        }

        /// <summary>
        /// Decodes a base64-encoded image (such as a QR code sent by the server).
        /// </summary>
        public static Bitmap ConvertImageBase64ToImage(string base64Image)
        {
            return ConvertByteArrayToBitmap(Convert.FromBase64String(base64Image));
        }

        /// <summary>
        /// Reads the image at uri (a picked or captured photo); null when it cannot be opened.
        /// </summary>
        public static Bitmap ConvertUriToBitmap(Context context, Uri uri)
        {
            using (var input = context.ContentResolver.OpenInputStream(uri))
            {
                if (input == null)
                {
                    return null;
                }

                using (var bytes = new MemoryStream())
                {
                    input.CopyTo(bytes);
                    return ConvertByteArrayToBitmap(bytes.ToArray());
                }
            }
        }
    }
}
