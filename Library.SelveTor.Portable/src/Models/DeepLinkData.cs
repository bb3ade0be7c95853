using Library.SelveTor.Portable.Enums;

namespace Library.SelveTor.Portable.Models
{
    /// <summary>
    /// Where a deep link leads: the page type, the path or item reference taken from the URL, and
    /// any extra value such as a confirmation token. Set once in the constructor.
    /// </summary>
    public class DeepLinkData
    {
        public DeepLinkData(DeepLinkPageType deepLinkPageType, string path, string data)
        {
            DeepLinkPageType = deepLinkPageType;
            Path = path;
            Data = data;
        }

        public DeepLinkPageType DeepLinkPageType { get; }

        public string Path { get; }

        public string Data { get; }
    }
}
