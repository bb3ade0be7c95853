using System;
using AndroidX.Core.View.Accessibility;
using AView = Android.Views.View;

namespace SelveTor.Droid.RecycleView
{
    /// <summary>
    /// Custom accessibility action of a list row: performing it runs the given action, so screen
    /// reader users reach the same open or delete as a tap or swipe.
    /// </summary>
    public class AccCommand : Java.Lang.Object, IAccessibilityViewCommand
    {
        private readonly Action action;

        public AccCommand(Action action)
        {
            this.action = action;
        }

        public bool Perform(AView view, AccessibilityViewCommandCommandArguments arguments)
        {
            action?.Invoke();
            return true;
        }
    }
}
