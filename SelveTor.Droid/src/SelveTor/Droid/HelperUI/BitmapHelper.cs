/*
 * Bitmap utilities: snapshot a view into an ARGB_8888 bitmap, rotate a bitmap with a matrix, turn
 * a photo upright from its EXIF orientation tag, and decode a byte array at reduced size.
 * FixRotationBitmap reads the tag and hands the angle to RotateBitmapByMatrix. DecodeSampledBitmap
 * decodes twice, first bounds only, so CalculateInSampleSize can choose a power-of-two reduction
 * from the real dimensions.
 */
namespace SelveTor.Droid.HelperUI;

using System;
using System.IO;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.Net;
using Android.OS;
using Android.Views;
using SelveTor.Droid.HelperGeneral;
using Library.SelveTor.Portable.Utils;

public class BitmapHelper
{
    public static Bitmap CreateBitmapFromView(View view)
    {
        if (view == null)
        {
            return null;
        }

        // The view must already be laid out, because Bitmap.CreateBitmap rejects a zero width or
        // height.
        Bitmap bitmap = Bitmap.CreateBitmap(view.Width, view.Height, Bitmap.Config.Argb8888);

        if (bitmap != null)
        {
            Canvas canvas = new(bitmap);
            view.Draw(canvas);
        }

        return bitmap;
    }

    public static Bitmap RotateBitmapByMatrix(Bitmap bitmap, float angle)
    {
        Matrix matrix = new();
        matrix.PreRotate(angle);

        // Builds a new bitmap from the whole source with the rotation applied, so 90 or 270 swaps
        // width and height. The source bitmap is not recycled here.
        Bitmap resizedBitmap = Bitmap.CreateBitmap(bitmap, 0, 0, bitmap.Width, bitmap.Height, matrix, false);
        matrix.Dispose();
        matrix = null;

        return resizedBitmap;
    }

    public static Bitmap FixRotationBitmap(Context context, Bitmap bitmap, Android.Net.Uri uri)
    {
        try
        {
            ExifInterface exif;

            if (VersionHelper.CheckSystemVersion(BuildVersionCodes.N))
            {
                using Stream inputStream = context.ContentResolver.OpenInputStream(uri);
                exif = new ExifInterface(inputStream);
            }
            else
            {
                exif = new ExifInterface(uri.Path);
            }

            // A missing tag reads as Undefined. Only the three rotations change the bitmap; every
            // other value returns it as given, and so does any exception, which is only reported.
            switch ((Orientation)exif.GetAttributeInt(ExifInterface.TagOrientation, (int)Orientation.Undefined))
            {
                case Orientation.Rotate180:
                    bitmap = RotateBitmapByMatrix(bitmap, 180);
                    break;
                case Orientation.Rotate90:
                    bitmap = RotateBitmapByMatrix(bitmap, 90);
                    break;
                case Orientation.Rotate270:
                    bitmap = RotateBitmapByMatrix(bitmap, 270);
                    break;

                case Orientation.Normal:
                    break;
                case Orientation.FlipHorizontal:
                    break;
                case Orientation.Undefined:
                    break;
            }
        }
        catch (Exception ex)
        {
            MsAppCentreAnalyticsHelper.TrackException(typeof(BitmapHelper), ex, "FixRotationBitmap");
        }

        return bitmap;
    }

    public static Bitmap DecodeSampledBitmap(byte[] data, int reqWidth, int reqHeight)
    {
        var options = new BitmapFactory.Options { InJustDecodeBounds = true };
        BitmapFactory.DecodeByteArray(data, 0, data.Length, options);
        // The bounds-only decode returns no pixels but fills OutWidth and OutHeight, which this
        // reads. On older systems it also sets purge options on the same object, which the second
        // decode then uses.
        options.InSampleSize = CalculateInSampleSize(options, reqWidth, reqHeight);
        options.InJustDecodeBounds = false;

        return BitmapFactory.DecodeByteArray(data, 0, data.Length, options);
    }

    private static int CalculateInSampleSize(BitmapFactory.Options options, int reqWidth, int reqHeight)
    {
        int height = options.OutHeight;
        int width = options.OutWidth;
        int inSampleSize = 1;

        if (!VersionHelper.CheckSystemVersion(BuildVersionCodes.Kitkat))
        {
            options.InPurgeable = true;
            options.InInputShareable = true;
        }

        // Doubles while both halves still exceed the request. For 4000×3000 with a 1000×750
        // request, the halves are 2000×1500, so the size goes 1 to 2. At 2, 1500/2 is 750, which
        // is not above 750, so the result is 2 and a 2000×1500 image.
        if (height > reqHeight || width > reqWidth)
        {
            int halfHeight = height / 2;
            int halfWidth = width / 2;

            while ((halfHeight / inSampleSize) > reqHeight && (halfWidth / inSampleSize) > reqWidth)
            {
                inSampleSize *= 2;
            }
        }

        return inSampleSize;
    }
}
