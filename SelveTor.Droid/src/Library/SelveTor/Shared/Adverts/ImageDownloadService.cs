using System.Threading.Tasks;
using SelveTor.Droid.HelperGeneral;

namespace Library.SelveTor.Shared.Adverts
{
    public class ImageDownloadService
    {
        /// <summary>
        /// The image id is used directly as the download address, fetched with the app's client.
        /// </summary>
        public async Task<byte[]> DownloadAsync(string imageId)
        {
            return await HttpClientHelper.Instance.GetByteArrayAsync(imageId);
        }
    }
}
