using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.Core.View;
using AndroidX.Fragment.App;

namespace SelveTor.Droid.HelperUI
{
    public class ResizeAnimation : Android.Views.Animations.Animation
    {
        private int targetHeight;
        private View view;
        private int startHeight;

        /// <summary>
        /// Heights are in pixels and are written straight into LayoutParameters.Height, so the view
        /// must already have layout params.
        /// </summary>
        public ResizeAnimation(View view, int targetHeight, int startHeight)
        {
            this.view = view;
            this.targetHeight = targetHeight;
            // A layout size such as wrap_content is negative, so the view's laid-out height is the
            // start instead.
            this.startHeight = startHeight >= 0 ? startHeight : view.Height;
        }

        protected override void ApplyTransformation(float interpolatedTime, Transformation t)
        {
            // Both branches move the height from start toward target over the run, so at the end the
            // height is target. From 100 to 300 it ends at 300.
            if (targetHeight >= startHeight)
            {
                view.LayoutParameters.Height = (int)(startHeight + (targetHeight - startHeight) * interpolatedTime);
            }
            else
            {
                view.LayoutParameters.Height = startHeight - (int)((startHeight - targetHeight) * interpolatedTime);
            }

            // Changing the params alone does nothing until the view is laid out again.
            view.RequestLayout();
        }

        public override void Initialize(int width, int height, int parentWidth, int parentHeight)
        {
            base.Initialize(width, height, parentWidth, parentHeight);
        }

        /// <summary>
        /// Tells the framework the animation changes the view's bounds, not just its drawing, so
        /// the parent lays the view out on every frame.
        /// </summary>
        public override bool WillChangeBounds()
        {
            return true;
        }
    }
}
