/*
 * Shows "Step X of Y" and a row of equal-width rounded bars in the steps ConstraintLayout. Bars up
 * to the current step are green and the rest are grey. The bars are created and added first, then
 * chained across the parent with a ConstraintSet, and finally given gaps. Every call adds a fresh
 * set of bar views to the layout.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.View;
using SelveTor.Droid.Accessibility;
using SelveTor.Droid.CustomWidgets;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared.Helper;


namespace SelveTor.Droid.General
{
    public class HorizontalSteper
    {
        Android.App.Activity activity;

        public HorizontalSteper(Android.App.Activity activity)
        {
            this.activity = activity;
        }

        public void SetStepProgress(int currentStep, int maxSteps)
        {
            var tv_steps = activity.FindViewById<TextviewPrimary>(Resource.Id.tv_step);
            tv_steps.SetStyle($"Step {currentStep} of {maxSteps}", FontSizeType.FontSize18, FontFaceType.RegularItalic, ColorHelper.RMGreyHex404044);
            SetSteps(activity.FindViewById<ConstraintLayout>(Resource.Id.constraintLayout_opportunityManagerStepsLayout), currentStep, maxSteps);
        }

        private void SetSteps(ConstraintLayout parentLayout, int currentStep, int maxSteps)
        {
            List<View> viewList = new List<View>();
            int[] viewIds = new int[maxSteps];
            float[] weights = new float[maxSteps];
            var parentId = ConstraintSet.ParentId;

            for (int index = 0; index < maxSteps; index++)
            {
                var view = new View(activity);
                view.Id = View.GenerateViewId();
                var shape = new GradientDrawable();
                shape.SetCornerRadius(10);
                // Example: with currentStep 2 and maxSteps 4, indexes 0 and 1 are green and
                // indexes 2 and 3 are grey.
                int color = index + 1 <= currentStep ? ColorHelper.GoGreenHex62A531 : ColorHelper.RMGreyHexDADADA;
                shape.SetColor(color);
                ViewCompat.SetBackground(view, shape);
                // A width of 0 means match-constraint, so the chain weights decide each bar's
                // width. The height is 20 pixels.
                var layoutParam = new ConstraintLayout.LayoutParams(0, 20);
                weights[index] = 1;
                viewIds[index] = view.Id;
                parentLayout.AddView(view, layoutParam);
                viewList.Add(view);
            }

            var constraintSet = new ConstraintSet();
            // The set is cloned only after the views are added, so the chain can refer to their
            // generated ids.
            constraintSet.Clone(parentLayout);

            // A spread chain in which every weight is 1 divides the width equally between the
            // bars.
            constraintSet.CreateHorizontalChain(parentId, ConstraintSet.Left,
               parentId, ConstraintSet.Right, viewIds, weights, ConstraintSet.ChainSpread);
            constraintSet.ApplyTo(parentLayout);

            // Every bar except the last gets a 15-pixel right margin as a gap. This is set after
            // ApplyTo, on the params the constraint set has already written.
            foreach (var view in viewList)
            {
                if (viewList.Last() != view)
                {
                    var layoutParam = (ConstraintLayout.LayoutParams)view.LayoutParameters;
                    layoutParam.SetMargins(0, 0, 15, 0);

                    view.LayoutParameters = layoutParam;
                }
            }
        }
    }
}
