/*
 * Counts down from a set duration by comparing a Stopwatch's elapsed milliseconds with a target,
 * while a System.Timers.Timer only drives periodic checks. The constructor stores the target
 * through SetTime and wires Elapsed to OnTimerTicked. That handler raises Ticked on every
 * interval, and once the remaining time falls below zero it disables counting, sets expiered and
 * raises CountdownFinished. Enabled starts or stops the timer and the stopwatch together, and
 * Resync shifts an offset so TimeLeft follows an outside expiry.
 */
using System;
using System.Diagnostics;
using System.Timers;
using Timer = System.Timers.Timer;

namespace Library.SelveTor.Portable.Timers
{
    public class CountdownTimer
    {
        // ReSharper disable once InconsistentNaming
        public bool expiered;
        private long time;

        private Timer timer;
        private Stopwatch stopWatch;
        /// <summary>
        /// Held in milliseconds: the OffsetElapsedSeconds setter takes seconds and multiplies by
        /// 1000, but the getter returns the stored milliseconds unchanged.
        /// </summary>
        private long offsetSeconds;

        public long OffsetElapsedSeconds { get => offsetSeconds; set => offsetSeconds = value * 1000; }

        public CountdownTimer(long hours, long min, long sec, double interval)
        {
            stopWatch = new Stopwatch();
            SetTime(hours, min, sec);

            timer = new Timer { Interval = interval };
            timer.Elapsed += OnTimerTicked;
        }

        public bool Enabled
        {
            get { return stopWatch.IsRunning; }
            set
            {
                timer.Enabled = value;

                if (value)
                    stopWatch.Start();
                else
                    stopWatch.Stop();
            }
        }

        public double Interval
        {
            get { return timer.Interval; }
            set { timer.Interval = value; }
        }

        public event EventHandler Ticked;

        public event EventHandler CountdownFinished;

        public TimeSpan TimeLeft
        {
            get
            {
                return TimeSpan.FromMilliseconds(time - OffsetElapsedSeconds - stopWatch.ElapsedMilliseconds > 0
                    ? time - OffsetElapsedSeconds - stopWatch.ElapsedMilliseconds
                    : 0);
            }
        }

        public void Restart()
        {
            OffsetElapsedSeconds = 0;
            stopWatch.Restart();
            Enabled = true;
            expiered = false;
        }

        public void Resync(DateTime expirationDate, int reservationMin)
        {
            TimeSpan ts = expirationDate - DateTime.Now;
            // Resets only when the two differ by more than 3 seconds. For example, with a
            // 15-minute reservation and 600 s to expiry, the offset becomes (900 − 600) × 1000 =
            // 300000 ms, so TimeLeft reads 600 s again.
            if (Math.Abs(ts.TotalSeconds - TimeLeft.TotalSeconds) > 3)
            {
                Restart();
                OffsetElapsedSeconds = (long)(reservationMin * 60 - ts.TotalSeconds);
            }
        }

        public void SetTime(long hours, long min, long sec)
        {
            time = ((hours * 3600) + (min * 60) + sec) * 1000;
        }

        private void OnTimerTicked(object sender, EventArgs e)
        {
            Ticked?.Invoke(this, e);
            if (time - OffsetElapsedSeconds - stopWatch.ElapsedMilliseconds < 0)
            {
                Enabled = false;
                expiered = true;
                CountdownFinished?.Invoke(this, e);
            }
        }
    }
}
