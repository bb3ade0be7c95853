/*
 * Links a ViewPager2 page-change callback back to its delivery preferences preview activity
 * through a weak reference and adds no page handling of its own, so page events get only the base
 * callback's behaviour.
 */
using AndroidX.ViewPager2.Widget;
using System;

namespace SelveTor.Droid.JourneyMyAccount
{
    internal class DeliveryPreferencesPreviewPagerCallback : ViewPager2.OnPageChangeCallback
    {
        private WeakReference<DeliveryPreferencesPreviewActivity> _parentReference;

        public DeliveryPreferencesPreviewActivity Parent
        {
            get
            {
                // Returns null when no reference was set or the activity has been collected, so
                // callers must handle a null Parent.
                if (_parentReference != null && _parentReference.TryGetTarget(out DeliveryPreferencesPreviewActivity parentReference))
                {
                    return parentReference;
                }
                return default(DeliveryPreferencesPreviewActivity);
            }
            set
            {
                _parentReference = new WeakReference<DeliveryPreferencesPreviewActivity>(value);
            }
        }

        public DeliveryPreferencesPreviewPagerCallback(DeliveryPreferencesPreviewActivity DeliveryPreferencesPreviewActivity)
        {
            Parent = DeliveryPreferencesPreviewActivity;
        }
    }
}
