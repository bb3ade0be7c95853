/*
 * Forwards each selected ViewPager2 page position to the action given at construction. A null
 * action is ignored.
 */
using System;
using AndroidX.ViewPager2.Widget;

namespace SelveTor.Droid.JourneyD2DPromotions;

internal class D2DPromotionPreviewPagerCallback : ViewPager2.OnPageChangeCallback
{
    private Action<int> _positionChangedAction;

    public D2DPromotionPreviewPagerCallback(Action<int> positionChangedAction)
    {
        _positionChangedAction = positionChangedAction;
    }

    public override void OnPageSelected(int position)
    {
        base.OnPageSelected(position);
        _positionChangedAction?.Invoke(position);
    }
}
