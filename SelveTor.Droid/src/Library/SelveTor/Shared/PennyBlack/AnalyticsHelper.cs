/*
 * Builds EventData records for video-related analytics, with one factory per event title. Each
 * factory puts a single "VideoID" entry in Data whose value joins id and title with '#'. For
 * example, id "42" and title "Intro" give "42#Intro". A null id or title concatenates as empty
 * text, so null and null give "#".
 */
using Library.SelveTor.Portable.Utils;
using System.Collections.Generic;

namespace Library.SelveTor.Shared.PennyBlack
{
    public class AnalyticsHelper
    {
        public static EventData CreateSenderViewedVideoData(string videoId, string videoTitle)
        {
            return new EventData
            {
                Title = "SenderViewedVideo", 
                Data = new Dictionary<string, string>() { { "VideoID", videoId + "#" + videoTitle } }
            };
        }

        public static EventData CreateSenderAbortedSendData(string videoId, string videoTitle)
        {
            return new EventData
            {
                Title = "SenderAbortedSend",
                Data = new Dictionary<string, string>() { { "VideoID", videoId + "#" + videoTitle } }
            };
        }

        public static EventData CreateReceiverViewedVideoData(string videoId, string videoTitle)
        {
            return new EventData
            {
                Title = "ReceiverViewedVideo",
                Data = new Dictionary<string, string>() { { "VideoID", videoId + "#" + videoTitle } }
            };
        }

        /// <summary>
        /// Has no video to report, so the value is fixed at "#N/A" to keep the same key as the
        /// other events.
        /// </summary>
        public static EventData CreateWrongBarcodeScannedData()
        {
            return new EventData
            {
                Title = "WrongBarcodeScanned",
                Data = new Dictionary<string, string>() { { "VideoID", "#N/A" } }
            };
        }

        public static EventData CreateDefaultVideoViewed(string videoId, string videoTitle)
        {
            return new EventData
            {
                Title = "DefaultVideoViewed",
                Data = new Dictionary<string, string>() { { "VideoID", videoId + "#" + videoTitle } }
            };
        }
    }
}
