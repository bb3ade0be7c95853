/*
 * Handles page changes in the redelivery preview pager. For each selected page, it logs that
 * page's view type through TorvarelHelper and asks the preview activity to move its page
 * indicator. The activity is held weakly. Once the activity is collected, the indicator update is
 * skipped and tracking receives a null application.
 */
using AndroidX.ViewPager2.Widget;
using Library.SelveTor.Shared.Torvarel;
using System;

namespace SelveTor.Droid.JourneyMyHistory
{
    internal class RedeliveryPreviewPagerCallback : ViewPager2.OnPageChangeCallback
    {
        private WeakReference<RedeliveryPreviewActivity> _parentReference;

        public RedeliveryPreviewActivity Parent
        {
            get
            {
                // Null when the reference was never set or the activity has been
                // garbage-collected.
                if (_parentReference != null && _parentReference.TryGetTarget(out RedeliveryPreviewActivity parentReference))
                {
                    return parentReference;
                }
                return default(RedeliveryPreviewActivity);
            }
            set
            {
                _parentReference = new WeakReference<RedeliveryPreviewActivity>(value);
            }
        }

        public RedeliveryPreviewPagerCallback(RedeliveryPreviewActivity redeliveryPreviewActivity)
        {
            Parent = redeliveryPreviewActivity;
        }

        /// <summary>
        /// Passes straight through to the base implementation, so scroll events trigger no tracking
        /// or indicator changes.
        /// </summary>
        public override void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {
            base.OnPageScrolled(position, positionOffset, positionOffsetPixels);
        }

        public override void OnPageSelected(int position)
        {
            base.OnPageSelected(position);
            // Only positions inside torvarelViewTypes are tracked, so an extra page cannot index
            // past the array; the indicator below updates regardless.
            if (position >= 0 && position < RedeliveryPreviewAdapter.torvarelViewTypes.Length)
            {
                // Parent is resolved separately here and below, so each call sees whatever the
                // weak reference holds at that moment.
                TorvarelHelper.TrackView(Parent?.Application, RedeliveryPreviewAdapter.torvarelViewTypes[position]);

            }
            Parent?.UpdatePageControl(position);
        }
    }
}
