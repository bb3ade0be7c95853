/*
 * Splits touches on a view between a small target rectangle and the rest of the view. A static
 * flag, shared by all callers, remembers whether the current press began inside the rectangle.
 */
using System;
using Android.Graphics;
using Android.Views;

namespace SelveTor.Droid.HelperGeneral
{
    class TouchEventsHelper
    {
        static bool isClick;

        internal static void TouchUpEvent(MotionEventActions eventActions, float x, float y, Rect rectangle, Action ActionDeleteClick, Action NormalClick)
        {
            try
            {
                // Inside the rectangle, a Down sets the flag, and a later Up or Cancel runs
                // ActionDeleteClick without clearing it. Outside, a Down clears the flag and runs
                // NormalClick at once, on press rather than on release.
                if (rectangle.Contains((int)x, (int)y))
                {
                    switch (eventActions)
                    {
                        case MotionEventActions.Down:
                            isClick = true;
                            break;

                        case MotionEventActions.Up:
                        case MotionEventActions.Cancel:
                            if (isClick)
                            {
                                ActionDeleteClick();
                            }
                            break;
                    }
                    return;
                }
                switch (eventActions)
                {
                    case MotionEventActions.Down:
                        isClick = false;
                        NormalClick();
                        break;
                    case MotionEventActions.Up:
                    case MotionEventActions.Cancel:
                        isClick = false;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception) { }
        }
    }
}
