// Stand-in for Microsoft.Maui.Essentials (Microsoft.Maui.ApplicationModel.DataTransfer): sharing a file. The device
// has no other apps to share with, so a shared file is copied into the folder "shared" of the device's data folder,
// where it can be looked at.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Microsoft.Maui.ApplicationModel.DataTransfer
{
    public static class Share
    {
        public static Task RequestAsync(ShareFileRequest request)
        {
            if (request?.File == null)
            {
                throw new ArgumentNullException(nameof(request), "A file to share is required.");
            }

            var target = Path.Combine(DeviceFolders.Get("shared"), request.File.FileName);
            File.Copy(request.File.FullPath, target, true);
            return Task.CompletedTask;
        }
    }

    public class ShareFileRequest
    {
        public string Title { get; set; }

        public ShareFile File { get; set; }
    }

    public class ShareFile
    {
        public ShareFile(string fullPath)
        {
            FullPath = fullPath;
            FileName = Path.GetFileName(fullPath);
        }

        public string FullPath { get; }

        public string FileName { get; }
    }
}
