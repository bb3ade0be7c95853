/*
 * Collection status strings in two groups, separated by a blank line. Each value is spelled
 * exactly like its constant's name.
 */
namespace SelveTor.Droid.JourneyConsumerCollections
{
    public static class CollectionStatus
    {
        public const string Attempted = "Attempted";
        public const string Failed = "Failed";
        public const string NotCollected = "NotCollected";
        public const string Collected = "Collected";

        public const string Pending = "Pending";
        public const string Created = "Created";
        public const string OrderPlaced = "OrderPlaced";
        public const string Cancelled = "Cancelled";
        public const string Processing = "Processing";
    }
}
