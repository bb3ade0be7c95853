using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.AppCompat.Widget;
using Library.SelveTor.Shared.Helper;

namespace SelveTor.Droid.CustomWidgets
{
    /// <summary>
    /// Plain button that raises its own Click field, not the base event, at most once per
    /// delayTime ms. The styled buttons of the app derive from it.
    /// </summary>
    public class ButtonSingleClick : AppCompatButton
    {
        private readonly int delayTime = 1000;
        private bool clicked;

        /// <summary>
        /// This field hides the base Click event, so handlers added here go through the SingleClick
        /// debounce.
        /// </summary>
        public EventHandler Click;

        protected ButtonSingleClick(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference,
            transfer)
        {
        }

        public ButtonSingleClick(Context context) : base(context)
        {
            base.Click += SingleClick;
            InitConfig();
        }

        public ButtonSingleClick(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            base.Click += SingleClick;
            InitConfig();
        }

        public ButtonSingleClick(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
            defStyleAttr)
        {
            base.Click += SingleClick;
            InitConfig();
        }

        private void InitConfig()
        {
            SetAllCaps(false);
            // Flat buttons: no elevation animation on press.
            StateListAnimator = null;
        }

        private void SingleClick(object sender, EventArgs e)
        {
            // Taps that arrive while clicked is set are dropped; the flag clears after delayTime ms.
            if (clicked) return;

            clicked = true;
            Click?.Invoke(this, e);
            DelayHelper.Delay(delayTime, () => { clicked = false; });
        }

        public void FreeMemoryLeaks()
        {
            // Unhooks from the base event and drops all subscribers.
            base.Click -= SingleClick;
            Click = null;
        }
    }
}
