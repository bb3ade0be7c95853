/*
 * Clears private data through the given watcher once a fixed delay has passed.
 */
using Library.SelveTor.Portable.Interfaces;
using System.Threading.Tasks;

namespace Library.SelveTor.Portable.Privacy
{
    public class PrivacyTimer
    {
        private IPrivacyWatcher _privacyWatcher;
        private readonly int _waitDurationMs;

        public PrivacyTimer(IPrivacyWatcher privacyWatcher, int waitDurationMs)
        {
            _privacyWatcher = privacyWatcher;
            _waitDurationMs = waitDurationMs;
        }

        /// <summary>
        /// There is no cancellation: each call schedules its own clear, so calling it twice clears
        /// twice.
        /// </summary>
        public async void StartPrivacyTimer()
        {
            await Task.Delay(_waitDurationMs);
            _privacyWatcher.ClearPrivateData();
        }
    }
}
