/*
 * Serializes access token refresh with one process-wide async lock that has a single slot. Callers
 * wait up to 25 seconds in CanGetLock, and false means the wait timed out and the caller does not
 * hold the lock. The overload also reloads the helper model from the keychain once the lock is
 * taken, so a caller that queued behind another refresh sends the tokens stored meanwhile.
 * ReleaseLock frees the slot only while it is held, so extra releases are ignored.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.Login;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Utils;
namespace Library.SelveTor.Portable.Network.HelperNetwork
{
    public static class RefreshTokenLockManager
    {
        /// <summary>
        /// Initial and maximum count are both 1, so at most one caller holds the lock, and a
        /// CurrentCount of 0 means it is taken.
        /// </summary>
        private static readonly SemaphoreSlim Lock = new SemaphoreSlim(1, 1);
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(25);
        /// <summary>
        /// Built once from Timeout, so it reads "after 25 seconds"; it must be rebuilt if Timeout
        /// changes.
        /// </summary>
        public static readonly string TimeoutError = $"Failed to get an exclusive lock for 'RefreshAccessTokenLock' after {Timeout.TotalSeconds} seconds.";

        public static async System.Threading.Tasks.Task<bool> CanGetLock()
        {
            var didGetLock = await Lock.WaitAsync(Timeout);
            return didGetLock;
        }

        /// <summary>
        /// Overrided call that will update HttpHelperModel with KeyChain values after refresh access token request is completed
        /// </summary>
        /// <param name="networkClientBase"></param>
        /// <param name="helperModel"></param>
        /// <returns></returns>
        public static async System.Threading.Tasks.Task<bool> CanGetLock(INetworkAndHttpClientBase networkClientBase, HttpHelperModel helperModel)
        {
            var didGetLock = await Lock.WaitAsync(Timeout);

            if (didGetLock && networkClientBase != null && helperModel != null)
            {
                networkClientBase.UpdateHelperModelFromKeyChain(helperModel);
            }

            return didGetLock;
        }

        public static void ReleaseLock()
        {
            // Skips the release when the slot is already free, so a second ReleaseLock call after
            // a release does nothing.
            if (Lock.CurrentCount == 0)
            {
                try
                {
                    Lock.Release();
                }
                catch (SemaphoreFullException e)
                {
                    // The count check and Release are separate steps, so a concurrent release can
                    // still fill the semaphore; that case is logged rather than thrown to the
                    // caller.
                    SentryAnalyticsHelper.TrackException(typeof(RefreshTokenLockManager), e, nameof(ReleaseLock));
                }
            }
        }
    }
}
