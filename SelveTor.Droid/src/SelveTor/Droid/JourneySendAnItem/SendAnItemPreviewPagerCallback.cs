/*
 * Forwards page selections from a ViewPager2 to the preview activity so it can update its page
 * indicator. The activity is held through a weak reference, so this registered callback does not
 * keep it alive.
 */
using System;
using AndroidX.ViewPager2.Widget;
using SelveTor.Droid.Enums;

namespace SelveTor.Droid.JourneySendAnItem
{
    internal class SendAnItemPreviewPagerCallback : ViewPager2.OnPageChangeCallback
    {
        private WeakReference<SendAnItemPreviewActivity> _parentReference;

        public SendAnItemPreviewActivity Parent
        {
            get
            {
                // This returns null if no activity was set or it has been collected.
                if (_parentReference != null && _parentReference.TryGetTarget(out var target))
                    return target;

                return null;
            }
            set => _parentReference = new WeakReference<SendAnItemPreviewActivity>(value);
        }

        public SendAnItemPreviewPagerCallback(SendAnItemPreviewActivity sendAnItemPreviewActivity)
        {
            Parent = sendAnItemPreviewActivity;
        }

        public override void OnPageSelected(int position)
        {
            base.OnPageSelected(position);
            // The update is skipped when the activity is no longer available.
            Parent?.UpdatePageControl(position);
        }
    }
}
