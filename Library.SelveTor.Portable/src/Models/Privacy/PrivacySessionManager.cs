using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Library.SelveTor.Portable.Interfaces.Privacy;

namespace Library.SelveTor.Portable.Models.Privacy
{
    /// <summary>
    /// At most one session is kept per model type. A second model of the same type only renews the
    /// expiry of the one already tracked.
    /// </summary>
    public sealed class PrivacySessionManager
    {
        private static readonly Lazy<PrivacySessionManager> _manager = new Lazy<PrivacySessionManager>
            (() => new PrivacySessionManager());

        public static PrivacySessionManager Instance => _manager.Value;

        public bool _isSessionActive = false;
        public List<PrivacySession> _sessions = new List<PrivacySession>();
        private readonly int SessionLoopDelay = 1000;

        /// <summary>
        /// Adds the model to the _sessions list, or renews its expiration time if a model of the same
        /// type is already tracked, and then runs a loop that checks the sessions while any remain.
        /// When a session has expired, the private data of its model is cleared.
        /// </summary>
        public async Task TrackData(IPrivacyModel model)
        {
            // Add if data was not yet added
            if (!_sessions.Any(x => x.PrivacyModel.GetType() == model.GetType()))
            {
                // ExpirationTimeMs is in milliseconds, so 300000 expires five minutes after now,
                // in local time.
                _sessions.Add(new PrivacySession
                {
                    PrivacyModel = model,
                    ExpirationTime = DateTime.Now.AddMilliseconds(model.ExpirationTimeMs())
                });
            }
            // Update if data already tracked
            else
            {
                var session = _sessions.FirstOrDefault(x => x.PrivacyModel.GetType() == model.GetType());
                session.ExpirationTime = DateTime.Now.AddMilliseconds(model.ExpirationTimeMs());
            }

            // The returned task completes only once _sessions is empty. Awaiting TrackData
            // therefore waits until StopTracking removes every session.
            await StartTrackingExpirableData();
        }

        /// <summary>
        /// Removes the sessions that track a model of the same type from the _sessions list.
        /// </summary>
        public void StopTracking(IPrivacyModel model)
        {
            if (_sessions.Any(x => x.PrivacyModel.GetType() == model.GetType()))
            {
                _sessions.RemoveAll(x => x.PrivacyModel.GetType() == model.GetType());
            }
        }

        /// <summary>
        /// Checks once per SessionLoopDelay, in milliseconds. An expired session is not removed, so
        /// its data is cleared again on every pass until StopTracking is called.
        /// </summary>
        private async Task StartTrackingExpirableData()
        {
            while (_sessions.Count > 0)
            {
                for (int i = 0; i < _sessions.Count; i++)
                {
                    if (_sessions[i]?.ExpirationTime < DateTime.Now)
                    {
                        _sessions[i].PrivacyModel?.ClearPrivateData();
                    }
                }

                await Task.Delay(SessionLoopDelay);
            }
        }
    }
}
