/*
 * Writes image bytes to a PNG in the app cache directory, then opens the platform share sheet for
 * that file; it also removes tagged images from the cache. File names combine an identifier, an
 * optional _PoD_ or _Sig_ tag and today's date, so sharing the same item twice in one day
 * overwrites one file.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Microsoft.Maui.Storage;

namespace Library.SelveTor.Portable.Utils
{
    public static class TrackingResultsPoDHelper
    {
        /// <summary>
        /// Mail piece AB123 shared as a signature becomes AB123_Sig_ plus today's dd-MM-yy date
        /// plus .png. The write runs on a worker thread and is awaited so the file exists before
        /// sharing.
        /// </summary>
        public static async Task ShareContent(byte[] imageToShareBytes, string mailPieceId, bool isSignature)
        {
            //name it just incase we want to do something different in future
            string fileName = mailPieceId;
            fileName += isSignature ? "_Sig_" : "_PoD_";
            fileName += $"{DateTime.Today:dd-MM-yy}.png";
            var filePath = Path.Combine(FileSystem.CacheDirectory, fileName);

            await Task.Run(() =>
            {
                File.WriteAllBytes(filePath, imageToShareBytes);
            });

            await Share.RequestAsync(new ShareFileRequest
            {
                File = new ShareFile(filePath),
            });
        }

        /// <summary>
        /// No tag is added, so these files match the cleanup pattern only if the identifier itself
        /// contains _PoD_ or _Sig_.
        /// </summary>
        public static async Task ShareContent(byte[] imageToShareBytes, string shipmentIdentifier)
        {
            string fileName = shipmentIdentifier;
            fileName += $"{DateTime.Today:dd-MM-yy}.png";
            var filePath = Path.Combine(FileSystem.CacheDirectory, fileName);

            await Task.Run(() =>
            {
                File.WriteAllBytes(filePath, imageToShareBytes);
            });

            await Share.RequestAsync(new ShareFileRequest
            {
                File = new ShareFile(filePath)
            });
        }

        /// <summary>
        /// Directory.GetFiles returns full paths, and Path.Combine with a rooted second argument
        /// yields that same path. A file that fails to delete is skipped so the rest are still
        /// removed.
        /// </summary>
        public static void CleanUpCachedFiles()
        {
            var regexRule = new Regex(@"(.*_PoD_.*\.png)|(.*_Sig_.*\.png)", RegexOptions.IgnoreCase);
            var existingCachedFiles = Directory.GetFiles(FileSystem.CacheDirectory);

            foreach (var file in existingCachedFiles)
            {
                //if part of the filename is _PoD_ or _Sig_ and ends in .png
                if (regexRule.IsMatch(file))
                {
                    try
                    {
                        File.Delete(Path.Combine(FileSystem.CacheDirectory, file));
                    }
                    catch (Exception)
                    {
                        //No action needed, we'd rather just carry on with other files as a clean up is not essential.
                    }
                }
            }
        }
    }
}
