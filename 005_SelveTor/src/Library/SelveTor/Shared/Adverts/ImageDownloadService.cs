using System.Net;
using System.Threading.Tasks;

namespace Library.SelveTor.Shared.Adverts
{
    public class ImageDownloadService
    {
        /// <summary>
        /// The image id is used directly as the download address.
        /// </summary>
        public async Task<byte[]> DownloadAsync(string imageId)
        {
            using (var webClient = new WebClient())
            {
                return await webClient.DownloadDataTaskAsync(imageId);
            }
        }
    }
}
