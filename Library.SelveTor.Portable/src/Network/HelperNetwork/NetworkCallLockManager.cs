/*
 * Throttles three kinds of network work with time-based gates: device registration, tracking of
 * single mail pieces keyed by id, and upload service setup. Each Is...InProgress call checks and
 * claims its gate under a lock. When the gate is free or its stamp is at least 120 seconds old, it
 * stamps the current UTC time and returns false, telling the caller to proceed; otherwise it
 * returns true. The matching Set...NotInProgress call clears the stamp so the next check proceeds
 * at once; without it the gate reopens by itself after 120 seconds.
 */
using System;
using System.Collections.Generic;

namespace Library.SelveTor.Portable.Network.HelperNetwork
{
    /// <summary>
    /// Used to help prevent the app from spamming the API's with unnecessary calls
    /// </summary>
    public static class NetworkCallLockManager
    {
        #region DeviceRegistrationInProgress
        private const double _deviceRegistrationIntervalSeconds = 120;
        private static readonly object _deviceRegistrationLock = new object();
        private static DateTime? _deviceRegistrationTimeStamp;

        /// <summary>
        /// Example: a first call at 0 s returns false and stamps; a call at 60 s returns true; a
        /// call at 125 s returns false and stamps again.
        /// </summary>
        public static bool IsDeviceRegistrationInProgress()
        {
            lock (_deviceRegistrationLock)
            {
                if (_deviceRegistrationTimeStamp == null || (_deviceRegistrationTimeStamp != null && (DateTime.UtcNow - _deviceRegistrationTimeStamp)?.TotalSeconds >= _deviceRegistrationIntervalSeconds))
                {
                    _deviceRegistrationTimeStamp = DateTime.UtcNow;

                    return false;
                }

                return true;
            }
        }

        public static void SetDeviceRegistrationIsNotInProgress()
        {
            lock (_deviceRegistrationLock)
            {
                _deviceRegistrationTimeStamp = null;
            }
        }
        #endregion

        #region MailPieceTrackInProgress
        private const double _mailPieceTrackIntervalSeconds = 120;
        private static readonly object _mailPieceTrackLock = new object();
        private static readonly Dictionary<string, DateTime> _mailPieceTrackTimeStamps = new Dictionary<string, DateTime>();

        /// <summary>
        /// Works like the device registration gate but is kept per mail piece id, so different ids
        /// never block each other. A null id throws from the dictionary.
        /// </summary>
        public static bool IsMailPieceTrackInProgress(string mailPieceId)
        {
            lock (_mailPieceTrackLock)
            {
                // A missing id leaves the default DateTime.MinValue, which the next check treats
                // as a free gate. Entries stay in the dictionary until they are cleared.
                _mailPieceTrackTimeStamps.TryGetValue(mailPieceId, out DateTime mailPieceTimeStamp);
                if (mailPieceTimeStamp == DateTime.MinValue
                    || (mailPieceTimeStamp != DateTime.MinValue && (DateTime.UtcNow - mailPieceTimeStamp).TotalSeconds >= _mailPieceTrackIntervalSeconds))
                {
                    _mailPieceTrackTimeStamps[mailPieceId] = DateTime.UtcNow;

                    return false;
                }

                return true;
            }
        }

        public static void SetMailPieceTrackIsNotInProgress(string mailPieceId)
        {
            lock (_mailPieceTrackLock)
            {
                if (_mailPieceTrackTimeStamps.ContainsKey(mailPieceId))
                {
                    _mailPieceTrackTimeStamps.Remove(mailPieceId);
                }
            }
        }
        #endregion

        #region UploadNetworkServiceSetupInProgress
        private const double _uploadNetworkServiceSetupIntervalSeconds = 120;
        private static readonly object _uploadNetworkServiceSetupLock = new object();
        private static DateTime? _uploadNetworkServiceSetupTimeStamp;

        public static bool IsUploadNetworkServiceSetupInProgress()
        {
            lock (_uploadNetworkServiceSetupLock)
            {
                if (_uploadNetworkServiceSetupTimeStamp == null
                    || (_uploadNetworkServiceSetupTimeStamp != null && (DateTime.UtcNow - _uploadNetworkServiceSetupTimeStamp)?.TotalSeconds >= _uploadNetworkServiceSetupIntervalSeconds))
                {
                    _uploadNetworkServiceSetupTimeStamp = DateTime.UtcNow;

                    return false;
                }

                return true;
            }
        }

        public static void SetUploadNetworkServiceSetupNotInProgress()
        {
            lock (_uploadNetworkServiceSetupLock)
            {
                _uploadNetworkServiceSetupTimeStamp = null;
            }
        }
        #endregion
    }
}
