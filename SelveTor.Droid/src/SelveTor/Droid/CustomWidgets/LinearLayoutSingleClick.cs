using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace SelveTor.Droid.CustomWidgets
{
    /// <summary>
    /// Row or card whose Click field fires once, then ignores further taps until _timer ms have
    /// passed.
    /// </summary>
    public class LinearLayoutSingleClick : LinearLayout
    {
        private bool _clicked;

        /// <summary>
        /// A public field, not an event: assigning it with = replaces every earlier subscriber.
        /// </summary>
        public EventHandler Click;

        /// <summary>
        /// Milliseconds to ignore taps after one is handled; read at tap time, so a change applies
        /// from the next tap.
        /// </summary>
        public int _timer = 1000;

        protected LinearLayoutSingleClick(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference,
            transfer)
        {
        }

        public LinearLayoutSingleClick(Context context) : base(context)
        {
            // Every constructor but the runtime one hooks the base click; a view built by the
            // runtime never raises Click.
            base.Click += SingleClick;
        }

        public LinearLayoutSingleClick(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            base.Click += SingleClick;
        }

        public LinearLayoutSingleClick(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
            defStyleAttr)
        {
            base.Click += SingleClick;
        }

        public LinearLayoutSingleClick(Context context, IAttributeSet attrs, int defStyleAttr,
            int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            base.Click += SingleClick;
        }

        private void SingleClick(object sender, EventArgs e)
        {
            if (_clicked) return;

            _clicked = true;
            Click?.Invoke(this, e);
            // The wait starts only after the handler returns, so a slow handler lengthens the
            // blocked time.
            Task.Run(async () =>
            {
                await Task.Delay(_timer);
                _clicked = false;
            });
        }

        public void FreeMemoryLeaks()
        {
            // Unhooks from the base event and drops all subscribers.
            base.Click -= SingleClick;
            Click = null;
        }
    }
}
