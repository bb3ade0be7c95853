using Android.Graphics;
using Library.SelveTor.Portable.SharedResources;

namespace Library.SelveTor.Portable.Utils
{
    /// <summary>
    /// Saves images the user asks to keep into the device's shared pictures folder and tells them
    /// whether it worked.
    /// </summary>
    public static class GalleryHelper
    {
        /// <summary>
        /// One toast always shows, saying whether the save worked; a null bitmap gives the
        /// not-saved message.
        /// </summary>
        public static void SaveImageToGallery(Activity activity, Bitmap bitmap)
        {
            bool saved = false;

            if (bitmap != null)
            {
                try
                {
                    var folder = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures).AbsolutePath;
                    // Creates the pictures folder if it is missing and does nothing if it exists.
                    Directory.CreateDirectory(folder);

                    // Names go down to the second, and FileMode.Create replaces a file that
                    // already has the same name.
                    var path = System.IO.Path.Combine(folder, $"SelveTor_{DateTime.Now:yyyyMMdd_HHmmss}.png");
                    using (var stream = new FileStream(path, FileMode.Create))
                    {
                        // PNG is lossless, so the quality of 100 has no effect.
                        saved = bitmap.Compress(Bitmap.CompressFormat.Png, 100, stream);
                    }
                }
                catch (IOException)
                {
                    saved = false;
                }
            }

            Toast.MakeText(activity, saved ? StringResource.saved_image_to_device : StringResource.image_not_saved, ToastLength.Short).Show();
        }
    }
}
