using System;
using System.Threading;
using System.Threading.Tasks;

namespace Library.SelveTor.Portable.Network.HelperNetwork
{
    /// <summary>
    /// Ensures the action doesn't get called too frequently (in case of high frequency events such as search or typing)
    /// This will prevent API calls and background tasks getting called too often and decreasing performance
    /// </summary>
    public class TaskDebouncer : IDisposable
    {
        private int milliseconds;
        private CancellationTokenSource cancelTokenSource = null;

        public TaskDebouncer(int milliseconds = 300)
        {
            this.milliseconds = milliseconds;
        }

        /// <summary>
        /// Each call cancels the previous call's pending delay, so only the last call in the window
        /// runs its action. With 300 ms, calls at 0, 100 and 250 ms run only the third action, at
        /// about 550 ms.
        /// </summary>
        public async Task DebounceAsync(Func<Task> action)
        {
            try
            {
                // Cancel any task by default
                cancelTokenSource?.Cancel();
                cancelTokenSource?.Dispose();

                cancelTokenSource = new CancellationTokenSource();

                // Only the delay can be cancelled. Once the action has started, a newer call does
                // not stop it. A TaskCanceledException thrown by the action itself is swallowed
                // too.
                await Task.Delay(milliseconds, cancelTokenSource.Token);

                await action();
            }
            catch (TaskCanceledException)
            {
                // do nothing (no way to prevent exception which originates from awaiting delayed task)
            }
        }

        /// <summary>
        /// Superseded calls return default(T), such as null or 0, so a skipped call cannot be told
        /// apart from a real default result.
        /// </summary>
        public async Task<T> DebounceAsync<T>(Func<Task<T>> action)
        {
            try
            {
                // Cancel any task by default
                cancelTokenSource?.Cancel();
                cancelTokenSource?.Dispose();

                cancelTokenSource = new CancellationTokenSource();

                await Task.Delay(milliseconds, cancelTokenSource.Token);

                return await action();
            }
            catch (TaskCanceledException)
            {
                // do nothing (no way to prevent exception which originates from awaiting delayed task)
                return default(T);
            }
        }

        public void Dispose()
        {
            try
            {
                cancelTokenSource?.Cancel();
                cancelTokenSource?.Dispose();
                cancelTokenSource = null;
            }
            catch (TaskCanceledException)
            {
                // do nothing (no way to prevent exception which originates from awaiting delayed task)
            }
        }

        ~TaskDebouncer()
        {
            Dispose();
        }
    }
}
