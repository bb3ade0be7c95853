/*
 * Wraps CountDownTimer so callers receive its ticks and its end as C# events, with the tick
 * interval fixed at one second.
 */
using Android.OS;

namespace SelveTor.Droid.HelperGeneral
{
    public class CustomTimer : CountDownTimer
    {
        #region Delegate
        public delegate void FinishEvent();
        public delegate void TickEvent(long millisUntilFinished);
        #endregion
        #region Events
        public event FinishEvent FinishedEvent;
        public event TickEvent TickedEvent;
        #endregion
        #region Constructor 
        /// <summary>
        /// Ticks arrive about once per second with the milliseconds remaining, and then the finish
        /// event fires.
        /// </summary>
        public CustomTimer(long totaltimeMiliseconds)
            : base((totaltimeMiliseconds), 1000)
        {
        }
        #endregion

        #region Method Section
        public override void OnTick(long millisUntilFinished)
        {
            TickedEvent?.Invoke(millisUntilFinished);
        }
        public override void OnFinish()
        {
            FinishedEvent?.Invoke();
        }
        public void StartTimer()
        {
            base.Start();
        }
        public void StopTimer()
        {
            base.Cancel();
        }
        /// <summary>
        /// Clears only the finish subscribers; tick subscribers stay attached.
        /// </summary>
        public void FreeMemoryLeaks()
        {
            FinishedEvent = null;
        }
        #endregion
    }
}
