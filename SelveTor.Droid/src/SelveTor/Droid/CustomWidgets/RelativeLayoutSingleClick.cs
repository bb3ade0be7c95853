/*
 * Forwards RelativeLayout taps to subscribers of its own public Click field, and ignores further
 * taps until _timer milliseconds have passed. Every Context constructor hooks SingleClick to the
 * platform click event.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace SelveTor.Droid.CustomWidgets
{
    public class RelativeLayoutSingleClick : RelativeLayout
    {
        private bool _clicked;

        public EventHandler Click;

        /// <summary>
        /// Lockout length in milliseconds; it is read when each delay starts, so a change affects
        /// the next accepted click.
        /// </summary>
        public int _timer = 1000;

        protected RelativeLayoutSingleClick(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference,
            transfer)
        {
        }

        public RelativeLayoutSingleClick(Context context) : base(context)
        {
            base.Click += SingleClick;
        }

        public RelativeLayoutSingleClick(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            base.Click += SingleClick;
        }

        public RelativeLayoutSingleClick(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
            defStyleAttr)
        {
            base.Click += SingleClick;
        }

        public RelativeLayoutSingleClick(Context context, IAttributeSet attrs, int defStyleAttr,
            int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            base.Click += SingleClick;
        }

        private void SingleClick(object sender, EventArgs e)
        {
            if (_clicked) return;
            
            _clicked = true;
            Click?.Invoke(this, e);
            // The reset waits on the thread pool; with _timer at 1000, taps at 0 ms and 500 ms
            // raise Click once, and a tap at 1100 ms raises it again.
            Task.Run(async () =>
            {
                await Task.Delay(_timer);
                _clicked = false;
            });
        }
    }
}
